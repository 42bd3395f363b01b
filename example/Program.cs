// Plays the control processor's part: loads the module, sets its inputs from the arguments
// NAME=VALUE in order, and prints what it sends on BORDER_LABEL_CONTROL_FB in answer to each,
// standing in for the device joined to that output.
using System;
using System.Collections.Generic;
using System.Linq;
using Crestron.SimplSharp;
using UserModule_HDM2_SPLITPRO_T4K___BLC_INTERFACE;

// Signal numbers as the module's constants give them.
var digitalInputs = new Dictionary<string, uint>
{
    ["ENABLE"] = 0, ["OSD"] = 1, ["SOURCE_LABEL"] = 2, ["WINDOW_LABEL"] = 3, ["BORDER"] = 4,
    ["CUSTOM_SOURCETXT"] = 5, ["CUSTOM_WINDOWTXT"] = 6,
    ["WINDOW1"] = 7, ["WINDOW2"] = 8, ["WINDOW3"] = 9, ["WINDOW4"] = 10,
};
var analogInputs = new Dictionary<string, uint> { ["SOURCE_POSITION"] = 0, ["WINDOW_POSITION"] = 1 };
const uint BORDER_LABEL_CONTROL_FB = 0;

var module = new UserModuleClass_HDM2_SPLITPRO_T4K___BLC_INTERFACE( "BLC", "1", CrestronStringEncoding.Ascii );
module.LogosSplusInitialize();
module.LogosSimplSharpInitialize();
IReadOnlyList<string> sends = module.StringOutputSends( BORDER_LABEL_CONTROL_FB );

foreach( string argument in args )
{
    string[] parts = argument.Split( '=' );
    if( parts.Length != 2 || !ushort.TryParse( parts[1], out ushort value )
        || !(digitalInputs.ContainsKey( parts[0] ) || analogInputs.ContainsKey( parts[0] )) )
    {
        Console.Error.WriteLine( $"not an input NAME=VALUE: {argument}" );
        return 2;
    }
    int before = sends.Count;
    if( digitalInputs.TryGetValue( parts[0], out uint number ) )
        module.SetDigitalInput( number, value != 0 );
    else
        module.SetAnalogInput( analogInputs[parts[0]], value );
    Console.WriteLine( $"{argument} -> " + (sends.Count > before
        ? string.Join( " ", sends[^1].Select( c => ((int)c).ToString( "X2" ) ) )
        : "nothing sent") );
}
return 0;

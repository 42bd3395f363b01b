// Stand-in for the control processor's runtime library Crestron.Logos.SplusLibrary, not that
// library: only the members the module calls, written from its calls.
using Crestron.Logos.SplusObjects;

namespace Crestron.Logos.SplusLibrary
{
    public static class Functions
    {
        public static bool TestForTrue( int value ) { return value != 0; }

        public static int BoolToInt( bool value ) { return value ? 1 : 0; }

        public static string Chr( int code ) { return ((char)code).ToString(); }

        /// <summary>
        /// The 1-based place in its InOutArray of the input whose event is running.
        /// </summary>
        public static int GetLastModifiedArrayIndex( SignalEventArgs args )
        {
            DigitalInput input = (DigitalInput)args.Input;
            return (int)(input.Number - input.ArrayBase) + 1;
        }
    }
}

/*
 * Tests drive the module through the processor side of the stubs: each test gets a fresh module,
 * initialised, and checks what it sends on BORDER_LABEL_CONTROL_FB as three-character commands of
 * window, label bits and position bits. Sends appear only while ENABLE is high, and raising ENABLE
 * sends the current settings.
 */
using System.Collections.Generic;
using Crestron.SimplSharp;
using UserModule_HDM2_SPLITPRO_T4K___BLC_INTERFACE;
using Xunit;

public class BlcInterfaceTests
{
    // Signal numbers as the module's constants give them.
    const uint ENABLE = 0, OSD = 1, SOURCE_LABEL = 2, WINDOW_LABEL = 3, BORDER = 4;
    const uint CUSTOM_SOURCETXT = 5, CUSTOM_WINDOWTXT = 6, WINDOW1 = 7;
    const uint SOURCE_POSITION = 0, WINDOW_POSITION = 1, BORDER_LABEL_CONTROL_FB = 0;

    readonly UserModuleClass_HDM2_SPLITPRO_T4K___BLC_INTERFACE module =
        new UserModuleClass_HDM2_SPLITPRO_T4K___BLC_INTERFACE( "BLC", "1", CrestronStringEncoding.Ascii );
    /// <summary>
    /// This is the output's own list rather than a copy, so sends made after the constructor show
    /// up in it.
    /// </summary>
    readonly IReadOnlyList<string> sends;

    public BlcInterfaceTests()
    {
        module.LogosSplusInitialize();
        sends = module.StringOutputSends( BORDER_LABEL_CONTROL_FB );
    }

    /// <summary>
    /// Each value becomes one character. For example, Command(0, 0x10, 5) gives the characters
    /// 0x00, 0x10 and 0x05.
    /// </summary>
    static string Command( int window, int label, int position ) { return $"{(char)window}{(char)label}{(char)position}"; }

    [Fact]
    public void EnableGatesSendsAndSendsCurrentSettingsWhenRaised()
    {
        module.SetDigitalInput( OSD, true );
        module.SetAnalogInput( WINDOW_POSITION, 5 );
        Assert.Empty( sends );

        module.SetDigitalInput( ENABLE, true );
        // The OSD bit and the window position, both set while ENABLE was low, go out together in
        // the single send made by the enable push.
        Assert.Equal( new[] { Command( 0, 0x10, 5 ) }, sends );

        module.SetDigitalInput( ENABLE, false );
        Assert.Single( sends );
    }

    [Theory]
    [InlineData( BORDER, 0x01, 0 )]
    [InlineData( WINDOW_LABEL, 0x02, 0 )]
    [InlineData( SOURCE_LABEL, 0x04, 0 )]
    [InlineData( OSD, 0x10, 0 )]
    [InlineData( CUSTOM_WINDOWTXT, 0, 0x08 )]
    [InlineData( CUSTOM_SOURCETXT, 0, 0x80 )]
    public void SwitchesSendTheirBitOnPushAndRelease( uint input, int labelBit, int positionBit )
    {
        module.SetDigitalInput( ENABLE, true );
        module.SetDigitalInput( input, true );
        module.SetDigitalInput( input, false );
        // The first command comes from raising ENABLE. The push sets the input's bit and the
        // release clears it again.
        Assert.Equal( new[] { Command( 0, 0, 0 ), Command( 0, labelBit, positionBit ), Command( 0, 0, 0 ) }, sends );
    }

    [Fact]
    public void WindowPushSelectsTheWindowForLaterSends()
    {
        module.SetDigitalInput( ENABLE, true );
        // WINDOW1 + 2 is WINDOW3, which shows as window 2 in the first character.
        module.SetDigitalInput( WINDOW1 + 2, true );
        module.SetDigitalInput( WINDOW1 + 2, false );
        module.SetDigitalInput( BORDER, true );
        Assert.Equal( new[] { Command( 0, 0, 0 ), Command( 2, 0, 0 ), Command( 2, 1, 0 ) }, sends );
    }

    [Fact]
    public void PositionsArePackedAndValuesOfEightOrMoreSendNothing()
    {
        module.SetDigitalInput( ENABLE, true );
        module.SetAnalogInput( WINDOW_POSITION, 3 );
        module.SetAnalogInput( SOURCE_POSITION, 2 );
        module.SetAnalogInput( SOURCE_POSITION, 8 );
        module.SetAnalogInput( WINDOW_POSITION, 8 );
        // The window position fills the low bits and the source position the high ones: 3 and 2
        // give 0x23. A value of 8 sends nothing for either input.
        Assert.Equal( new[] { Command( 0, 0, 0 ), Command( 0, 0, 3 ), Command( 0, 0, 0x23 ) }, sends );
    }

    [Fact]
    public void WrappersGiveOneOrZero()
    {
        var signal = new UserModuleClass_HDM2_SPLITPRO_T4K___BLC_INTERFACE.__CEvent__();
        // The wrappers turn each bool result into 1 or 0. The event is auto-reset, so it is unset
        // until Set is called.
        Assert.Equal( 0, signal.Wait( 0 ) );
        Assert.Equal( 1, signal.Set() );
        Assert.Equal( 1, signal.Wait( 0 ) );

        var mutex = new UserModuleClass_HDM2_SPLITPRO_T4K___BLC_INTERFACE.__CMutex__();
        Assert.Equal( 1, mutex.WaitForMutex() );
        mutex.ReleaseMutex();

        Assert.Equal( 1, module.IsNull( null ) );
        Assert.Equal( 0, module.IsNull( signal ) );
    }
}

/*
 * Packs a set of on/off options, a selected window number and two 0–7 position values into a
 * three-character control string, and writes it to one serial output. Every push, release and
 * change handler ends in SEND_BLC, which reads all inputs again at that moment rather than caching
 * them. So whichever input changes, the string carries the full current state. The only state kept
 * between events is WIN, the window number from the last pushed WINDOW input. Nothing is sent
 * while ENABLE is low, and LogosSplusInitialize must run first to create the signals and attach
 * the handlers.
 */
using System;
using Crestron.SimplSharp;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;

namespace UserModule_HDM2_SPLITPRO_T4K___BLC_INTERFACE
{
    /// <summary>
    /// Handlers attached in LogosSplusInitialize all call SEND_BLC. Only the WINDOW handler changes
    /// state first, by setting WIN. The two position handlers send only when their value is below
    /// 8.
    /// </summary>
    public class UserModuleClass_HDM2_SPLITPRO_T4K___BLC_INTERFACE : SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        
        /// <summary>
        /// These are the digital signal indexes. WINDOW is last because its four elements take
        /// indexes 7 through 10.
        /// </summary>
        const uint ENABLE__DigitalInput__ = 0;
        const uint OSD__DigitalInput__ = 1;
        const uint SOURCE_LABEL__DigitalInput__ = 2;
        const uint WINDOW_LABEL__DigitalInput__ = 3;
        const uint BORDER__DigitalInput__ = 4;
        const uint CUSTOM_SOURCETXT__DigitalInput__ = 5;
        const uint CUSTOM_WINDOWTXT__DigitalInput__ = 6;
        const uint WINDOW__DigitalInput__ = 7;
        /// <summary>
        /// Analog inputs and the string output are numbered separately from the digital inputs, so
        /// their index 0 does not clash with ENABLE's 0.
        /// </summary>
        const uint SOURCE_POSITION__AnalogSerialInput__ = 0;
        const uint WINDOW_POSITION__AnalogSerialInput__ = 1;
        const uint BORDER_LABEL_CONTROL_FB__AnalogSerialOutput__ = 0;
        
        DigitalInput ENABLE;
        DigitalInput OSD;
        DigitalInput SOURCE_LABEL;
        DigitalInput WINDOW_LABEL;
        DigitalInput BORDER;
        DigitalInput CUSTOM_SOURCETXT;
        DigitalInput CUSTOM_WINDOWTXT;
        InOutArray<DigitalInput> WINDOW;
        AnalogInput SOURCE_POSITION;
        AnalogInput WINDOW_POSITION;
        StringOutput BORDER_LABEL_CONTROL_FB;
        /// <summary>
        /// Zero-based window number (0–3) that becomes the first character of every string. It
        /// keeps the last WINDOW press and starts at 0, so any send before the first press
        /// addresses window 0.
        /// </summary>
        ushort WIN = 0;
        SplusNVRAM _SplusNVRAM;
        
        
        
        /// <summary>
        /// Builds and emits three characters in order: window, label flags, position byte. It takes
        /// no arguments and reads every input live, so each call sends the complete current state,
        /// not just the field that changed.
        /// </summary>
        private void SEND_BLC (SplusExecutionContext __context__) 
            { 
            ushort TEMP_LABEL = 0;
            ushort TEMP_POSITION = 0;
            
            
            __context__.SourceCodeLine = 89;
            // While ENABLE is low the output keeps its last value. ENABLE has a push handler, so
            // raising it resends the current state at once.
            if ( Functions.TestForTrue  ( ( ENABLE  .Value)  ) ) 
                { 
                __context__.SourceCodeLine = 91;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt (WIN < 0))  ) ) 
                    { 
                    __context__.SourceCodeLine = 92;
                    WIN = 0 ; 
                    } 
                
                __context__.SourceCodeLine = 93;
                // Label byte bits are 1 for border, 2 for window label, 4 for source label and 16
                // for OSD, and 8 is never set here. Example: BORDER 1, WINDOW_LABEL 0,
                // SOURCE_LABEL 1, OSD 1 gives 1 + 4 + 16 = 21.
                TEMP_LABEL = (ushort) ( (BORDER  .Value + (WINDOW_LABEL  .Value * 2) + (SOURCE_LABEL  .Value * 4) + (OSD  .Value * 16)) ) ; 
                __context__.SourceCodeLine = 94;
                // Position byte layout: bits 0–2 hold the window position, bit 3 custom window
                // text, bits 4–6 the source position and bit 7 custom source text. With both
                // positions at 0–7 the total fits in one byte, at most 7 + 8 + 112 + 128 = 255.
                // Example: window position 3, custom window text on, source position 2, custom
                // source text off gives 3 + 8 + 32 = 43.
                TEMP_POSITION = (ushort) ( ((WINDOW_POSITION  .UshortValue + (CUSTOM_WINDOWTXT  .Value * 8)) + (SOURCE_POSITION  .UshortValue * 16) + (CUSTOM_SOURCETXT  .Value * 128)) ) ; 
                __context__.SourceCodeLine = 95;
                // Each value becomes one character through Functions.Chr. A zero window or zero
                // flag byte still takes its own slot, so the string is always three characters
                // long.
                MakeString ( BORDER_LABEL_CONTROL_FB , "{0}{1}{2}", Functions.Chr( WIN ) , Functions.Chr( TEMP_LABEL ) , Functions.Chr( TEMP_POSITION ) ) ; 
                } 
            
            
            }
            
        /// <summary>
        /// Fires only when ENABLE rises. Its release has no handler, so dropping ENABLE sends
        /// nothing.
        /// </summary>
        object ENABLE_OnPush_0 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                __context__.SourceCodeLine = 101;
                SEND_BLC ( __context__ ) ; 
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    /// <summary>
    /// OSD has both push and release handlers, so the string is resent when the OSD bit turns on
    /// and again when it turns off. SOURCE_LABEL, WINDOW_LABEL, BORDER and both custom text inputs
    /// below follow the same pattern.
    /// </summary>
    object OSD_OnPush_1 ( Object __EventInfo__ )
    
        { 
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            __context__.SourceCodeLine = 106;
            SEND_BLC ( __context__ ) ; 
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
object OSD_OnRelease_2 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 111;
        SEND_BLC ( __context__ ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object SOURCE_LABEL_OnPush_3 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 116;
        SEND_BLC ( __context__ ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object SOURCE_LABEL_OnRelease_4 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 121;
        SEND_BLC ( __context__ ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object WINDOW_LABEL_OnPush_5 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 126;
        SEND_BLC ( __context__ ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object WINDOW_LABEL_OnRelease_6 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 131;
        SEND_BLC ( __context__ ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object BORDER_OnPush_7 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 136;
        SEND_BLC ( __context__ ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object BORDER_OnRelease_8 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 141;
        SEND_BLC ( __context__ ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// CUSTOM_SOURCETXT goes into bit 7 (value 128) of the position byte, not into the label byte like
/// the four flags above.
/// </summary>
object CUSTOM_SOURCETXT_OnPush_9 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 146;
        SEND_BLC ( __context__ ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object CUSTOM_SOURCETXT_OnRelease_10 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 151;
        SEND_BLC ( __context__ ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// CUSTOM_WINDOWTXT goes into bit 3 (value 8) of the position byte, just above the three window
/// position bits.
/// </summary>
object CUSTOM_WINDOWTXT_OnPush_11 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 156;
        SEND_BLC ( __context__ ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object CUSTOM_WINDOWTXT_OnRelease_12 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 161;
        SEND_BLC ( __context__ ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// All four WINDOW inputs share this handler. Only pushes are handled, so releasing a window input
/// leaves WIN unchanged.
/// </summary>
object WINDOW_OnPush_13 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 166;
        // The array index is one-based, so subtracting one maps WINDOW[1] through WINDOW[4] to 0
        // through 3. Example: pushing WINDOW[3] sets WIN to 2 before the send.
        WIN = (ushort) ( (Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) - 1) ) ; 
        __context__.SourceCodeLine = 167;
        SEND_BLC ( __context__ ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object SOURCE_POSITION_OnChange_14 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 172;
        // A value of 8 or more sends nothing. The input still holds that value, though, and the
        // next send triggered by another input will pack it into the position byte as it stands.
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (SOURCE_POSITION  .UshortValue < 8))  ) ) 
            { 
            __context__.SourceCodeLine = 173;
            SEND_BLC ( __context__ ) ; 
            } 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Values up to 7 fit the three low bits of the position byte, and at 8 or above this handler sends
/// nothing. Example: 9 packed as-is would read as position 1 with the custom window text bit set.
/// </summary>
object WINDOW_POSITION_OnChange_15 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 178;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (WINDOW_POSITION  .UshortValue < 8))  ) ) 
            { 
            __context__.SourceCodeLine = 179;
            SEND_BLC ( __context__ ) ; 
            } 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Creates each signal and registers it under its index. It then attaches the event handlers, and
/// finally sets up the nonvolatile structure and assigns it to NVRAM.
/// </summary>
public override void LogosSplusInitialize()
{
    SocketInfo __socketinfo__ = new SocketInfo( 1, this );
    InitialParametersClass.ResolveHostName = __socketinfo__.ResolveHostName;
    _SplusNVRAM = new SplusNVRAM( this );
    
    ENABLE = new DigitalInput( ENABLE__DigitalInput__, this );
    m_DigitalInputList.Add( ENABLE__DigitalInput__, ENABLE );
    
    OSD = new DigitalInput( OSD__DigitalInput__, this );
    m_DigitalInputList.Add( OSD__DigitalInput__, OSD );
    
    SOURCE_LABEL = new DigitalInput( SOURCE_LABEL__DigitalInput__, this );
    m_DigitalInputList.Add( SOURCE_LABEL__DigitalInput__, SOURCE_LABEL );
    
    WINDOW_LABEL = new DigitalInput( WINDOW_LABEL__DigitalInput__, this );
    m_DigitalInputList.Add( WINDOW_LABEL__DigitalInput__, WINDOW_LABEL );
    
    BORDER = new DigitalInput( BORDER__DigitalInput__, this );
    m_DigitalInputList.Add( BORDER__DigitalInput__, BORDER );
    
    CUSTOM_SOURCETXT = new DigitalInput( CUSTOM_SOURCETXT__DigitalInput__, this );
    m_DigitalInputList.Add( CUSTOM_SOURCETXT__DigitalInput__, CUSTOM_SOURCETXT );
    
    CUSTOM_WINDOWTXT = new DigitalInput( CUSTOM_WINDOWTXT__DigitalInput__, this );
    m_DigitalInputList.Add( CUSTOM_WINDOWTXT__DigitalInput__, CUSTOM_WINDOWTXT );
    
    // This is a four-element array with one-based access, so the loop fills WINDOW[1] through
    // WINDOW[4]. Element i+1 gets digital index 7 + i and shares 7 as its group base, which is why
    // GetLastModifiedArrayIndex can tell the elements apart.
    WINDOW = new InOutArray<DigitalInput>( 4, this );
    for( uint i = 0; i < 4; i++ )
    {
        WINDOW[i+1] = new DigitalInput( WINDOW__DigitalInput__ + i, WINDOW__DigitalInput__, this );
        m_DigitalInputList.Add( WINDOW__DigitalInput__ + i, WINDOW[i+1] );
    }
    
    SOURCE_POSITION = new AnalogInput( SOURCE_POSITION__AnalogSerialInput__, this );
    m_AnalogInputList.Add( SOURCE_POSITION__AnalogSerialInput__, SOURCE_POSITION );
    
    WINDOW_POSITION = new AnalogInput( WINDOW_POSITION__AnalogSerialInput__, this );
    m_AnalogInputList.Add( WINDOW_POSITION__AnalogSerialInput__, WINDOW_POSITION );
    
    BORDER_LABEL_CONTROL_FB = new StringOutput( BORDER_LABEL_CONTROL_FB__AnalogSerialOutput__, this );
    m_StringOutputList.Add( BORDER_LABEL_CONTROL_FB__AnalogSerialOutput__, BORDER_LABEL_CONTROL_FB );
    
    
    // ENABLE and the WINDOW inputs get push handlers only. The other five flags get both push and
    // release handlers, and the two analog inputs react to any change in value.
    ENABLE.OnDigitalPush.Add( new InputChangeHandlerWrapper( ENABLE_OnPush_0, false ) );
    OSD.OnDigitalPush.Add( new InputChangeHandlerWrapper( OSD_OnPush_1, false ) );
    OSD.OnDigitalRelease.Add( new InputChangeHandlerWrapper( OSD_OnRelease_2, false ) );
    SOURCE_LABEL.OnDigitalPush.Add( new InputChangeHandlerWrapper( SOURCE_LABEL_OnPush_3, false ) );
    SOURCE_LABEL.OnDigitalRelease.Add( new InputChangeHandlerWrapper( SOURCE_LABEL_OnRelease_4, false ) );
    WINDOW_LABEL.OnDigitalPush.Add( new InputChangeHandlerWrapper( WINDOW_LABEL_OnPush_5, false ) );
    WINDOW_LABEL.OnDigitalRelease.Add( new InputChangeHandlerWrapper( WINDOW_LABEL_OnRelease_6, false ) );
    BORDER.OnDigitalPush.Add( new InputChangeHandlerWrapper( BORDER_OnPush_7, false ) );
    BORDER.OnDigitalRelease.Add( new InputChangeHandlerWrapper( BORDER_OnRelease_8, false ) );
    CUSTOM_SOURCETXT.OnDigitalPush.Add( new InputChangeHandlerWrapper( CUSTOM_SOURCETXT_OnPush_9, false ) );
    CUSTOM_SOURCETXT.OnDigitalRelease.Add( new InputChangeHandlerWrapper( CUSTOM_SOURCETXT_OnRelease_10, false ) );
    CUSTOM_WINDOWTXT.OnDigitalPush.Add( new InputChangeHandlerWrapper( CUSTOM_WINDOWTXT_OnPush_11, false ) );
    CUSTOM_WINDOWTXT.OnDigitalRelease.Add( new InputChangeHandlerWrapper( CUSTOM_WINDOWTXT_OnRelease_12, false ) );
    for( uint i = 0; i < 4; i++ )
        WINDOW[i+1].OnDigitalPush.Add( new InputChangeHandlerWrapper( WINDOW_OnPush_13, false ) );
        
    SOURCE_POSITION.OnAnalogChange.Add( new InputChangeHandlerWrapper( SOURCE_POSITION_OnChange_14, false ) );
    WINDOW_POSITION.OnAnalogChange.Add( new InputChangeHandlerWrapper( WINDOW_POSITION_OnChange_15, false ) );
    
    // SplusNVRAM declares no members of its own, so this populates only what its base class
    // defines.
    _SplusNVRAM.PopulateCustomAttributeList( true );
    
    NVRAM = _SplusNVRAM;
    
}

public override void LogosSimplSharpInitialize()
{
    
    
}

public UserModuleClass_HDM2_SPLITPRO_T4K___BLC_INTERFACE ( string InstanceName, string ReferenceID, CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}

/// <summary>
/// Wraps the base event so its bool results come back as the integers 1 or 0.
/// </summary>
public class __CEvent__ : CEvent
{
    public __CEvent__() {}
    public void Close() { base.Close(); }
    public int Reset() { return base.Reset() ? 1 : 0; }
    public int Set() { return base.Set() ? 1 : 0; }
    public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
}

/// <summary>
/// Does the same bool-to-1/0 conversion for the mutex wait.
/// </summary>
public class __CMutex__ : CMutex
{
    public __CMutex__() {}
    public void Close() { base.Close(); }
    public void ReleaseMutex() { base.ReleaseMutex(); }
    public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
}

 /// <summary>
 /// Returns 1 for a null reference and 0 otherwise, matching the integer truth values used by the
 /// wrappers above.
 /// </summary>
 public int IsNull( object obj ){ return (obj == null) ? 1 : 0; }

/// <summary>
/// An empty nonvolatile structure. LogosSplusInitialize creates it with this module as caller and
/// assigns it to NVRAM.
/// </summary>
[SplusStructAttribute(-1, true, false)]
public class SplusNVRAM : SplusStructureBase
{

    public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
    
}

}
}

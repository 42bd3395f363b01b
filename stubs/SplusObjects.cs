// Stand-in for the control processor's runtime library Crestron.Logos.SplusObjects, not that
// library: only the members the module calls, written from its calls, and the processor's side.
// The processor's threads and its non-volatile memory are not rebuilt: handlers run at once on
// the caller's thread, and NVRAM keeps nothing.
using System;
using System.Collections.Generic;
using System.Net;
using Crestron.SimplSharp;

namespace Crestron.Logos.SplusObjects
{
    public abstract class SplusObject
    {
        protected Dictionary<uint, DigitalInput> m_DigitalInputList = new Dictionary<uint, DigitalInput>();
        protected Dictionary<uint, AnalogInput> m_AnalogInputList = new Dictionary<uint, AnalogInput>();
        protected Dictionary<uint, StringOutput> m_StringOutputList = new Dictionary<uint, StringOutput>();
        protected SplusStructureBase NVRAM;

        protected SplusObject( string InstanceName, string ReferenceID, CrestronStringEncoding nEncodingType ) {}

        public abstract void LogosSplusInitialize();
        public abstract void LogosSimplSharpInitialize();

        protected SplusExecutionContext SplusThreadStartCode( SignalEventArgs args ) { return new SplusExecutionContext(); }

        protected void ObjectCatchHandler( Exception e ) { Console.Error.WriteLine( e ); }

        protected void ObjectFinallyHandler( SignalEventArgs args ) {}

        protected void MakeString( StringOutput output, string format, params object[] args )
        {
            output.Sends.Add( string.Format( format, args ) );
        }

        // The processor's side.

        /// <summary>Push handlers run when the level goes from 0 to 1, release handlers from 1 to 0.</summary>
        public void SetDigitalInput( uint number, bool level )
        {
            DigitalInput input = m_DigitalInputList[number];
            ushort value = (ushort)(level ? 1 : 0);
            if( input.Value == value )
                return;
            input.Value = value;
            Run( level ? input.OnDigitalPush : input.OnDigitalRelease, input );
        }

        public void SetAnalogInput( uint number, ushort value )
        {
            AnalogInput input = m_AnalogInputList[number];
            input.UshortValue = value;
            Run( input.OnAnalogChange, input );
        }

        /// <summary>Every text written to the output, one entry a send.</summary>
        public IReadOnlyList<string> StringOutputSends( uint number ) { return m_StringOutputList[number].Sends; }

        static void Run( List<InputChangeHandlerWrapper> handlers, object input )
        {
            foreach( InputChangeHandlerWrapper wrapper in handlers )
                wrapper.Handler( new SignalEventArgs( input ) );
        }
    }

    public class DigitalInput
    {
        internal readonly uint Number;
        internal readonly uint ArrayBase;

        public DigitalInput( uint number, SplusObject owner ) : this( number, number, owner ) {}

        /// <summary>An input of an InOutArray whose first input has the number arrayBase.</summary>
        public DigitalInput( uint number, uint arrayBase, SplusObject owner )
        {
            Number = number;
            ArrayBase = arrayBase;
        }

        public ushort Value { get; internal set; }
        public List<InputChangeHandlerWrapper> OnDigitalPush { get; } = new List<InputChangeHandlerWrapper>();
        public List<InputChangeHandlerWrapper> OnDigitalRelease { get; } = new List<InputChangeHandlerWrapper>();
    }

    public class AnalogInput
    {
        public AnalogInput( uint number, SplusObject owner ) {}

        public ushort UshortValue { get; internal set; }
        public List<InputChangeHandlerWrapper> OnAnalogChange { get; } = new List<InputChangeHandlerWrapper>();
    }

    public class StringOutput
    {
        internal readonly List<string> Sends = new List<string>();

        public StringOutput( uint number, SplusObject owner ) {}
    }

    /// <summary>Signals indexed 1 to size.</summary>
    public class InOutArray<T>
    {
        readonly T[] items;

        public InOutArray( int size, SplusObject owner ) { items = new T[size + 1]; }

        public T this[uint index]
        {
            get { return items[index]; }
            set { items[index] = value; }
        }
    }

    /// <summary>Tells which input fired.</summary>
    public class SignalEventArgs : EventArgs
    {
        internal readonly object Input;

        public SignalEventArgs( object input ) { Input = input; }
    }

    public class SplusExecutionContext
    {
        public int SourceCodeLine { get; set; }
    }

    public class InputChangeHandlerWrapper
    {
        internal readonly Func<object, object> Handler;

        /// <summary>The flag is taken as the module gives it; every handler runs at once.</summary>
        public InputChangeHandlerWrapper( Func<object, object> handler, bool flag ) { Handler = handler; }
    }

    public class SocketInfo
    {
        public SocketInfo( int id, SplusObject owner ) {}

        /// <summary>The first address that DNS gives for the host name.</summary>
        public string ResolveHostName( string hostName ) { return Dns.GetHostAddresses( hostName )[0].ToString(); }
    }

    [AttributeUsage( AttributeTargets.Class )]
    public class SplusStructAttribute : Attribute
    {
        public SplusStructAttribute( int number, bool firstFlag, bool secondFlag ) {}
    }

    public class SplusStructureBase
    {
        public SplusStructureBase( SplusObject owner ) {}

        /// <summary>Non-volatile memory is not rebuilt, so there is nothing to fill.</summary>
        public void PopulateCustomAttributeList( bool flag ) {}
    }
}

// Stand-in for the control processor's runtime library Crestron.SimplSharp, not that library:
// only the members the module calls, written from its calls.
using System;
using System.Threading;

namespace Crestron.SimplSharp
{
    /// <summary>How the module's strings are encoded; the module only hands it to its base.</summary>
    public enum CrestronStringEncoding
    {
        Ascii
    }

    /// <summary>A lock the module only constructs.</summary>
    public class CCriticalSection
    {
    }

    /// <summary>An event that releases one waiter per Set.</summary>
    public class CEvent
    {
        readonly EventWaitHandle handle = new EventWaitHandle( false, EventResetMode.AutoReset );

        public void Close() { handle.Close(); }
        public bool Reset() { return handle.Reset(); }
        public bool Set() { return handle.Set(); }
        public bool Wait( int timeOutInMs ) { return handle.WaitOne( timeOutInMs ); }
    }

    public class CMutex
    {
        readonly Mutex mutex = new Mutex();

        public void Close() { mutex.Close(); }
        public void ReleaseMutex() { mutex.ReleaseMutex(); }
        public bool WaitForMutex() { return mutex.WaitOne(); }
    }

    public static class InitialParametersClass
    {
        /// <summary>Turns a host name into an address; the module fills it in when it starts.</summary>
        public static Func<string, string> ResolveHostName;
    }
}

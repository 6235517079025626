/*
 * Wraps a locker object built at runtime from a stored type and forwards each ILocker call,
 * Dispose included, to it through dynamic dispatch, so member lookup and argument matching happen
 * only when each call runs.
 */
using System;

namespace Think
{
    public partial class Locker:ILocker,IDisposable
    {
        static Type _lockerType;
        dynamic _realLocker;

        public Locker(string constant, string package, Func<string, string> getKey = null, string pchars = null, string schars = null, int plen = 0, int slen = 0):this() {
            
            // Arguments are passed by position, so their order must match a constructor of the
            // stored type; Activator throws if none fits.
            _realLocker =Activator.CreateInstance(_lockerType, constant, package, getKey, pchars, schars, plen, slen);
            
        
        }

        public T Create<T>(params object[] args)
        {
            // The args array is passed to the inner object as a single array.
            return _realLocker.Create<T>(args);
        }

             public string GetDeviceId()
        {
            return _realLocker.GetDeviceId();
        }
        public System.ComponentModel.License GetDeviceLicense(string deviceId, bool allowExceptions = false, string package = null)
        {
            return _realLocker.GetDeviceLicense(deviceId, allowExceptions, package);
        }
        public void StartHartBeat(Action hartBeat, int hartBeatInterval)
        {
             _realLocker.StartHartBeat(hartBeat, hartBeatInterval);
        }



        public bool Arguments(string[] args, System.IO.TextWriter output)
        {
            return _realLocker.Arguments(args, output);
        }
        public void Dispose() {
             _realLocker.Dispose();
        }
    }
}

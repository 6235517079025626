// Stand-in for the licensing engine: the maker's engine is outside code that can't be had here.
// Like any licence authority's stand-in, it never accepts a key.
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace Think.Engine
{
    /// <summary>
    /// Stand-in licensing engine that Locker creates by name
    /// </summary>
    public class LockerEngine : IDisposable
    {
        readonly string _constant;
        readonly string _package;
        readonly Func<string, string> _getKey;
        Timer _hartBeat;

        /// <summary>
        /// Keeps constant, package and getKey; the character sets and lengths are not used
        /// </summary>
        public LockerEngine(string constant, string package, Func<string, string> getKey, string pchars, string schars, int plen, int slen)
        {
            _constant = constant;
            _package = package;
            _getKey = getKey;
        }

        /// <summary>
        /// A stable id of this machine: a hash of its name and the constant, as hex text
        /// </summary>
        public string GetDeviceId()
        {
            return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "\n" + _constant)));
        }

        /// <summary>
        /// Asks getKey for the device's key and refuses it: the stand-in accepts no key
        /// </summary>
        public License GetDeviceLicense(string deviceId, bool allowExceptions, string package)
        {
            string key = _getKey?.Invoke(deviceId);
            string description = (key == null ? "No license key" : "License key not accepted") + " for package " + (package ?? _package) + ".";
            if (allowExceptions)
            {
                throw new LicenseException(typeof(LockerEngine), this, description);
            }
            return new ThinkLicense(key) { DeviceId = deviceId, IsValid = false, LastActivity = DateTime.UtcNow.Ticks, Description = description };
        }

        /// <summary>
        /// Creates a T from args for a device with a valid license
        /// </summary>
        public T Create<T>(params object[] args)
        {
            GetDeviceLicense(GetDeviceId(), true, null);
            return (T)Activator.CreateInstance(typeof(T), args);
        }

        /// <summary>
        /// Calls hartBeat every hartBeatInterval milliseconds until disposed
        /// </summary>
        public void StartHartBeat(Action hartBeat, int hartBeatInterval)
        {
            _hartBeat = new Timer(_ => hartBeat(), null, hartBeatInterval, hartBeatInterval);
        }

        /// <summary>
        /// Handles --deviceid and --license; returns true when it handled one of them
        /// </summary>
        public bool Arguments(string[] args, TextWriter output)
        {
            if (args.Contains("--deviceid"))
            {
                output.WriteLine(GetDeviceId());
                return true;
            }
            if (args.Contains("--license"))
            {
                var license = (ThinkLicense)GetDeviceLicense(GetDeviceId(), false, null);
                output.WriteLine($"Device id: {license.DeviceId}");
                output.WriteLine($"License key: {license.LicenseKey}");
                output.WriteLine($"Valid: {license.IsValid}");
                output.WriteLine($"Description: {license.Description}");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Stops the heartbeat and waits for a call in progress
        /// </summary>
        public void Dispose()
        {
            using var stopped = new ManualResetEvent(false);
            if (_hartBeat != null && _hartBeat.Dispose(stopped))
            {
                stopped.WaitOne();
            }
        }
    }
}

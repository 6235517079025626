// Stand-in for the licensing engine's licence: the maker's engine is outside code that can't be had here.
using System;
using System.ComponentModel;

namespace Think.Engine
{
    /// <summary>
    /// The engine's license, with the properties Locker.License copies
    /// </summary>
    public class ThinkLicense : License
    {
        readonly string _licenseKey;

        internal ThinkLicense(string licenseKey)
        {
            _licenseKey = licenseKey;
        }

        public string DeviceId { get; internal set; }
        public override string LicenseKey => _licenseKey;
        public string Description { get; internal set; }
        public long LastActivity { get; internal set; }
        public bool? IsValid { get; internal set; }
        public DateTime? ExpirationDate { get; internal set; }
        public bool FeatureFlag1 { get; internal set; }
        public bool FeatureFlag2 { get; internal set; }
        public bool FeatureFlag3 { get; internal set; }
        public bool FeatureFlag4 { get; internal set; }
        public bool FeatureFlag5 { get; internal set; }
        public bool FeatureFlag6 { get; internal set; }
        public bool FeatureFlag7 { get; internal set; }
        public bool FeatureFlag8 { get; internal set; }
        public short FeatureNumericFlag1 { get; internal set; }
        public short FeatureNumericFlag2 { get; internal set; }
        public short FeatureNumericFlag3 { get; internal set; }
        public short FeatureNumericFlag4 { get; internal set; }

        public override void Dispose()
        {
        }
    }
}

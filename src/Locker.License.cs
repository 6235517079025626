using System;
using System.ComponentModel;

namespace Think
{
    /// <summary>
    /// Represents a client that connect to licensing service
    /// </summary>
    public partial class Locker : ILocker, IDisposable
    {
        /// <summary>
        /// Represents a license
        /// </summary>
        public sealed partial class License
        {
            /// <summary>
            /// Empty constructor
            /// </summary>
            private License()
            {
            }
 
            /// <summary>
            /// Creates a local instance from a license
            /// </summary>
            /// <param name="lic">The original license</param>
            public License(System.ComponentModel.License lic)
            {
                // The check compares only the simple type name, so a type called ThinkLicense in
                // any namespace or assembly passes, while a subclass with another name is
                // rejected. A null argument throws NullReferenceException here, before any check
                // runs.
                if (lic.GetType().Name != "ThinkLicense")
                {
                    // Throwing before DynamicFill means an instance of the wrong type never gets
                    // any property set from it.
                    throw new LicenseException(GetType(), this, "Invalid license implementation.");
                } 

                // The argument is passed as a dynamic value, so its members are resolved by name
                // at run time and no compile-time contract ties them to this class. The value
                // DynamicFill returns is ignored here because the fill acts on this instance.
                DynamicFill(lic);
            }

            /// <summary>
            /// Device id of the attached device
            /// </summary>
            public string DeviceId { get; private set; }
            /// <summary>
            /// License Key
            /// </summary>
            public string LicenseKey { get; private set; }
            /// <summary>
            /// Returns the description for the license
            /// </summary>
            public string Description { get; private set; }
            /// <summary>
            /// Last activity date
            /// </summary>
            public long LastActivity { get; private set; }
            /// <summary>
            /// Returns true if the license is valid
            /// </summary>
            public bool? IsValid { get; private set; }
            /// <summary>
            /// Returns the expiration date
            /// </summary>
            public DateTime? ExpirationDate { get; private set; }
            /// <summary>
            /// Returns the value of the Boolean flag 1
            /// </summary>
            public bool FeatureFlag1 { get; private set; }
            /// <summary>
            /// Returns the value of the Boolean flag 2
            /// </summary>
            public bool FeatureFlag2 { get; private set; }
            /// <summary>
            /// Returns the value of the Boolean flag 3
            /// </summary>
            public bool FeatureFlag3 { get; private set; }
            /// <summary>
            /// Returns the value of the Boolean flag 4
            /// </summary>
            public bool FeatureFlag4 { get; private set; }
            /// <summary>
            /// Returns the value of the Boolean flag 5
            /// </summary>
            public bool FeatureFlag5 { get; private set; }
            /// <summary>
            /// Returns the value of the Boolean flag 6
            /// </summary>
            public bool FeatureFlag6 { get; private set; }
            /// <summary>
            /// Returns the value of the Boolean flag 7
            /// </summary>
            public bool FeatureFlag7 { get; private set; }
            /// <summary>
            /// Returns the value of the Boolean flag 8
            /// </summary>
            public bool FeatureFlag8 { get; private set; }
            /// <summary>
            /// Returns the value of the numeric feature 1
            /// </summary>
            public short FeatureNumericFlag1 { get; private set; }
            /// <summary>
            /// Returns the value of the numeric feature 2
            /// </summary>
            public short FeatureNumericFlag2 { get; private set; }
            /// <summary>
            /// Returns the value of the numeric feature 3
            /// </summary>
            public short FeatureNumericFlag3 { get; private set; }
            /// <summary>
            /// Returns the value of the numeric feature 4
            /// </summary>
            public short FeatureNumericFlag4 { get; private set; }

            /// <summary>
            /// Converts a license description to a local instance using dynamic code
            /// </summary>
            /// <param name="l">License description instance</param>
            /// <returns>Local license instance</returns>
            public static License FromDynamicLicenseDesc(dynamic l)
            {
                // The private constructor leaves every property unset: strings null, IsValid and
                // ExpirationDate null, flags false, numeric features zero. Those defaults stay in
                // place for anything DynamicFill does not assign.
                // The result of DynamicFill is returned directly, so this method gives back
                // whatever that call returns. A dynamic argument is bound at run time, so a
                // missing or mistyped member fails only when it is reached.
                return new License().DynamicFill(l);
            }  
        }
    }    
}

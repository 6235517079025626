/*
 * Turns a platform license object into the nested License wrapper by copying its members by name.
 * The implicit operator passes non-null input to the public constructor, which throws
 * LicenseException unless the runtime type is named ThinkLicense and then calls DynamicFill.
 */
using System.Diagnostics.CodeAnalysis;

namespace Think
{
    partial class Locker
    {
        public sealed partial class License
        {

            /// <summary>
            /// 隐式转换
            /// </summary>
            /// <param name="lic"></param>
            /// <returns></returns>
            [return: NotNullIfNotNull("lic")]
            public static implicit operator License(System.ComponentModel.License lic)
            {
                // Null maps to null, as NotNullIfNotNull states, so assigning a null license needs
                // no check.
                if (lic != null)
                {
                    // The constructor's type-name check may throw LicenseException here.
                    return new License(lic);
                }

                return null;
            }

            /// <summary>
            /// Copies every property from the member of the same name of a license or a description
            /// </summary>
            /// <param name="l">License or license description</param>
            /// <returns>This instance</returns>
            private License DynamicFill(dynamic l)
            {
                // Members bind at run time, so a missing or unconvertible member throws only when
                // reached, and the properties before it stay set.
                DeviceId = l.DeviceId;
                LicenseKey = l.LicenseKey;
                Description = l.Description;
                LastActivity = l.LastActivity;
                IsValid = l.IsValid;
                ExpirationDate = l.ExpirationDate;
                FeatureFlag1 = l.FeatureFlag1;
                FeatureFlag2 = l.FeatureFlag2;
                FeatureFlag3 = l.FeatureFlag3;
                FeatureFlag4 = l.FeatureFlag4;
                FeatureFlag5 = l.FeatureFlag5;
                FeatureFlag6 = l.FeatureFlag6;
                FeatureFlag7 = l.FeatureFlag7;
                FeatureFlag8 = l.FeatureFlag8;
                FeatureNumericFlag1 = l.FeatureNumericFlag1;
                FeatureNumericFlag2 = l.FeatureNumericFlag2;
                FeatureNumericFlag3 = l.FeatureNumericFlag3;
                FeatureNumericFlag4 = l.FeatureNumericFlag4;
                // Returning this lets FromDynamicLicenseDesc build and fill an instance in one
                // expression.
                return this;
            }

        }
    }
}

/*
 * Checks the two ways of getting a Locker.License. FromDynamicLicenseDesc must copy every expected
 * member from a dynamic object and fail when one is missing. The implicit conversion from
 * System.ComponentModel.License must reject other licence types but pass null through.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;
using System.Linq;
using Microsoft.CSharp.RuntimeBinder;
using Think;
using Xunit;

public class LicenseTests
{
    /// <summary>
    /// A licence type that is not the engine's, used to show that the conversion throws for it.
    /// </summary>
    class OtherLicense : System.ComponentModel.License
    {
        public override string LicenseKey => "other";
        public override void Dispose() { }
    }

    [Fact]
    public void FromDynamicLicenseDescCopiesEveryMember()
    {
        dynamic d = new ExpandoObject();
        var members = (IDictionary<string, object>)d;
        d.DeviceId = "device"; d.LicenseKey = "key"; d.Description = "desc";
        d.LastActivity = 42L; d.IsValid = (bool?)true; d.ExpirationDate = (DateTime?)new DateTime(2030, 1, 2);
        d.FeatureNumericFlag1 = (short)1; d.FeatureNumericFlag2 = (short)2;
        d.FeatureNumericFlag3 = (short)3; d.FeatureNumericFlag4 = (short)4;

        // One flag is set at a time, so a flag copied from another member shows.
        for (int i = 1; i <= 8; i++)
        {
            // Exactly the i-th flag is true, so for i = 3 the expected array is false, false,
            // true, false, false, false, false, false, and a flag read from the wrong member
            // breaks the match.
            for (int j = 1; j <= 8; j++) members["FeatureFlag" + j] = i == j;

            Locker.License lic = Locker.License.FromDynamicLicenseDesc(d);

            Assert.Equal(("device", "key", "desc", 42L, (bool?)true, (DateTime?)new DateTime(2030, 1, 2)),
                (lic.DeviceId, lic.LicenseKey, lic.Description, lic.LastActivity, lic.IsValid, lic.ExpirationDate));
            Assert.Equal(Enumerable.Range(1, 8).Select(j => j == i), new[] { lic.FeatureFlag1, lic.FeatureFlag2,
                lic.FeatureFlag3, lic.FeatureFlag4, lic.FeatureFlag5, lic.FeatureFlag6, lic.FeatureFlag7, lic.FeatureFlag8 });
            Assert.Equal(new short[] { 1, 2, 3, 4 },
                new[] { lic.FeatureNumericFlag1, lic.FeatureNumericFlag2, lic.FeatureNumericFlag3, lic.FeatureNumericFlag4 });
        }

        // With this member gone, dynamic access to it fails at runtime with
        // RuntimeBinderException, which the copy must let through.
        members.Remove("FeatureNumericFlag4");
        Assert.Throws<RuntimeBinderException>(() => Locker.License.FromDynamicLicenseDesc(d));
    }

    [Fact]
    public void ImplicitConversionRejectsOtherLicensesAndKeepsNull()
    {
        Assert.Throws<LicenseException>(() => { Locker.License lic = new OtherLicense(); });
        // The cast sends null through the conversion from the base License type instead of a plain
        // null assignment.
        Locker.License none = (System.ComponentModel.License)null;
        Assert.Null(none);
    }
}

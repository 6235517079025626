using System;
using System.ComponentModel;
using System.Dynamic;
using Microsoft.CSharp.RuntimeBinder;
using Think;
using Xunit;

public class LicenseTests
{
    class OtherLicense : System.ComponentModel.License
    {
        public override string LicenseKey => "other";
        public override void Dispose() { }
    }

    [Fact]
    public void FromDynamicLicenseDescCopiesEveryMember()
    {
        dynamic d = new ExpandoObject();
        d.DeviceId = "device"; d.LicenseKey = "key"; d.Description = "desc";
        d.LastActivity = 42L; d.IsValid = (bool?)true; d.ExpirationDate = (DateTime?)new DateTime(2030, 1, 2);
        d.FeatureFlag1 = true; d.FeatureFlag2 = true; d.FeatureFlag3 = true; d.FeatureFlag4 = true;
        d.FeatureFlag5 = true; d.FeatureFlag6 = true; d.FeatureFlag7 = true; d.FeatureFlag8 = true;
        d.FeatureNumericFlag1 = (short)1; d.FeatureNumericFlag2 = (short)2;
        d.FeatureNumericFlag3 = (short)3; d.FeatureNumericFlag4 = (short)4;

        Locker.License lic = Locker.License.FromDynamicLicenseDesc(d);

        Assert.Equal(("device", "key", "desc", 42L, (bool?)true, (DateTime?)new DateTime(2030, 1, 2)),
            (lic.DeviceId, lic.LicenseKey, lic.Description, lic.LastActivity, lic.IsValid, lic.ExpirationDate));
        Assert.All(new[] { lic.FeatureFlag1, lic.FeatureFlag2, lic.FeatureFlag3, lic.FeatureFlag4,
            lic.FeatureFlag5, lic.FeatureFlag6, lic.FeatureFlag7, lic.FeatureFlag8 }, Assert.True);
        Assert.Equal(new short[] { 1, 2, 3, 4 },
            new[] { lic.FeatureNumericFlag1, lic.FeatureNumericFlag2, lic.FeatureNumericFlag3, lic.FeatureNumericFlag4 });

        ((System.Collections.Generic.IDictionary<string, object>)d).Remove("FeatureNumericFlag4");
        Assert.Throws<RuntimeBinderException>(() => Locker.License.FromDynamicLicenseDesc(d));
    }

    [Fact]
    public void ImplicitConversionRejectsOtherLicensesAndKeepsNull()
    {
        Assert.Throws<LicenseException>(() => { Locker.License lic = new OtherLicense(); });
        Locker.License none = (System.ComponentModel.License)null;
        Assert.Null(none);
    }
}

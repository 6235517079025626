/*
 * Exercises Locker with a fixed constant and package and a key callback that returns "key-" plus
 * the device id. It checks stable ids, refused licences, a refused Create, a heartbeat that stops
 * on Dispose, and argument handling.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Threading;
using Think;
using Xunit;

public class LockerTests
{
    static Locker NewLocker() => new Locker("constant", "package", deviceId => "key-" + deviceId);

    [Fact]
    public void DeviceIdIsStableForTheSameConstant()
    {
        using var first = NewLocker();
        using var second = NewLocker();
        string id = first.GetDeviceId();
        Assert.False(string.IsNullOrEmpty(id));
        Assert.Equal(id, second.GetDeviceId());
    }

    [Fact]
    public void DeviceLicenseCarriesTheKeyAndIsRefused()
    {
        using var locker = NewLocker();
        string id = locker.GetDeviceId();
        Locker.License lic = locker.GetDeviceLicense(id);
        // The licence must carry the callback's key for that id yet be invalid; with exceptions
        // allowed, the same request throws instead.
        Assert.Equal((id, "key-" + id, (bool?)false), (lic.DeviceId, lic.LicenseKey, lic.IsValid));
        Assert.Throws<LicenseException>(() => locker.GetDeviceLicense(id, true));
    }

    [Fact]
    public void CreateIsRefusedWithoutLicense()
    {
        using var locker = NewLocker();
        Assert.Throws<LicenseException>(() => locker.Create<StringBuilder>());
    }

    [Fact]
    public void HeartBeatRepeatsUntilDisposed()
    {
        int calls = 0;
        using var twice = new CountdownEvent(2);
        var locker = NewLocker();
        // Only the first two calls signal, because a later tick before Dispose would signal a
        // CountdownEvent already at zero, which throws.
        locker.StartHartBeat(() => { if (Interlocked.Increment(ref calls) <= 2) twice.Signal(); }, 20);
        Assert.True(twice.Wait(TimeSpan.FromSeconds(30)));
        locker.Dispose();
        // The count read right after Dispose must not change over 200 ms, so Dispose has to stop
        // the timer and wait out any tick in progress.
        int afterDispose = Volatile.Read(ref calls);
        Thread.Sleep(200);
        Assert.Equal(afterDispose, Volatile.Read(ref calls));
    }

    [Fact]
    public void ArgumentsHandlesDeviceIdOnly()
    {
        using var locker = NewLocker();
        var output = new StringWriter();
        Assert.True(locker.Arguments(new[] { "--deviceid" }, output));
        Assert.Equal(locker.GetDeviceId(), output.ToString().Trim());
        output = new StringWriter();
        Assert.False(locker.Arguments(new[] { "--other" }, output));
        Assert.Equal("", output.ToString());
    }
}

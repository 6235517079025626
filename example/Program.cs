/*
 * Walks through the licensing calls: handles command-line flags, prints the device id and its
 * licence, runs a heartbeat for about a second, then reports a refused licensed creation.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Threading;
using Think;

// The key is read from license.key in the working folder when there is one.
using var locker = new Locker("example-constant", "Think.Example",
    deviceId => File.Exists("license.key") ? File.ReadAllText("license.key").Trim() : null);

if (locker.Arguments(args, Console.Out))
{
    return;
}

string id = locker.GetDeviceId();
Console.WriteLine($"Device id: {id}");

Locker.License license = locker.GetDeviceLicense(id);
Console.WriteLine($"License key: {license.LicenseKey ?? "(none)"}");
Console.WriteLine($"Valid: {license.IsValid}");
Console.WriteLine($"Description: {license.Description}");

locker.StartHartBeat(() => Console.WriteLine($"Heartbeat at {DateTime.Now:HH:mm:ss.fff}"), 500);
// With a 500 ms interval, sleeping 1100 ms leaves time for about two heartbeats before the locker
// is disposed at exit.
Thread.Sleep(1100);

try
{
    locker.Create<StringBuilder>("licensed");
}
catch (LicenseException e)
{
    Console.WriteLine($"Create refused: {e.Message}");
}

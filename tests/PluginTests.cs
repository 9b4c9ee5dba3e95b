/*
 * Runs the built plugin as a child process under mono with Nagios-style key=value arguments, then
 * checks the last line of its standard output and its exit code. Run optionally writes the test's
 * state text to a temp file and passes that path in MEGACLI_STATE to the program at the Stub path.
 * State is built from pipe-separated adapter, drive and disk records, one per line. Exit codes map
 * onto Codes by index, from 0 for OK to 3 for UNKNOWN.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

// Each test starts the built plugin under mono with arguments, as Nagios does, and reads its
// status line and exit code. MegaCli is the stand-in in stubs/, fed a state file of the test's own.
public class PluginTests
{
    /// <summary>
    /// Read once when the type initializes; a missing key makes First throw, so every test in the
    /// class fails.
    /// </summary>
    static readonly string Plugin = Setting("Plugin");
    static readonly string Stub = Setting("Stub");
    /// <summary>
    /// The index equals the exit code, so Codes[2] is "CRITICAL".
    /// </summary>
    static readonly string[] Codes = { "OK", "WARNING", "CRITICAL", "UNKNOWN" };

    const string Adapter = "adapter|MegaRAID SAS 9260-8i|12.15.0-0239|Present|0|1";
    const string Drive = "drive|RAID 1|100 GB|Optimal|2";
    /// <summary>
    /// {0} fills both the slot field and the arm number, so string.Format(Disk, 1) gives slot 1 and
    /// "Arm: 1".
    /// </summary>
    const string Disk = "disk|252|{0}|DiskGroup: 0, Span: 0, Arm: {0}|0|0|0|100 GB [0xc800000 Sectors]|Online, Spun Up|Active|No";
    /// <summary>
    /// One adapter, one optimal RAID 1 drive and two online disks, joined by newlines with no
    /// trailing newline, so appending "\n" plus a record adds exactly one line.
    /// </summary>
    static readonly string Healthy = string.Join("\n", Adapter, Drive, string.Format(Disk, 0), string.Format(Disk, 1));

    static string Setting(string key)
    {
        return typeof(PluginTests).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == key).Value!;
    }

    /// <summary>
    /// A null state leaves MEGACLI_STATE unset, for tests that never reach the Stub program.
    /// </summary>
    static (int Code, string Output) Run(string? state, params string[] args)
    {
        var info = new ProcessStartInfo("mono") { RedirectStandardOutput = true };
        info.ArgumentList.Add(Plugin);
        foreach (var arg in args)
        {
            info.ArgumentList.Add(arg);
        }
        if (state != null)
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, state);
            info.Environment["MEGACLI_STATE"] = file;
        }
        using var process = Process.Start(info)!;
        // Standard output is read to the end before WaitForExit, so the child cannot stall on a
        // full pipe while the test waits for it.
        var output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        return (process.ExitCode, output);
    }

    static string StatusLine(string output)
    {
        // TrimEnd drops the final newline so Last returns the status line and not an empty string;
        // "report\nRAID OK: x\n" gives "RAID OK: x".
        return output.TrimEnd().Split('\n').Last();
    }

    [Theory]
    [InlineData("version", "check_megaraid_windows - 1.1")]
    [InlineData("usage", "check_megaraid_windows path=<Path to megacli.exe>")]
    [InlineData("help", "timeout  - Seconds before the plugin times out (default = 15)")]
    public void InformationOptionsPrintTheirTextAndEndUnknown(string option, string text)
    {
        var (code, output) = Run(null, option);
        Assert.Contains(text, output);
        // The information options end with a bare status line that has no text after the colon.
        Assert.Equal("RAID UNKNOWN:", StatusLine(output));
        Assert.Equal(3, code);
    }

    [Theory]
    [InlineData("path=/nonexistent/megacli", "RAID UNKNOWN: UNKNOWN: File not found (/nonexistent/megacli)")]
    [InlineData("action=foo", "RAID UNKNOWN: Action foo is not supported")]
    [InlineData("path", "RAID UNKNOWN: UNKNOWN: Internal Plugin Error")]
    public void ErrorsEndUnknown(string argument, string status)
    {
        var (code, output) = Run(null, argument);
        // StartsWith allows more text after the expected message.
        Assert.StartsWith(status, StatusLine(output));
        Assert.Equal(3, code);
    }

    [Theory]
    [InlineData("adapter", "Adapter #0: MegaRAID SAS 9260-8i, Firmware: 12.15.0-0239, BBU: Present, Virtual Drives (Total: 1, Degraded: 0, Offline: 0), Physical Disks (Total: 2, Critical Disks: 0, Failed Disks: 0), Memory Errors (Correctable: 0, Uncorrectable: 1)")]
    [InlineData("drives", "Virtual Drive: 0 (Target Id: 0): RAID 1, Size: 100 GB, Number of Drives: 2, State: Optimal")]
    [InlineData("disks", "Drive: DiskGroup: 0, Span: 0, Arm: 0, Errors (Media: 0, Other: 0), Predictive Failure Count: 0, Size: 100 GB, Firmware state: Online, Spun Up, Port status: Active, S.M.A.R.T Alert: No - Drive: DiskGroup: 0, Span: 0, Arm: 1, Errors (Media: 0, Other: 0), Predictive Failure Count: 0, Size: 100 GB, Firmware state: Online, Spun Up, Port status: Active, S.M.A.R.T Alert: No")]
    public void HealthyControllerIsOk(string action, string summary)
    {
        var (code, output) = Run(Healthy, "path=" + Stub, "action=" + action);
        Assert.Equal("RAID OK: " + summary, StatusLine(output));
        Assert.Equal(0, code);
    }

    // The healthy controller with one more drive or disk: the worst item decides the code.
    [Theory]
    [InlineData("adapter", "drive|RAID 1|100 GB|Partially Degraded|2", 1)]
    [InlineData("adapter", "disk|252|2|DiskGroup: 0, Span: 0, Arm: 2|0|0|3|100 GB|Online, Spun Up|Active|No", 1)]
    [InlineData("adapter", "drive|RAID 1|100 GB|Offline|2", 2)]
    [InlineData("adapter", "disk|252|2|DiskGroup: 0, Span: 0, Arm: 2|0|0|0|100 GB|Failed|Active|No", 2)]
    [InlineData("drives", "drive|RAID 1|100 GB|Degraded|2", 2)]
    [InlineData("disks", "disk|252|2|DiskGroup: 0, Span: 0, Arm: 2|5|0|0|100 GB|Online, Spun Up|Active|No", 1)]
    [InlineData("disks", "disk|252|2|DiskGroup: 0, Span: 0, Arm: 2|0|0|0|100 GB|Rebuild|Active|No", 2)]
    [InlineData("disks", "disk|252|2|DiskGroup: 0, Span: 0, Arm: 2|0|0|0|100 GB|Online, Spun Up|Active|Yes", 2)]
    [InlineData("disks", "disk|252|2|DiskGroup: 0, Span: 0, Arm: 2|0|0|0|100 GB|Online, Spun Up|Failed|No", 2)]
    public void FaultsRaiseTheCode(string action, string fault, int expected)
    {
        // The fault record follows the two healthy disks, so a faulty disk takes slot 2.
        var (code, output) = Run(Healthy + "\n" + fault, "path=" + Stub, "action=" + action);
        // For example, expected 1 requires the line to start with "RAID WARNING: ".
        Assert.StartsWith("RAID " + Codes[expected] + ": ", StatusLine(output));
        Assert.Equal(expected, code);
    }

    [Fact]
    public void DebugPrintsTheReportBeforeTheStatus()
    {
        var (code, output) = Run(Healthy, "debug", "path=" + Stub, "action=drives");
        // The report line must occur at an index from 0 up to the status line's index; a missing
        // report line gives -1 and fails the check.
        Assert.InRange(output.IndexOf("State               : Optimal"), 0, output.IndexOf("RAID OK: "));
        Assert.Equal(0, code);
    }

    [Fact]
    public void TimeoutEndsAHungMegaCli()
    {
        // The script outlives the plugin, so it closes the standard error that it shares with the test.
        var script = Path.Combine(Directory.CreateTempSubdirectory().FullName, "megacli");
        // The script closes its standard error and then sleeps 30 seconds, far past the 1-second
        // timeout passed to the plugin.
        File.WriteAllText(script, "#!/bin/sh\nexec 2>&-\nsleep 30\n");
        File.SetUnixFileMode(script, UnixFileMode.UserRead | UnixFileMode.UserExecute);
        var clock = Stopwatch.StartNew();
        var (code, output) = Run(null, "path=" + script, "timeout=1");
        Assert.Equal("RAID UNKNOWN: UNKNOWN: Plugin terminated. Timeout achieve (1 sec)", StatusLine(output));
        Assert.Equal(3, code);
        // The 20-second bound is below the script's 30-second sleep, so passing shows that the
        // plugin returned without waiting for the script to finish.
        Assert.True(clock.Elapsed < TimeSpan.FromSeconds(20));
    }
}

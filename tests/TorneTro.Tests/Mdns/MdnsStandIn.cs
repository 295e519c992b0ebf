/*
 * Starts the MdnsDevice project as a child dotnet process bound to a given address and returns a
 * disposable handle that kills it. EnsureBuilt finds the project by walking up from the test
 * output folder and rebuilds it under a lock when its dll is missing or older than Program.cs. It
 * returns the dll path, which Start passes to dotnet. Start waits up to 15 seconds for a first
 * stdout line containing "ready", then keeps both output pipes drained while the process runs.
 */
using System.Diagnostics;
using System.Net;

namespace TorneTro.Tests.Mdns;

/// <summary>
/// Runs stubs/MdnsDevice as a child process on a 127.0.0.x address and waits for its "ready" line.
/// Builds the stand-in once when its output is missing or older than its source.
/// </summary>
internal sealed class MdnsStandIn : IDisposable
{
    /// <summary>
    /// Serializes the up-to-date check and the build, so parallel tests do not build the same
    /// project at once.
    /// </summary>
    private static readonly object BuildLock = new();
    private readonly Process process;

    private MdnsStandIn(Process process) => this.process = process;

    public static MdnsStandIn Start(IPAddress address, params string[] args)
    {
        // Both streams are redirected so the ready line can be read and the error text reported if
        // start-up fails.
        var startInfo = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true };
        startInfo.ArgumentList.Add(EnsureBuilt());
        startInfo.ArgumentList.Add("--address");
        startInfo.ArgumentList.Add(address.ToString());
        foreach (var arg in args)
        {
            startInfo.ArgumentList.Add(arg);
        }

        var process = Process.Start(startInfo)!;
        var ready = process.StandardOutput.ReadLineAsync();
        // Start-up fails if no line comes within 15 seconds, if the stream ends first (Result is
        // null), or if the first line lacks "ready"; only that first line is inspected.
        if (!ready.Wait(TimeSpan.FromSeconds(15)) || ready.Result?.Contains("ready") != true)
        {
            // Stderr is read only once the process has exited, since ReadToEnd on a live process
            // would wait for it to end.
            var error = process.HasExited ? process.StandardError.ReadToEnd() : "no ready line";
            process.Kill();
            throw new InvalidOperationException($"MdnsDevice did not start: {ready.Result} {error}");
        }
        // Keep draining its log so the pipe never fills.
        _ = Task.Run(() => process.StandardOutput.ReadToEndAsync());
        _ = Task.Run(() => process.StandardError.ReadToEndAsync());
        return new MdnsStandIn(process);
    }

    public void Dispose()
    {
        // Only a process that is still running is killed, and the wait for it to exit is bounded
        // at 5 seconds.
        if (!process.HasExited)
        {
            process.Kill();
            process.WaitForExit(5000);
        }
        process.Dispose();
    }

    public static string EnsureBuilt()
    {
        var root = AppContext.BaseDirectory;
        // Walks up parent directories until one contains stubs/MdnsDevice. At the filesystem root
        // GetDirectoryName returns null, which throws.
        while (!Directory.Exists(Path.Combine(root, "stubs", "MdnsDevice")))
        {
            root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar))
                   ?? throw new DirectoryNotFoundException("stubs/MdnsDevice not found above the test output");
        }

        var project = Path.Combine(root, "stubs", "MdnsDevice");
        // The test output sits in bin/<Configuration>/<tfm>/; the stand-in is built the same way.
        var configuration = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar)).Parent!.Name;
        // The framework folder is fixed to net10.0, while the configuration comes from the test
        // output path; for example, Debug comes from bin/Debug/<tfm>/.
        var dll = Path.Combine(project, "bin", configuration, "net10.0", "MdnsDevice.dll");
        lock (BuildLock)
        {
            var source = File.GetLastWriteTimeUtc(Path.Combine(project, "Program.cs"));
            // Only Program.cs is compared with the dll, so edits to other files in the project do
            // not trigger a rebuild.
            if (!File.Exists(dll) || File.GetLastWriteTimeUtc(dll) < source)
            {
                using var build = Process.Start(new ProcessStartInfo("dotnet", ["build", project, "-c", configuration, "-nologo", "-v", "q"])
                    { RedirectStandardOutput = true })!;
                // Stdout is read to the end before WaitForExit, so a full pipe cannot stall the
                // build.
                var output = build.StandardOutput.ReadToEnd();
                build.WaitForExit();
                if (build.ExitCode != 0)
                {
                    throw new InvalidOperationException($"Building MdnsDevice failed:\n{output}");
                }
            }
        }
        return dll;
    }
}

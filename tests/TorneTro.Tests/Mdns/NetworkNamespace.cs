using System.Diagnostics;
using System.Runtime.InteropServices;

namespace TorneTro.Tests.Mdns;

/// <summary>
/// Runs set-up code on a thread moved into a fresh network namespace (loopback up, a multicast route
/// on lo). Sockets that code opens and processes it starts stay in that namespace, so multicast
/// never leaves this host. Needs root (CAP_SYS_ADMIN), as tests run here.
/// </summary>
internal static class NetworkNamespace
{
    private const int CloneNewNet = 0x40000000;

    [DllImport("libc", SetLastError = true)]
    private static extern int unshare(int flags);

    public static void Run(Action setup)
    {
        Exception? error = null;
        var thread = new Thread(() =>
        {
            try
            {
                if (unshare(CloneNewNet) != 0)
                {
                    throw new InvalidOperationException($"unshare failed: errno {Marshal.GetLastPInvokeError()}");
                }
                RunIp("link set lo up");
                RunIp("route add 224.0.0.0/4 dev lo");
                setup();
            }
            catch (Exception ex)
            {
                error = ex;
            }
        });
        thread.Start();
        thread.Join();
        if (error != null)
        {
            throw new InvalidOperationException("Set-up in the network namespace failed", error);
        }
    }

    private static void RunIp(string arguments)
    {
        using var ip = Process.Start(new ProcessStartInfo("ip", arguments) { RedirectStandardError = true })!;
        var error = ip.StandardError.ReadToEnd();
        ip.WaitForExit();
        if (ip.ExitCode != 0)
        {
            throw new InvalidOperationException($"ip {arguments}: {error}");
        }
    }
}

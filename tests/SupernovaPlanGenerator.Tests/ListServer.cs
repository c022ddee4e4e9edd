/*
 * Lets tests feed a chosen list text to the loader over local HTTP. The constructor writes the
 * text to a temporary file, starts a python3 server script on a free loopback port and waits until
 * it accepts connections; Dispose stops the process and deletes the file. The URL is set in a
 * process-wide environment variable, so the last server started is the one every loader call
 * reaches.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SupernovaPlanGenerator.Tests
{
    /// <summary>
    /// Runs the supernova list stand-in (stubs/supernova-list) on a free port, serving a list
    /// file that the test writes, and points SUPERNOVA_LIST_URL at it.
    /// </summary>
    public sealed class ListServer : IDisposable
    {
        private readonly Process _Process;
        private readonly string _ListFile = Path.GetTempFileName();

        public ListServer(string json)
        {
            File.WriteAllText(_ListFile, json);
            // Port 0 makes the system pick a free port; the listener is stopped at once so the
            // script can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs from the test output folder through parent folders until one holds stubs; if
            // none does, GetDirectoryName ends at null and Path.Combine throws.
            while (!Directory.Exists(Path.Combine(root, "stubs")))
            {
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            }
            string script = Path.Combine(root, "stubs", "supernova-list", "server.py");
            _Process = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" \"" + _ListFile + "\" " + port) { UseShellExecute = false });
            Environment.SetEnvironmentVariable("SUPERNOVA_LIST_URL", "http://127.0.0.1:" + port + "/astro/SupernovaConverter.php?style=json");

            // Polls up to 100 times at 100 ms, about ten seconds, until a TCP connect succeeds,
            // which shows the script is listening.
            for (int attempt = 0; attempt < 100; attempt++)
            {
                try
                {
                    new TcpClient("127.0.0.1", port).Close();
                    return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new TimeoutException("The list stand-in did not start.");
        }

        public void Dispose()
        {
            _Process.Kill();
            // Waits for the process to end before the file it serves is deleted.
            _Process.WaitForExit();
            File.Delete(_ListFile);
        }
    }
}

using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace Sample.Tests
{
    /// <summary>
    /// Runs the stand-in service from stubs/ on a free loopback port and points PUSH_API_URL at it
    /// before CoreApi first reads the setting.
    /// </summary>
    public class ServiceFixture : IDisposable
    {
        private readonly int port;
        private Process service;

        public ServiceFixture()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Environment.SetEnvironmentVariable("PUSH_API_URL", "http://127.0.0.1:" + port + "/");
        }

        /// <summary>
        /// Starts the service anew, so each test begins from the seed whatever ran before it.
        /// </summary>
        public void Restart()
        {
            Stop();
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PushService.exe");
            service = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" 127.0.0.1 " + port)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            Assert.StartsWith("Listening", service.StandardOutput.ReadLine());
        }

        public void Stop()
        {
            if (service != null && !service.HasExited)
            {
                service.Kill();
                service.WaitForExit();
            }
        }

        public void Dispose()
        {
            Stop();
        }
    }

    [CollectionDefinition("Service")]
    public class ServiceCollection : ICollectionFixture<ServiceFixture>
    {
    }
}

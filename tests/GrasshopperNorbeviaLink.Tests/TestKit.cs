using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Components;
using Newtonsoft.Json.Linq;
using Xunit;
using static GenWrapper.NorbeviaLink;

namespace GrasshopperNorbeviaLink.Tests
{
    // The plug-in's API URL and key are process-wide settings: the classes that use them run one at a time.
    [CollectionDefinition("NorbeviaSettings", DisableParallelization = true)]
    public class NorbeviaSettingsCollection { }

    /// <summary>The API stand-in on a free loopback port, with the plug-in's settings pointed at it.</summary>
    public sealed class ApiServer : IDisposable
    {
        public const string Key = "test-key";
        readonly NorbeviaServer.Server _server;

        public ApiServer()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _server = new NorbeviaServer.Server(port, Key);
            _server.Start();
            NorbeviaSettingOption.INSTANCE.APIURL = $"http://127.0.0.1:{port}";
            NorbeviaSettingOption.INSTANCE.APIKey = Key;
            NorbeviaSettingOption.INSTANCE.SectionServiceURL = $"http://127.0.0.1:{port}";
        }

        public void Dispose() => _server.Stop();

        /// <summary>The stored table KEY, read through the plug-in's own command.</summary>
        public static JObject Table(string key)
        {
            new NorbeviaCommand().Get("/DB/" + key, out var json);
            return (JObject)json[key] ?? new JObject();
        }

        /// <summary>Runs a definition (JSON text) through the host program, as its start command does.</summary>
        public static void RunHost(string definition)
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".json");
            File.WriteAllText(path, definition);
            try { Assert.Equal(0, GrasshopperHost.Program.Run(path, "--timeout", "20000")); }
            finally { File.Delete(path); }
        }

        /// <summary>The values of output OUTPUT of the host's component ID, as text.</summary>
        public static string[] Output(string id, string output) =>
            GrasshopperHost.Program.Placed[id].Params.Output.First(p => p.Name == output || p.NickName == output)
                .VolatileData.AllData(true).Select(g => g.ToString()).ToArray();
    }
}

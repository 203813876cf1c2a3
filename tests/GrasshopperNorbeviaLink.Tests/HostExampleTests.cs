using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using GrasshopperNorbeviaLink.Components;
using Newtonsoft.Json.Linq;
using Xunit;

namespace GrasshopperNorbeviaLink.Tests
{
    [Collection("NorbeviaSettings")]
    public class HostExampleTests
    {
        [Fact]
        public void FrameExampleBuildsTheModelOnTheServer()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var server = new NorbeviaServer.Server(port, "host-key");
            server.Start();
            var option = NorbeviaSettingOption.INSTANCE;
            option.APIURL = $"http://127.0.0.1:{port}";
            option.APIKey = "host-key";
            try
            {
                var example = Path.Combine(AppUtil.GetSolutionPath(), "examples", "frame.json");
                Assert.Equal(0, GrasshopperHost.Program.Run(example));

                JObject Get(string table)
                {
                    var web = new WebClient();
                    web.Headers.Add("MAPI-Key", "host-key");
                    return (JObject)JObject.Parse(web.DownloadString(option.APIURL + "/DB/" + table))[table];
                }
                var nodes = Get("NODE");
                Assert.Equal(new[] { "1", "2", "3" }, nodes.Properties().Select(p => p.Name));
                Assert.Equal(new[] { 6.0, 0, 4 }, new[] { "X", "Y", "Z" }.Select(k => (double)nodes["3"][k]));
                var elems = Get("ELEM");
                Assert.Equal(new[] { 1, 2 }, elems["1"]["NODE"].Values<int>());
                Assert.Equal(new[] { 2, 3 }, elems["2"]["NODE"].Values<int>());
                Assert.Equal("BEAM", (string)elems["2"]["TYPE"]);
            }
            finally { server.Stop(); }
        }
    }
}

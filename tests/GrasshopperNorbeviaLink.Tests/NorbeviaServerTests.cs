using System;
using System.IO;
using GrasshopperNorbeviaLink.Components;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using static GenWrapper.NorbeviaLink;

namespace GrasshopperNorbeviaLink.Tests
{
    [Collection("NorbeviaSettings")]
    public class NorbeviaServerTests : IDisposable
    {
        readonly ApiServer _server = new ApiServer();

        public void Dispose() => _server.Dispose();

        [Fact]
        public void PostedRecordIsReadBackAndDeleteRemovesIt()
        {
            var cmd = new NorbeviaCommand();
            Assert.True(cmd.Post("/DB/NODE", JObject.Parse(@"{""7"": {""X"": 1.5, ""Y"": 0, ""Z"": 3}}")));

            // The request is written in lower case and the reply is read under "node", the key the
            // request used.
            Assert.True(cmd.Get("/DB/node/7", out var read));
            Assert.Equal(3, (double)read["node"]["7"]["Z"]);

            // The ID list ends with a comma, and the delete must still succeed.
            Assert.True(cmd.Delete("/DB/NODE/7,"));
            cmd.Get("/DB/NODE", out read);
            Assert.Empty((JObject)read["NODE"]);
        }

        [Fact]
        public void VerifyRefusesAWrongKey()
        {
            Assert.True((bool)new NorbeviaCommand().CheckConnection()["keyVerified"]);

            // The setting is changed for the whole process, and only a command built after this
            // line is asserted to fail with it.
            NorbeviaSettingOption.INSTANCE.APIKey = "wrong-key";
            var cmd = new NorbeviaCommand();
            Assert.False((bool)cmd.CheckConnection()["keyVerified"]);
            Assert.False(cmd.Get("/DB/NODE", out _));
        }

        [Fact]
        public void ResultTableRequestWritesTheSelectedRowsToExportPath()
        {
            new NorbeviaCommand().Post("/DB/NODE", JObject.Parse(@"{""1"": {""X"": 0, ""Y"": 0, ""Z"": 0}, ""2"": {""X"": 5, ""Y"": 0, ""Z"": 0}}"));
            // The file goes into a folder named by a new GUID, which does not exist yet, so the
            // read below succeeds only if the export creates it.
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "disp.json");
            var request = new MData(Guid.NewGuid(), "Result Table Displacements") { APIKEY = "POST/TABLE" };
            request.JSon = JObject.Parse(@"{""TABLE_NAME"": ""Disp"", ""COMPONENTS"": [""Node"", ""Load"", ""DX""],
                ""NODE_ELEMS"": {""KEYS"": [2]}, ""LOAD_CASE_NAMES"": [""DL(ST)""]}");
            request.JSon["EXPORT_PATH"] = path;

            // The file is read right after this call, so the export must be finished by the time
            // Update returns.
            request.Update(request.ComponentId, 0);

            var table = JObject.Parse(File.ReadAllText(path))["Disp"];
            // The header puts Index before the three requested columns. The only row is index 1,
            // node 2 (the one key asked for), load DL(ST) and DX 0.
            Assert.Equal(@"[""Index"",""Node"",""Load"",""DX""]", table["HEAD"].ToString(Formatting.None));
            Assert.Equal(@"[[1,2,""DL(ST)"",0]]", table["DATA"].ToString(Formatting.None));
        }
    }
}

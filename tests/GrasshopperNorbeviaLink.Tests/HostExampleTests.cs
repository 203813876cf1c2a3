/*
 * Writes examples/frame.json from the solution folder to a temporary file and runs it through the
 * host program, which must exit with 0. It then reads the node and element tables back inside the
 * using block, before disposing the server stops it.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace GrasshopperNorbeviaLink.Tests
{
    [Collection("NorbeviaSettings")]
    public class HostExampleTests
    {
        [Fact]
        public void FrameExampleBuildsTheModelOnTheServer()
        {
            using (new ApiServer())
            {
                ApiServer.RunHost(File.ReadAllText(Path.Combine(AppUtil.GetSolutionPath(), "examples", "frame.json")));

                var nodes = ApiServer.Table("NODE");
                Assert.Equal(new[] { "1", "2", "3" }, nodes.Properties().Select(p => p.Name));
                // Node 3 must sit at X 6, Y 0, Z 4.
                Assert.Equal(new[] { 6.0, 0, 4 }, new[] { "X", "Y", "Z" }.Select(k => (double)nodes["3"][k]));
                var elems = ApiServer.Table("ELEM");
                // Element 1 joins nodes 1 and 2, and element 2 joins nodes 2 and 3.
                Assert.Equal(new[] { 1, 2 }, elems["1"]["NODE"].Values<int>());
                Assert.Equal(new[] { 2, 3 }, elems["2"]["NODE"].Values<int>());
                Assert.Equal("BEAM", (string)elems["2"]["TYPE"]);
            }
        }
    }
}

/*
 * Each test opens an ApiServer, drives the host program with a JSON list of components and actions
 * through Run, and then reads the tables and outputs the server recorded. The tests share the
 * NorbeviaSettingOption singleton, whose URL, key, length tolerance and update flag feed every
 * run. That is why the class sits in the "NorbeviaSettings" xUnit collection, so it never runs in
 * parallel with other tests in that collection. It is also why tests put back any setting they
 * change.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Components;
using Newtonsoft.Json.Linq;
using Xunit;

namespace GrasshopperNorbeviaLink.Tests
{
    /// <summary>Settings, nodes and elements, project and structure, run by the host against
    /// the API stand-in.</summary>
    [Collection("NorbeviaSettings")]
    public class ModelJobsTests
    {
        /// <summary>
        /// Builds the host script and turns every single quote into a double quote, so component
        /// text is written with single quotes. Actions are framed by a solve on each side: "click
        /// mb" becomes ["solve", "click mb", "solve"].
        /// </summary>
        static void Run(string components, params string[] actions) => ApiServer.RunHost(("{'components': [" + components +
            "], 'actions': [" + string.Join(", ", actions.Prepend("solve").Append("solve").Select(a => "'" + a + "'")) + "]}").Replace('\'', '"'));

        /// <summary>
        /// Searches child controls recursively; Single throws unless exactly one control has that
        /// name.
        /// </summary>
        static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        [Fact]
        public void SettingsDialogSetting_AndUpdateComponents()
        {
            // The singleton outlives this test, so the values changed below are reset in the
            // finally block.
            var option = NorbeviaSettingOption.INSTANCE;
            using (new ApiServer())
                try
                {
                    // The dialog shown without blocking: Load fills it from the settings, OK stores and writes them.
                    using (var form = new APISettingForm())
                    {
                        form.Show();
                        Assert.Equal(option.APIURL, Find<TextBox>(form, "textBoxURL").Text);
                        Find<TextBox>(form, "textBoxLenTol").Text = "0.25";
                        Find<Button>(form, "buttonOK").PerformClick();
                    }
                    // Reads the file back from the option folder, which shows the OK click wrote
                    // the value to disk and did not only keep it in memory.
                    var saved = JObject.Parse(File.ReadAllText(Path.Combine(AppUtil.GetOptionPath(), "NorbeviaSettingOption.json")));
                    Assert.Equal(0.25, (double)saved["LengthTol"]);
                    Assert.Equal(option.APIURL, (string)saved["APIURL"]);

                    // RealTimeUpdate false with UpdateNow true: nodes reach the server only
                    // through the one-off update.
                    Run(@"{'id': 'set', 'type': 'Norbevia Setting'},
                        {'id': 'n1', 'type': 'Node', 'inputs': {'Coordinate': [[0, 0, 0], [3, 0, 0]]}},
                        {'id': 'up', 'type': 'Norbevia Update', 'inputs': {'RealTimeUpdate': false, 'UpdateNow': true}}");

                    // Single asserts the Setting component produced exactly one Status string.
                    var status = JObject.Parse(ApiServer.Output("set", "Status").Single());
                    Assert.True((bool)status["keyVerified"]);
                    Assert.Equal("connected", (string)status["status"]);
                    // The Update component's RealTimeUpdate input was written into the shared
                    // option.
                    Assert.False(option.RealTimeUpdate);
                    // Update Now sent the document's node component.
                    Assert.Equal(new[] { "1", "2" }, ApiServer.Table("NODE").Properties().Select(p => p.Name));
                }
                finally
                {
                    // LengthTol returns to 1.0 because the node-sharing test relies on a tolerance
                    // of 1.
                    option.LengthTol = 1.0;
                    option.RealTimeUpdate = true;
                }
        }

        [Fact]
        public void NodesAndElementsShareNodesAndDropFreeOnes()
        {
            using (new ApiServer())
            {
                // Numbering traced from the inputs: n1 gives nodes 1 and 2. Beam b1 reuses 1 and
                // 2, then adds 3 at (6,0,4). Beam b2 adds 4 at (6,3,4). The plate adds 5 to 7. The
                // box adds 8 to 15. Elements are beams 1 to 3, plate 4 and solid 5, and beam 3 is
                // then deleted from the menu.
                Run(@"{'id': 'n1', 'type': 'Node', 'inputs': {'Coordinate': [[0, 0, 0], [6, 0, 0]]}},
                    {'id': 'b1', 'type': 'Beam', 'inputs': {'LINE': [{'line': [[0, 0, 0], [6.2, 0, 0]]}, {'line': [[6, 0, 0], [6, 0, 4]]}]}},
                    {'id': 'b2', 'type': 'Beam', 'inputs': {'LINE': {'line': [[6, 0, 4], [6, 3, 4]]}}},
                    {'id': 'p1', 'type': 'Plate', 'inputs': {'SURFACE': {'polyline': [[6, 0, 4], [6, 6, 4], [0, 6, 4], [0, 0, 4], [6, 0, 4]]}}},
                    {'id': 's1', 'type': 'Solid', 'inputs': {'BOX': {'box': {'min': [10, 0, 0], 'max': [12, 2, 2]}}}},
                    {'id': 'la', 'type': 'Node Local Axis', 'inputs': {'KEY': 2, 'V1': [1, 1, 0], 'V2': [0, 0, 1]}},
                    {'id': 'ids', 'type': 'Node Ids', 'inputs': {'Element': {'line': [[0, 0, 0], [6, 0, 0.5]]}, 'Point': [[0, 0, 0], [6, 0, 0]], 'NodeID': [[1], [2]]}},
                    {'id': 'mb', 'type': 'Norbevia Model Builder', 'wires': {'DATA1': ['n1:Node', 'b1:Beam', 'b2:Beam', 'p1:Plate', 's1:Solid', 'la:NodeLocalAxis']}}",
                    "click mb", "menu b2 Delete from Civil NX");

                var elems = ApiServer.Table("ELEM");
                // The beam end 0.2 from node 2 (tolerance 1) shares it; the plate shares node 3 with the beam.
                Assert.Equal(new[] { 1, 2 }, elems["1"]["NODE"].Values<int>());
                // The plate's closing point repeats its first, so the five-point polyline gives
                // four nodes.
                Assert.Equal(new[] { 3, 5, 6, 7 }, elems["4"]["NODE"].Values<int>());
                Assert.Equal("SOLID", (string)elems["5"]["TYPE"]);
                // A box given by min and max corners becomes a solid on its eight corner nodes, 8
                // to 15.
                Assert.Equal(8, elems["5"]["NODE"].Count());
                // The deleted beam 3 took its own end node 4 with it; the nodes still in use stay.
                Assert.Equal(new[] { "1", "2", "4", "5" }, elems.Properties().Select(p => p.Name));
                // Fourteen names: 1 to 15 without the removed node 4.
                Assert.Equal(Enumerable.Range(1, 15).Where(i => i != 4).Select(i => i.ToString()), ApiServer.Table("NODE").Properties().Select(p => p.Name));
                // V1 is stored as given, (1,1,0), under the axis KEY 2.
                Assert.Equal(new[] { 1.0, 1, 0 }, new[] { "V1X", "V1Y", "V1Z" }.Select(k => (double)ApiServer.Table("SKEW")["2"][k]));
                Assert.Equal(new[] { "[1,2]" }, ApiServer.Output("ids", "NodeIds"));

                // The link's node lookup sees the server's nodes and keeps the node it adds at the free id 4.
                var owner = System.Guid.NewGuid();
                // (6,0,0.5) lies 0.5 from node 2, within tolerance 1, so node 2 is returned.
                Assert.Equal(2, GenWrapper.NorbeviaLink.GetNodeIndex(owner, new Rhino.Geometry.Point3d(6, 0, 0.5)));
                // (20,0,0) matches no node, so it takes the lowest free id, 4.
                Assert.Equal(4, GenWrapper.NorbeviaLink.GetNodeIndex(owner, new Rhino.Geometry.Point3d(20, 0, 0)));
                GenWrapper.NorbeviaLink.Get("/DB/NODE", out var nodes);
                GenWrapper.NorbeviaLink.UpdateEnd();
                // Names are sorted numerically because the new node 4 may not come back in order.
                Assert.Equal(Enumerable.Range(1, 15).Select(i => i.ToString()), nodes.Properties().Select(p => p.Name).OrderBy(int.Parse));
                Assert.Equal(20.0, (double)nodes["4"]["X"]);
            }
        }

        [Fact]
        public void GroupsStoriesAndSpansReachTheServer()
        {
            using (new ApiServer())
            {
                // Nested single-item lists such as N_LIST and STORY_LEVEL are flattened; the
                // assertions read them as 1,2,3 and 3.0.
                Run(@"{'id': 'sg', 'type': 'Structure Group', 'inputs': {'NAME': 'Deck', 'N_LIST': [[1], [2], [3]], 'E_LIST': [1, 2]}},
                    {'id': 'bg', 'type': 'Boundary Group', 'inputs': {'NAME': 'Supports'}},
                    {'id': 'lg', 'type': 'Load Group', 'inputs': {'NAME': 'Dead', 'KEY': 5}},
                    {'id': 'tg', 'type': 'Tendon Group', 'inputs': {'NAME': ['T1', 'T2']}},
                    {'id': 'st', 'type': 'Story Data', 'inputs': {'STORY_NAME': ['1F', '2F'], 'STORY_LEVEL': [[0], [3]], 'bFLOOR_DIAPHRAGM': [false, true],
                        'WIND_FLOOR_WIDTH_X': 10, 'WIND_FLOOR_WIDTH_Y': 8, 'WIND_CENTER_X': 5, 'WIND_CENTER_Y': 4, 'WIND_ECCENT_X': 0.5, 'WIND_ECCENT_Y': 0.4,
                        'SEIS_ACC_ECCENT_X': 0.5, 'SEIS_ACC_ECCENT_Y': 0.4, 'SEIS_INHERENT_ECCENT_X': 0, 'SEIS_INHERENT_ECCENT_Y': 0,
                        'SEIS_TORSIONAL_AMP_FACTOR_X': 1, 'SEIS_TORSIONAL_AMP_FACTOR_Y': 1}},
                    {'id': 'i1', 'type': 'Span Information Item', 'inputs': {'ELEM_KEY': 1}},
                    {'id': 'i2', 'type': 'Span Information Item', 'inputs': {'ELEM_KEY': 2}},
                    {'id': 'sp', 'type': 'Span Information', 'inputs': {'NAME': 'S1'}, 'wires': {'SPAN_BASE_ITEMS': ['i1:SpanInformationItem', 'i2:SpanInformationItem']}},
                    {'id': 'mb', 'type': 'Norbevia Model Builder', 'wires': {'DATA1': ['sg:StructureGroup', 'bg:BoundaryGroup', 'lg:LoadGroup', 'tg:TendonGroup', 'st:Story Data', 'sp:SpanInformation']}}",
                    "click mb");

                var grup = ApiServer.Table("GRUP")["1"];
                Assert.Equal(new[] { 1, 2, 3 }, grup["N_LIST"].Values<int>());
                Assert.Equal(new[] { 1, 2 }, grup["E_LIST"].Values<int>());
                Assert.Equal("Supports", (string)ApiServer.Table("BNGR")["1"]["NAME"]);
                // The Load Group's KEY 5 is the row id, so the row is "5" and not "1".
                Assert.Equal("Dead", (string)ApiServer.Table("LDGR")["5"]["NAME"]);
                // A list of two names makes two tendon group rows in input order.
                Assert.Equal(new[] { "T1", "T2" }, ApiServer.Table("TDGR").Properties().Select(p => (string)p.Value["NAME"]));
                var stor = ApiServer.Table("STOR");
                Assert.Equal(3.0, (double)stor["2"]["STORY_LEVEL"]);
                Assert.True((bool)stor["2"]["bFLOOR_DIAPHRAGM"]);
                // METHOD was not given, so the stored story has no such property and the indexer
                // yields null.
                Assert.Null(stor["1"]["METHOD"]);
                // Span items keep the order of the wires into SPAN_BASE_ITEMS.
                Assert.Equal(new[] { 1, 2 }, ApiServer.Table("SPAN")["1"]["SPAN_BASE_ITEMS"].Select(i => (int)i["ELEM_KEY"]));
            }
        }

        [Fact]
        public void AutoGenerateStoryData_OnAModelWithoutStories_StoresTheExampleStoriesById()
        {
            using (new ApiServer())
            {
                // The same component text is run twice, once with the right key and once with a
                // wrong one.
                const string ag = "{'id': 'ag', 'type': 'Auto Generate Story Data', 'inputs': {'INC_SEIS_ECC': true, 'SEIS_ECC_VALUE': 5, 'INC_WIND_ECC': false, 'WIND_ECC_VALUE': 0}}";
                Run(ag, "click ag");

                // The example stories were put wrapped in a second "Assign" and stored under the id "Assign".
                Assert.Equal(new[] { "1", "2" }, ApiServer.Table("STOR").Properties().Select(p => p.Name));
                // The component outputs two Norbevia Object values.
                Assert.Equal(2, ApiServer.Output("ag", "Norbevia Object").Length);

                // With a wrong key the server answers 401: the component shows the error.
                NorbeviaSettingOption.INSTANCE.APIKey = "wrong";
                Run(ag, "click ag");
                // The key is restored before asserting, so a failing assert leaves the shared
                // option intact for later tests.
                NorbeviaSettingOption.INSTANCE.APIKey = ApiServer.Key;
                // Placed holds the component from the second run, whose error message is checked.
                Assert.Equal(new[] { "Can't get story data" }, GrasshopperHost.Program.Placed["ag"].RuntimeMessages(GH_RuntimeMessageLevel.Error));
            }
        }
    }
}

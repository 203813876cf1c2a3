/*
 * Builds material, section, thickness, time-dependent, property and boundary definitions in the
 * host and posts them with the Model Builder, then checks the stored records. It also checks the
 * section outline and centre the Section component outputs. Run appends the builder mb, quotes
 * each "id:output" name into its DATA1 list, and runs solve, click and solve. Record keys come
 * from each component's KEY input, not from the order of DATA1, so s2 being listed first does not
 * change which section is SECT 1.
 */
using System.Linq;
using Grasshopper.Kernel.Types;
using Newtonsoft.Json.Linq;
using Xunit;

namespace GrasshopperNorbeviaLink.Tests
{
    /// <summary>Properties (with the section outline) and boundary: definitions run by the host and sent
    /// by the Model Builder to the API stand-in.</summary>
    [Collection("NorbeviaSettings")]
    public class PropertyBoundaryJobsTests
    {
        /// <summary>
        /// string.Join puts "', '" between names, and the outer quotes close the list, so three
        /// names give ['a', 'b', 'c']. The whole text then gets double quotes.
        /// </summary>
        static void Run(string components, params string[] sent) => ApiServer.RunHost(("{'components': [" + components +
            ", {'id': 'mb', 'type': 'Norbevia Model Builder', 'wires': {'DATA1': ['" + string.Join("', '", sent) +
            "']}}], 'actions': ['solve', 'click mb', 'solve']}").Replace('\'', '"'));

        [Fact]
        public void PropertiesAndSectionOutline()
        {
            using (new ApiServer())
            {
                // s1 combines a user T shape, a composite of the steel and user materials, an
                // offset and an option. CALC_COORD True makes it output the outline. s2 uses the
                // STRK shape on the steel material.
                Run(@"{'id': 'ms', 'type': 'Steel Material', 'inputs': {'KEY': 1, 'NAME': 'S355'}},
                    {'id': 'mu', 'type': 'User Material', 'inputs': {'KEY': 2, 'NAME': 'U1', 'ELAST': 2.1e8, 'DEN': 78.5}, 'dropdowns': {'P_TYPE': '2'}},
                    {'id': 'cm', 'type': 'Composite Material', 'wires': {'MATL1': 'ms:SteelMaterial', 'MATL2': 'mu:User Material'}},
                    {'id': 'su', 'type': 'Shape User', 'inputs': {'T_H': 0.4, 'T_B': 0.2, 'T_tw': 0.02, 'T_tf': 0.04}, 'dropdowns': {'SHAPE': 'T'}},
                    {'id': 'co', 'type': 'Change Offset', 'inputs': {'OFFSET_PT': 'LT'}},
                    {'id': 'ao', 'type': 'Additional Option'},
                    {'id': 's1', 'type': 'Section', 'inputs': {'KEY': 1, 'SECT_NAME': 'T400', 'SECTION_PLANE': {'plane': {'origin': [2, 3, 0], 'normal': [0, 0, 1]}}},
                     'wires': {'SHAPE': 'su:ShapeUser', 'MATL': 'cm:CompositeMaterial', 'OFFSET': 'co:Change Offset', 'OPTION': 'ao:Additional Option'},
                     'dropdowns': {'CALC_COORD': 'True'}},
                    {'id': 'th', 'type': 'Thickness', 'inputs': {'KEY': 1, 'NAME': 'T200', 'T_IN': 0.2, 'T_OUT': 0.25}, 'dropdowns': {'bINOUT': 'True'}},
                    {'id': 'cs', 'type': 'Creep/Shrinkage', 'inputs': {'KEY': 1, 'NAME': 'CS1', 'STR_CEB': 30000, 'HU_CEB': 70, 'AGE_CEB': 3, 'MSIZE_CEB': 0.5},
                     'dropdowns': {'CODE': 'CEB_FIP_2010'}},
                    {'id': 'st', 'type': 'Comp.Strength', 'inputs': {'KEY': 1, 'NAME': 'CP1', 'STRENGTH': 30000, 'A': 4.5, 'B': 0.95}, 'dropdowns': {'CODENAME': 'ACI'}},
                    {'id': 'tl', 'type': 'Time Dependent Material Link', 'inputs': {'KEY': 2, 'TDMT_NAME': 'CS1', 'TDME_NAME': 'CP1'}},
                    {'id': 'ep', 'type': 'Change Property', 'inputs': {'KEY': 1, 'H_VS': 0.5}},
                    {'id': 'sk', 'type': 'Shape User', 'inputs': {'STRK_H': 0.5, 'STRK_B': 0.3}, 'dropdowns': {'SHAPE': 'STRK'}},
                    {'id': 's2', 'type': 'Section', 'inputs': {'KEY': 2, 'SECT_NAME': 'SR', 'SECTION_PLANE': {'plane': {'origin': [0, 0, 0], 'normal': [0, 0, 1]}}},
                     'wires': {'SHAPE': 'sk:ShapeUser', 'MATL': 'ms:SteelMaterial', 'OFFSET': 'co:Change Offset', 'OPTION': 'ao:Additional Option'}}",
                    "s2:Section", "ms:SteelMaterial", "mu:User Material", "s1:Section", "th:Thickness", "cs:Creep/Shrinkage", "st:Comp.Strength",
                    "tl:Time Dependent Material Link", "ep:Change Property");

                var matl = ApiServer.Table("MATL");
                Assert.Equal("STEEL", (string)matl["1"]["TYPE"]);
                // The user material's elasticity sits in the first PARAM entry.
                Assert.Equal(2.1e8, (double)matl["2"]["PARAM"][0]["ELAST"]);
                var sect = (JObject)ApiServer.Table("SECT")["1"]["SECT_BEFORE"];
                // vSIZE keeps the T inputs in the order H, B, tw, tf.
                Assert.Equal(new[] { 0.4, 0.2, 0.02, 0.04 }, sect["SECT_I"]["vSIZE"].Values<double>());
                Assert.Equal("LT", (string)sect["OFFSET_PT"]);
                Assert.Equal(7.6322, (double)sect["MATL_ELAST"]);
                // The STRK shape sends only its two sizes, H then B.
                Assert.Equal(new[] { 0.5, 0.3 }, ApiServer.Table("SECT")["2"]["SECT_BEFORE"]["SECT_I"]["vSIZE"].Values<double>());
                Assert.Equal(0.25, (double)ApiServer.Table("THIK")["1"]["T_OUT"]);
                // HU comes from the HU_CEB input of the CEB-FIP code.
                Assert.Equal(70, (double)ApiServer.Table("TDMT")["1"]["HU"]);
                Assert.Equal(0.95, (double)ApiServer.Table("TDME")["1"]["B"]);
                // The link record is keyed by KEY 2 and names the creep and strength records by
                // name.
                Assert.Equal("CP1", (string)ApiServer.Table("TMAT")["2"]["TDME_NAME"]);
                Assert.Equal(0.5, (double)ApiServer.Table("EDMP")["1"]["H_VS"]);

                // The outline of the T section, centred on its bounding box, placed on the section plane at (2, 3, 0).
                var outputs = GrasshopperHost.Program.Placed["s1"].Params.Output;
                // Output 1 holds the outline curve and output 3 the centre point.
                var curve = (GH_Curve)outputs[1].VolatileData.AllData(true).Single();
                Assert.True(curve.Value.TryGetPolyline(out var outline));
                // A T has eight corners, and the closed polyline repeats the first, giving nine
                // points.
                Assert.Equal(9, outline.Count);
                // The outline starts at the bottom-left of the web: x = 2 - 0.02/2 = 1.99 and y =
                // 3 - 0.4/2 = 2.8. Values are rounded to hide floating error.
                Assert.Equal(new[] { 1.99, 2.8, 0 }, new[] { outline[0].X, outline[0].Y, outline[0].Z }.Select(v => System.Math.Round(v, 9)));
                // The 0.2 by 0.4 bounding box is centred on the plane origin (2, 3): x from 1.9 to
                // 2.1 and y from 2.8 to 3.2.
                Assert.Equal(new[] { 1.9, 2.1, 2.8, 3.2 }, new[] { outline.Min(p => p.X), outline.Max(p => p.X), outline.Min(p => p.Y), outline.Max(p => p.Y) }
                    .Select(v => System.Math.Round(v, 9)));
                var centre = ((GH_Point)outputs[3].VolatileData.AllData(true).Single()).Value;
                // Area-weighted centroid from the bottom. The flange 0.2×0.04 = 0.008 sits at 0.38
                // and the web 0.02×0.36 = 0.0072 at 0.18, over a total area of 0.0152. That is
                // about 0.2853 above the bottom at 2.8, so about 3.0853.
                Assert.Equal(3 + (0.008 * 0.38 + 0.0072 * 0.18) / 0.0152 - 0.2, centre.Y, 9);
                // The T is symmetric about its web, so the centre stays on x = 2.
                Assert.Equal(2, centre.X, 9);
            }
        }

        [Fact]
        public void BoundaryConditionsReachTheServer()
        {
            using (new ApiServer())
            {
                // Both spring components target node 3. The supports are sent for nodes 1 and 2
                // with DX and RZ off.
                Run(@"{'id': 'sp', 'type': 'Supports', 'inputs': {'KEY': [1, 2]}, 'dropdowns': {'DX': 'False', 'RZ': 'False'}},
                    {'id': 'ls', 'type': 'Linear Point Spring', 'inputs': {'KEY': 3, 'SDR0': 100, 'SDR2': 300}, 'dropdowns': {'F_S5': 'True'}},
                    {'id': 'fd', 'type': 'Force-Deformation Function', 'inputs': {'KEY': 1, 'NAME': 'F1', 'XN': [-1, 0, 1, 2], 'YN': [-10, 0, 10, 15]}},
                    {'id': 'ml', 'type': 'Multi Linear Point Spring', 'inputs': {'KEY': 3, 'FUNCTION': 1}},
                    {'id': 'cs', 'type': 'Comp Only Point Spring', 'inputs': {'KEY': 4, 'STIFF': 500}},
                    {'id': 'ge', 'type': 'General Elastic Link', 'inputs': {'KEY': 1, 'NODE1': 1, 'NODE2': 4, 'SDR0': 1000}},
                    {'id': 'te', 'type': 'Tension Only Elastic Link', 'inputs': {'KEY': 2, 'NODE1': 2, 'NODE2': 4, 'SDR0_TENS': 60}},
                    {'id': 'rl', 'type': 'Rigid Link', 'inputs': {'KEY': 4, 'S_NODE': [5, 3]}, 'dropdowns': {'RX': 'False'}},
                    {'id': 'fr', 'type': 'Beam End Release', 'inputs': {'KEY': 1}, 'dropdowns': {'RLSI5': 'True', 'RLSJ4': 'True'}},
                    {'id': 'of', 'type': 'Beam End Offsets', 'inputs': {'KEY': 1, 'RGDXi': 0.1}, 'dropdowns': {'TYPE': 'GLOBAL'}},
                    {'id': 'dd', 'type': 'Diaphragm Disconnect', 'inputs': {'KEY': 3}},
                    {'id': 'gt', 'type': 'Define General Spring Type', 'inputs': {'NAME': 'GS1', 'SPRING': [1, 2, 3, 4, 5, 6]}},
                    {'id': 'ga', 'type': 'Assign General Spring Supports', 'inputs': {'KEY': 2, 'TYPE_NAME': 'GS1'}}",
                    "sp:Supports", "ls:Linear Point Spring", "fd:Force-Deformation Function", "ml:Multi Linear Point Spring",
                    "cs:Comp Only Point Spring", "ge:General Elastic Link", "te:Tension Only Elastic Link", "rl:Rigid Link",
                    "fr:Beam End Release", "of:Beam End Offsets", "dd:Diaphragm Disconnect", "gt:Define General Spring Type",
                    "ga:Assign General Spring Supports");

                // Each flag keeps its dropdown's position. DX off makes the first digit 0 and RZ
                // off the sixth, the rest stay 1.
                Assert.Equal("0111101", (string)ApiServer.Table("CONS")["2"]["ITEMS"][0]["CONSTRAINT"]);
                var nspr = ApiServer.Table("NSPR");
                // The linear and multi-linear springs on node 3 share one record, in sending
                // order.
                Assert.Equal(new[] { "LINEAR", "MULTI" }, nspr["3"]["ITEMS"].Select(i => (string)i["TYPE"]));
                // The F_S5 dropdown sets index 5 of the F_S array.
                Assert.True((bool)nspr["3"]["ITEMS"][0]["F_S"][5]);
                Assert.Equal(500, (double)nspr["4"]["ITEMS"][0]["STIFF"]);
                // Skipping the first three points leaves the fourth, with Y = 15.
                Assert.Equal(new[] { 15.0 }, ApiServer.Table("MLFC")["1"]["ITEMS"].Skip(3).Select(i => (double)i["Y"]));
                var elnk = ApiServer.Table("ELNK");
                // Links are keyed 1 and 2 by their KEY inputs and listed in that order.
                Assert.Equal(new[] { "GEN", "TENS" }, elnk.Properties().Select(p => (string)p.Value["LINK"]));
                Assert.Equal(new[] { 2, 4 }, elnk["2"]["NODE"].Values<int>());
                // RX off sets the fourth digit to 0, as in the support flags.
                Assert.Equal(111011, (int)ApiServer.Table("RIGD")["4"]["ITEMS"][0]["DOF"]);
                var frls = ApiServer.Table("FRLS")["1"]["ITEMS"][0];
                // RLSI5 puts the 1 at index 5 of FLAG_I and RLSJ4 at index 4 of FLAG_J.
                Assert.Equal(new[] { "0000010", "0000100" }, new[] { (string)frls["FLAG_I"], (string)frls["FLAG_J"] });
                Assert.Equal(0.1, (double)ApiServer.Table("OFFS")["1"]["ITEMS"][0]["RGDXi"]);
                Assert.NotNull(ApiServer.Table("DRLS")["3"]);
                // The six SPRING values arrive as six entries.
                Assert.Equal(6, ApiServer.Table("GSTP")["1"]["SPRING"].Count());
                Assert.Equal("GS1", (string)ApiServer.Table("GSPR")["2"]["ITEMS"][0]["TYPE_NAME"]);
            }
        }

        [Fact]
        public void SerialIdsStayWhenTheInputIsUnchanged()
        {
            using (new ApiServer())
            {
                // Real-time update recalculates the node after its solve, which solves the support and the load again, input unchanged.
                ApiServer.RunHost(@"{'components': [{'id': 'n1', 'type': 'Node', 'inputs': {'Coordinate': [[0, 0, 0]]}},
                    {'id': 'sp', 'type': 'Supports', 'wires': {'KEY': 'n1:Node'}},
                    {'id': 'nl', 'type': 'Nodal Loads', 'inputs': {'LCNAME': 'DL'}, 'wires': {'KEY': 'n1:Node'}}],
                  'actions': ['solve', 'click sp', 'click nl']}".Replace('\'', '"'));
                // The item id stays 1 after the repeated solves; a second id would show that an
                // unchanged input was counted as a new item.
                Assert.Equal(1, (int)ApiServer.Table("CONS")["1"]["ITEMS"][0]["ID"]);
                Assert.Equal(1, (int)ApiServer.Table("CNLD")["1"]["ITEMS"][0]["ID"]);
            }
        }
    }
}

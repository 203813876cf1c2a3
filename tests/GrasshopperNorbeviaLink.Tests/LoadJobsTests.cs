/*
 * Sends load definitions through the host and checks the records the server stores. Each test
 * opens an ApiServer, places components from a JSON text, presses the listed ones, then reads
 * tables such as STLD or BMLD back by key. Run writes the definitions with single quotes, turned
 * into double quotes before use, and wraps the clicks between two solves. Records posted straight
 * to the server before a run, such as the combination C1, are what the components later look up by
 * name.
 */
using System.Linq;
using GrasshopperNorbeviaLink.Components;
using Newtonsoft.Json.Linq;
using Xunit;
using static GenWrapper.NorbeviaLink;

namespace GrasshopperNorbeviaLink.Tests
{
    /// <summary>Static loads, temperature, prestress, settlement and initial forces:
    /// definitions run by the host, each component sent by its own button to the API stand-in.</summary>
    [Collection("NorbeviaSettings")]
    public class LoadJobsTests
    {
        /// <summary>
        /// Every ' becomes ", so no name or text in a definition may contain an apostrophe. For
        /// example, send = "bl", "nbf" gives the actions ["solve", "click bl", "click nbf",
        /// "solve"].
        /// </summary>
        static void Run(string components, params string[] send) => ApiServer.RunHost(("{'components': [" + components +
            "], 'actions': ['solve', " + string.Join(", ", send.Select(id => "'click " + id + "'")) + ", 'solve']}").Replace('\'', '"'));

        [Fact]
        public void StaticLoadsReachTheServer()
        {
            using (new ApiServer())
            {
                // C1 must exist on the server before the second run, where Using Load Combinations
                // looks it up by name.
                new NorbeviaCommand().Post("/DB/LCOM-GEN", JObject.Parse("{'1': {'NAME': 'C1', 'vCOMB': [{'LCNAME': 'DL', 'FACTOR': 1.2}]}}"));
                // The first run sends DL and LL; the second run's components then add to the same
                // server tables.
                Run("{'id': 'lc', 'type': 'Static Load Cases', 'inputs': {'NAME': ['DL', 'LL']}}", "lc");
                // Using Load Combinations runs at its solve and adds the load case U_C1 made from the combination C1.
                Run(@"{'id': 'ecc', 'type': 'Beam Load Eccentricity', 'inputs': {'I_END': 0.2}, 'dropdowns': {'ECCEN_DIR': 'GZ'}},
                    {'id': 'bl', 'type': 'Beam Loads', 'inputs': {'KEY': 1, 'LCNAME': 'LL', 'D2': 0.9, 'P1': -5, 'P2': -6},
                     'wires': {'ECC': 'ecc:BeamLoadEccentricity'}},
                    {'id': 'nbf', 'type': 'Nodal Body Force', 'inputs': {'LCNAME': 'DL', 'KEY_NODE_ITEMS': [1, 2], 'X': 0.1}},
                    {'id': 'ltm', 'type': 'Loads to Masses', 'inputs': {'GRAV': 9.806, 'LCNAME_FACTOR': ['DL, 1.0\r\nLL, 0.5']}},
                    {'id': 'cu', 'type': 'Combinations of Using Load Combinations', 'inputs': {'NAME': 'C1'}},
                    {'id': 'us', 'type': 'Using Load Combinations', 'inputs': {'PREFIX': 'U_'},
                     'wires': {'LCOM_LIST': 'cu:CombinationsofUsingLoadCombinations'}}", "bl", "nbf", "ltm");

                var stld = ApiServer.Table("STLD");
                // Ordering by name keeps the check independent of the keys the three cases got.
                Assert.Equal(new[] { "DL", "LL", "U_C1" }, stld.Properties().Select(p => (string)p.Value["NAME"]).OrderBy(n => n));
                var item = ApiServer.Table("BMLD")["1"]["ITEMS"][0];
                // P always holds four values; only P1 and P2 were given, and the other two come
                // back as 0.
                Assert.Equal(new[] { -5.0, -6, 0, 0 }, item["P"].Values<double>());
                Assert.Equal("GZ", (string)item["ECCEN_DIR"]);
                // The eccentricity reaches the beam load item through the wired ECC component.
                Assert.Equal(0.2, (double)item["I_END"]);
                Assert.Equal(new[] { 1, 2 }, ApiServer.Table("NBOF")["1"]["KEY_NODE_ITEMS"].Values<int>());
                // The single LCNAME_FACTOR text containing a CRLF yields two entries, one per
                // line, with factors 1.0 and 0.5.
                Assert.Equal(new[] { 1.0, 0.5 }, ApiServer.Table("LTOM")["1"]["vLC"].Select(v => (double)v["FACTOR"]));
            }
        }

        // Seismic parameters look up the row of the EPA given (a Number, once read as text, so always the 0.22 row).
        // Items of a stored pressure load type carry serial IDs on from the element's earlier load (once 0 past
        // the first) and no display-only Edge Face; the solid version's Uniform choice stays off the record.
        [Fact]
        public void SeismicParametersAndPressureLoadTypesSendTheirOwnValues()
        {
            using (new ApiServer())
            {
                // As elsewhere, ForGen is reset and written back in finally before any assert
                // runs.
                try
                {
                    ApiServer.RunHost(@"{'settings': {'ForGen': true}, 'components': [
                        {'id': 'posl', 'type': 'Parameters of Seismic Loads', 'inputs': {'NAME': 'S', 'EPA': 0.14, 'IF': 1, 'RMF': 1},
                         'dropdowns': {'METHOD': 'RES_DISP', 'SZ': '1'}},
                        {'id': 'i1', 'type': 'Pressure Load Item', 'inputs': {'LOADCASENAME': 'DL', 'LOAD_P1': 5}, 'dropdowns': {'LOADTYPE': 'Uniform'}},
                        {'id': 'i2', 'type': 'Pressure Load Item', 'inputs': {'LOADCASENAME': 'LL', 'LOAD_P1': 6}, 'dropdowns': {'LOADTYPE': 'Uniform'}},
                        {'id': 'i3', 'type': 'Pressure Load Item', 'inputs': {'LOADCASENAME': 'WL', 'LOAD_P1': 7}, 'dropdowns': {'LOADTYPE': 'Uniform'}},
                        {'id': 'pt', 'type': 'Define Pressure Load Type', 'inputs': {'KEY': 1, 'NAME': 'PT', 'DESC': 'three'},
                         'dropdowns': {'ELEM_TYPE': 'Plate/Plane Stress(Face)'}, 'wires': {'LOADITEMS': ['i1:PressureLoadItem', 'i2:PressureLoadItem', 'i3:PressureLoadItem']}},
                        {'id': 'pd', 'type': 'Plate Plane Pressure Loads', 'inputs': {'KEY': 1, 'LCNAME': 'DL', 'FORCE0': 2}, 'dropdowns': {'LOADTYPE': '1'}},
                        {'id': 'pl', 'type': 'Plate Plane Pressure Loads', 'inputs': {'KEY': 1, 'LOADTYPENAME': 'PT'}, 'dropdowns': {'LOADTYPE': '2'}},
                        {'id': 'sd', 'type': 'Solid Pressure Loads', 'inputs': {'KEY': 2, 'LCNAME': 'DL', 'FORCE0_UNI': 3}, 'dropdowns': {'LOADTYPE': '1'}},
                        {'id': 'sl', 'type': 'Solid Pressure Loads', 'inputs': {'KEY': 2, 'LOADTYPENAME': 'PT'}, 'dropdowns': {'LOADTYPE': '2'}},
                        {'id': 'mb', 'type': 'Norbevia Model Builder', 'wires': {'DATA1': ['posl:ParametersofSeismicLoads', 'pt:DefinePressureLoadType',
                         'pd:PlatePlanePressureLoads', 'pl:PlatePlanePressureLoads', 'sd:SolidPressureLoads', 'sl:SolidPressureLoads']}}],
                      'actions': ['solve', 'click mb', 'solve']}".Replace('\'', '"'));
                }
                finally { NorbeviaSettingOption.INSTANCE.ForGen = false; NorbeviaSettingOption.INSTANCE.Write(); }

                var posl = ApiServer.Table("POSL")["1"];
                // SDS and SD1 are compared exactly, so any change in the lookup or the rounding
                // fails here.
                Assert.Equal(new[] { 0.26133, 0.0784 }, new[] { (double)posl["SDS"], (double)posl["SD1"] });
                var pres = ApiServer.Table("PRES");
                // The plate record (key 1) and the solid record (key 2) each end with four items,
                // IDs 1 to 4: the direct load plus the three items of type PT.
                foreach (var key in new[] { "1", "2" })
                {
                    Assert.Equal(new[] { 1, 2, 3, 4 }, pres[key]["ITEMS"].Select(i => (int)i["ID"]).OrderBy(i => i));
                    // Nothing but ITEMS remains at the record's top level.
                    Assert.Equal(new[] { "ITEMS" }, ((JObject)pres[key]).Properties().Select(p => p.Name));
                }
                Assert.All(pres["1"]["ITEMS"], i => Assert.Null(i["EDGE_FACE"]));
            }
        }

        [Fact]
        public void TemperatureLoadsReachTheServer()
        {
            using (new ApiServer())
            {
                Run(@"{'id': 'st', 'type': 'System Temp.', 'inputs': {'LCNAME': 'T', 'TEMPER': 20}},
                    {'id': 'nt', 'type': 'Nodal Temp.', 'inputs': {'KEY': [1, 2], 'LCNAME': 'T', 'TEMPER': [5, 6]}},
                    {'id': 'et', 'type': 'Element Temp.', 'inputs': {'KEY': 1, 'LCNAME': 'T', 'TEMP': 7}},
                    {'id': 's1', 'type': 'Sect temp. of Beam Section Temp.', 'inputs': {'VAL_B': 0.3, 'VAL_H1': 0, 'VAL_H2': 0.2, 'VAL_T1': 10}},
                    {'id': 's2', 'type': 'Sect temp. of Beam Section Temp.', 'inputs': {'VAL_B': 0.3, 'VAL_H1': 0.2, 'VAL_H2': 0.5, 'VAL_T1': 4}},
                    {'id': 'bt', 'type': 'Beam Section Temp.', 'inputs': {'KEY': 1, 'LCNAME': 'T'},
                     'wires': {'vSECTTMP': ['s1:SecttempofBeamSectionTemp', 's2:SecttempofBeamSectionTemp']}},
                    {'id': 'gt', 'type': 'Temperature Gradient', 'inputs': {'KEY': 1, 'LCNAME': 'T', 'TZ': 12, 'HZ': 0.5, 'TY': 3},
                     'dropdowns': {'USE_HZ': 'False', 'USE_HY': 'True'}}", "st", "nt", "et", "bt", "gt");

                Assert.Equal(20, (double)ApiServer.Table("STMP")["1"]["TEMPER"]);
                // KEY [1, 2] and TEMPER [5, 6] are paired by position, so node 2 gets 6.
                Assert.Equal(6, (double)ApiServer.Table("NTMP")["2"]["ITEMS"][0]["TEMPER"]);
                Assert.Equal(7, (double)ApiServer.Table("ETMP")["1"]["ITEMS"][0]["TEMP"]);
                var bt = ApiServer.Table("BTMP")["1"]["ITEMS"][0];
                // NUM counts the two wired section temperature items, and vSECTTMP keeps them in
                // wire order.
                Assert.Equal(2, (int)bt["NUM"]);
                Assert.Equal(4, (double)bt["vSECTTMP"][1]["VAL_T1"]);
                var gt = ApiServer.Table("GTMP")["1"]["ITEMS"][0];
                // HZ 0.5 is sent even with USE_HZ false.
                Assert.Equal(0.5, (double)gt["HZ"]);
                Assert.False((bool)gt["USE_HZ"]);
            }
        }

        [Fact]
        public void PrestressReachesTheServer()
        {
            using (new ApiServer())
            {
                Run(@"{'id': 'tp', 'type': 'Post-tension Tendon Property', 'inputs': {'NAME': 'T1', 'MATL': 2, 'AREA': 0.001, 'D_AREA': 0.08},
                     'dropdowns': {'bRELAX': 'True', 'RM': '0'}},
                    {'id': 'p1', 'type': 'Tendon Profile Item', 'inputs': {'PT': [0, 0, -0.2]}},
                    {'id': 'p2', 'type': 'Tendon Profile Item', 'inputs': {'PT': [6, 0, -0.5]}},
                    {'id': 'sp', 'type': '3D Spline Tendon Profile', 'inputs': {'NAME': 'TD1', 'TDN_PROP': 1, 'ELEM': [1, 2]},
                     'dropdowns': {'LENG_OPT': 'USER', 'SHAPE': 'STRAIGHT'}, 'wires': {'PROF': ['p1:TendonProfileItem', 'p2:TendonProfileItem']}},
                    {'id': 'tpl', 'type': 'Tendon Prestress', 'inputs': {'KEY': 1, 'LCNAME': 'PS', 'BEGIN': 1000, 'END': 900}},
                    {'id': 'ptn', 'type': 'Pretension Loads', 'inputs': {'KEY': 2, 'LCNAME': 'PS', 'TENSION': 50}},
                    {'id': 'prst', 'type': 'Prestress Beam Loads', 'inputs': {'KEY': 1, 'LCNAME': 'PS', 'TENSION': 300, 'DISTANCE_M': -0.2}},
                    {'id': 'aetl', 'type': 'Approximate Tendon Losses', 'inputs': {'vTENDONLCNAME': ['PS'], 'HUMIDITY_JSC': 70,
                     'SURRATIO_JSC': 0.2, 'CECONTENT_JSC': 400, 'WACONTENT_JSC': 160, 'RELAXRATIO_JSC': 3, 'SHRINKAGEDAY_JSC': 3,
                     'LOADINGDAY_JSC': 28, 'CALCDAY_JSC': 10000}, 'dropdowns': {'DESIGNCODE': 'JSCE 02'}}",
                    "tp", "sp", "tpl", "ptn", "prst", "aetl");

                Assert.Equal("POST", (string)ApiServer.Table("TDNT")["1"]["LT"]);
                var tdna = ApiServer.Table("TDNA")["1"];
                // The second profile item keeps its point (6, 0, -0.5), in wire order.
                Assert.Equal(new[] { 6.0, 0, -0.5 }, tdna["PROF"][1]["PT"].Values<double>());
                // The tendon prestress names the tendon whose profile id it was given.
                Assert.Equal("TD1", (string)ApiServer.Table("TDPL")["1"]["ITEMS"][0]["TENDON_NAME"]);
                Assert.Equal(50, (double)ApiServer.Table("PTNS")["2"]["ITEMS"][0]["TENSION"]);
                Assert.Equal(-0.2, (double)ApiServer.Table("PRST")["1"]["ITEMS"][0]["DISTANCE_M"]);
                // The JSCE 02 choice collects the _JSC inputs into JSCE02DATA with the suffix
                // dropped; for example, HUMIDITY_JSC 70 becomes HUMIDITY 70.
                Assert.Equal(70, (double)ApiServer.Table("AETL")["1"]["JSCE02DATA"]["HUMIDITY"]);
            }
        }

        [Fact]
        public void SettlementReachesTheServer()
        {
            using (new ApiServer())
            {
                Run(@"{'id': 'sg', 'type': 'Settlement Group', 'inputs': {'NAME': 'SG1', 'SETTLE': -0.01, 'ITEMS': [1, 3]}},
                    {'id': 'slc', 'type': 'Settlement Load Cases', 'inputs': {'NAME': 'SLC', 'FACTOR': 1.2, 'ST_GROUPS': ['SG1']}}",
                    "sg", "slc");

                var sg = ApiServer.Table("SMPT")["1"];
                // ITEMS are the given nodes 1 and 3; the load case refers to the group only by its
                // name SG1.
                Assert.Equal(new[] { 1, 3 }, sg["ITEMS"].Values<int>());
                Assert.Equal(-0.01, (double)sg["SETTLE"]);
                var slc = ApiServer.Table("SMLC")["1"];
                Assert.Equal(new[] { "SG1" }, slc["ST_GROUPS"].Values<string>());
                Assert.Equal(1.2, (double)slc["FACTOR"]);
            }
        }

        // The control data's bUSECOMB choice must be a True/False dropdown (its list set as ValueListSource ""),
        // or the load case name it reveals never appears and the record goes without it.
        [Fact]
        public void InitialForcesReachTheServer()
        {
            using (new ApiServer())
            {
                Run(@"{'id': 'ifgs', 'type': 'Large Disp. Initial Forces for Geometric Stiffness', 'inputs': {'KEY': 2, 'INIT_FORCE': 100}},
                    {'id': 'inmf', 'type': 'Small Disp. Initial Element Force', 'inputs': {'ELEM_KEY': 1, 'ELEMENT_FORCES6': -10}},
                    {'id': 'efct', 'type': 'Small Disp. Initial Force Control Data', 'inputs': {'LCNAME': 'DL'}}",
                    "ifgs", "inmf", "efct");

                Assert.Equal(100, (double)ApiServer.Table("IFGS")["2"]["INIT_FORCE"]);
                // The single input ELEMENT_FORCES6 lands at index 6 of the ELEMENT_FORCES array.
                Assert.Equal(-10, (double)ApiServer.Table("INMF")["1"]["ELEMENT_FORCES"][6]);
                var efct = ApiServer.Table("EFCT")["1"];
                Assert.False((bool)efct["bUSECOMB"]);
                Assert.Equal("DL", (string)efct["LCNAME"]);
            }
        }
    }
}

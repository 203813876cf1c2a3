/*
 * Sends moving-load, dynamic-load and construction-stage definitions through the host, each ending
 * in a Model Builder whose click posts the wired records, and then checks the stored server
 * records and component errors. Run always appends the builder with id mb, fills its DATA1 input
 * from the given wire list, and runs solve, click and solve. The server tables persist for the
 * whole using block, so later runs in one test add to what earlier runs stored. Assertions
 * therefore either pick records by name or count them after a run.
 */
using System.Linq;
using Grasshopper.Kernel;
using Xunit;

namespace GrasshopperNorbeviaLink.Tests
{
    /// <summary>Moving load, dynamic loads and construction stage: definitions run by the host,
    /// sent by the Model Builder to the API stand-in.</summary>
    [Collection("NorbeviaSettings")]
    public class MovingDynamicStageJobsTests
    {
        /// <summary>
        /// The wires argument is already a quoted, comma-separated list of "id:output" names
        /// spliced into DATA1. All single quotes become double quotes before the host parses the
        /// text.
        /// </summary>
        static void Run(string components, string wires) => ApiServer.RunHost(("{'components': [" + components +
            ", {'id': 'mb', 'type': 'Norbevia Model Builder', 'wires': {'DATA1': [" + wires + "]}}]," +
            " 'actions': ['solve', 'click mb', 'solve']}").Replace('\'', '"'));

        // The vehicle is placed without choosing a dropdown: its default Add_USER_Def=False must reveal the
        // standard-vehicle choices, which were missing from the record while CreateAttributes set the attributes
        // only after their first update.
        [Fact]
        public void MovingLoadDataReachTheServer()
        {
            using (new ApiServer())
            {
                // The traffic lane gets its items through a wire to the lane-items component. The
                // moving load case gets its sub load data the same way, and the vehicle has no
                // dropdowns at all.
                Run(@"{'id': 'code', 'type': 'Moving Load Code', 'dropdowns': {'CODE': 'AASHTO LRFD'}},
                    {'id': 'li', 'type': 'Lane Items of Traffic Line Lanes', 'inputs': {'ELEM': [1, 2]}},
                    {'id': 'll', 'type': 'Traffic Line Lanes', 'inputs': {'LL_NAME': 'L1', 'GROUP_NAME': 'G1', 'WIDTH': 3.5},
                     'wires': {'LANE_ITEMS': 'li:Lane Items of Traffic Line Lanes'}},
                    {'id': 'veh', 'type': 'Vehicles - AASHTO LRFD', 'inputs': {'VEHICLE_LOAD_NAME': 'HL93'}},
                    {'id': 'sub', 'type': 'Sub Load Data of Moving Load Cases', 'inputs': {'VEHICLE_NAME': 'HL93',
                     'SCALE_FACTOR': 1, 'MIN_LOADED_LANE': 1, 'MAX_LOADED_LANE': 1, 'LANE_NAMES': ['L1']}},
                    {'id': 'mv', 'type': 'Moving Load Cases AASHTO LRFD', 'inputs': {'LCNAME': 'MV1', 'SCALE_FACTORS1': 1.2,
                     'SCALE_FACTORS2': 1, 'SCALE_FACTORS3': 0.85, 'SCALE_FACTORS4': 0.65},
                     'wires': {'SUB_LOAD_DATAS': 'sub:Sub Load Data of Moving Load Cases'}},
                    {'id': 'dyla', 'type': 'Dynamic Load Allowance', 'inputs': {'FACTOR': 0.75, 'ITEMS': ['G1']}}",
                    "'code:Moving Load Code', 'll:Traffic Line Lanes', 'veh:Vehicles - AASHTO LRFD', " +
                    "'mv:Moving Load Cases AASHTO LRFD', 'dyla:Dynamic Load Allowance'");

                Assert.Equal("AASHTO LRFD", (string)ApiServer.Table("MVCD")["1"]["CODE"]);
                // ELEM [1, 2] becomes one lane item per element, in input order.
                Assert.Equal(new[] { 1, 2 }, ApiServer.Table("LLAN")["1"]["LANE_ITEMS"].Select(i => (int)i["ELEM"]));
                var vehicle = ApiServer.Table("MVHL")["1"];
                Assert.Equal(2, (int)vehicle["MVLD_CODE"]);
                Assert.Equal(1, (int)vehicle["VEHICLE_LOAD_NUM"]);
                // With no dropdown chosen the standard-vehicle fields must still be present, which
                // depends on the component's attributes existing before its first update.
                Assert.NotNull(vehicle["STANDARD_CODE"]);
                Assert.NotNull(vehicle["VEHICLE_TYPE_NAME"]);
                var mv = ApiServer.Table("MVLD")["1"]["DEFAULT"];
                // The four separate scale factor inputs are gathered into one array in their
                // numbered order.
                Assert.Equal(new[] { 1.2, 1, 0.85, 0.65 }, mv["SCALE_FACTORS"].Values<double>());
                // The moving load case record nests its data under DEFAULT.
                Assert.Equal("HL93", (string)mv["SUB_LOAD_DATAS"][0]["VEHICLE_NAME"]);
                Assert.Equal(0.75, (double)ApiServer.Table("DYLA")["1"]["FACTOR"]);
            }
        }

        // Eurocode Load Model 2,4 shows its axle inputs (their condition named the JSON path USER_LOAD_TYPE), and every
        // vehicle first checks the model's moving load code through its base (the overrides never called it).
        [Fact]
        public void VehiclesShowTheirAxlesAndCheckTheMovingLoadCode()
        {
            using (new ApiServer())
            {
                // With no Moving Load Code component in the model, the vehicle reports an error
                // instead of sending a record.
                Run(@"{'id': 'ko', 'type': 'Vehicles - Korea', 'inputs': {'VEHICLE_LOAD_NAME': 'K1'}}", "'ko:Vehicles - Korea'");
                Assert.Equal(new[] { "No Moving Load Code" }, GrasshopperHost.Program.Placed["ko"].RuntimeMessages(GH_RuntimeMessageLevel.Error));

                Run(@"{'id': 'code', 'type': 'Moving Load Code', 'dropdowns': {'CODE': 'EUROCODE'}},
                    {'id': 'eu', 'type': 'Vehicles - EUROCODE', 'inputs': {'VEHICLE_LOAD_NAME': 'EU2', 'POINT_LOAD_2': [[100], [150]], 'POINT_DIST_2': [[0], [1.2]]},
                     'dropdowns': {'Add_USER_Def': 'True', 'STD': 'Road', 'USER_LOAD_TYPE_Add': 'LoadModel2,4'}},
                    {'id': 'ko', 'type': 'Vehicles - Korea', 'inputs': {'VEHICLE_LOAD_NAME': 'K1'}}",
                    "'code:Moving Load Code', 'eu:Vehicles - EUROCODE', 'ko:Vehicles - Korea'");
                // The code component now sets EUROCODE, so the Korean vehicle refuses to match it.
                Assert.Equal(new[] { "The component does not match the design code(EUROCODE)" },
                    GrasshopperHost.Program.Placed["ko"].RuntimeMessages(GH_RuntimeMessageLevel.Error));

                // Single holds because neither Korean vehicle was stored, in the first run or in
                // this one, leaving only EU2.
                var vehicle = ApiServer.Table("MVHL").Properties().Single().Value;
                Assert.Equal("EU2", (string)vehicle["VEHICLE_LOAD_NAME"]);
                // Each branch of POINT_LOAD_2 and POINT_DIST_2 becomes one LOAD_ITEMS entry.
                // Branches [100] and [150] give two axles, the second at distance 1.2.
                Assert.Equal(new[] { 100.0, 150 }, vehicle["LOAD_ITEMS"].Select(i => (double)i["POINT_LOAD"]));
                Assert.Equal(1.2, (double)vehicle["LOAD_ITEMS"][1]["POINT_DIST"]);

                // A fractional lane load reaches the record as it is (an Int input rounded it).
                Run(@"{'id': 'code', 'type': 'Moving Load Code', 'dropdowns': {'CODE': 'KOREA'}},
                    {'id': 'ko', 'type': 'Vehicles - Korea', 'inputs': {'VEHICLE_LOAD_NAME': 'K2', 'UNIFORM_LOAD_W': 12.7},
                     'dropdowns': {'Add_USER_Def': 'True', 'USER_LOAD_TYPE': 'Lane'}}",
                    "'code:Moving Load Code', 'ko:Vehicles - Korea'");
                // By now the table holds EU2 as well, so the record is picked by name. 12.7 must
                // arrive exactly, without rounding.
                Assert.Equal(12.7, (double)ApiServer.Table("MVHL").Properties().Single(p => (string)p.Value["VEHICLE_LOAD_NAME"] == "K2")
                    .Value["VEH_DEFAULT"]["UNIFORM_LOAD_W"]);
            }
        }

        [Fact]
        public void SpectrumFunctionAndLoadCaseReachTheServer()
        {
            using (new ApiServer())
            {
                // aFUNC is text with one "period value" pair per line, so the three lines give
                // three points. The second line gives period 0.5 and value 1.0.
                Run(@"{'id': 'f', 'type': 'RS Functions', 'inputs': {'NAME': 'F1', 'SCALE': 1, 'GRAV': 9.806,
                     'aFUNC': '0 0.4\n0.5 1.0\n2.0 0.25'}, 'dropdowns': {'SPEC_CODE': 'OTHERCODE'}},
                    {'id': 'lc', 'type': 'RS Load Cases', 'inputs': {'NAME': 'RX', 'aFUNCNAME': ['F1']}}",
                    "'f:RS Functions', 'lc:RS Load Cases'");

                var function = ApiServer.Table("SPFC")["1"];
                Assert.Equal(new[] { 0, 0.5, 2.0 }, function["aFUNC"].Select(p => (double)p["PERIOD"]));
                Assert.Equal(0.25, (double)function["aFUNC"][2]["VALUE"]);
                var loadCase = ApiServer.Table("SPLC")["1"];
                // The function is referred to by name, not by key.
                Assert.Equal("F1", (string)loadCase["aFUNCNAME"][0]);
                // COMTYPE was never given, so CQC is the value the load case fills in by itself.
                Assert.Equal("CQC", (string)loadCase["COMTYPE"]);
                Assert.Equal(1.0, (double)loadCase["PMFT"]);   // an unconnected period modification factor is neutral
            }
        }

        [Fact]
        public void ConstructionStageDataReachTheServer()
        {
            using (new ApiServer())
            {
                // Define C.S gets its four activation lists through wires. The composite section
                // gets two part components, and the time load is keyed by its KEY input, 4.
                Run(@"{'id': 'as', 'type': 'C.S Act. Structure Group', 'inputs': {'GRUP_NAME': 'Deck', 'AGE': 7}},
                    {'id': 'ds', 'type': 'C.S Deact. Structure Group', 'inputs': {'GRUP_NAME': 'Shore'}},
                    {'id': 'ab', 'type': 'C.S Act. Boundary Group', 'inputs': {'BNGR_NAME': 'Sup'}},
                    {'id': 'al', 'type': 'C.S Act. Load Group', 'inputs': {'LOAD_NAME': 'SW'}},
                    {'id': 'cs', 'type': 'Define C.S', 'inputs': {'NAME': 'CS1', 'DURATION': 10},
                     'wires': {'ACT_ELEM': 'as:C.S Act. Structure Group', 'DACT_ELEM': 'ds:C.S Deact. Structure Group',
                               'ACT_BNGR': 'ab:C.S Act. Boundary Group', 'ACT_LOAD': 'al:C.S Act. Load Group'}},
                    {'id': 'p1', 'type': 'Part Information of Composite Section for C.S', 'inputs': {'MAT': '1'}},
                    {'id': 'p2', 'type': 'Part Information of Composite Section for C.S', 'inputs': {'MAT': '2'}},
                    {'id': 'cscs', 'type': 'Composite Section for C.S', 'inputs': {'SEC': 3, 'ASTAGE': 'CS1'},
                     'wires': {'vPARTINFO': ['p1:Part Information of Composite Section for C.S',
                                             'p2:Part Information of Composite Section for C.S']}},
                    {'id': 'tl', 'type': 'Time Loads for CS', 'inputs': {'KEY': 4, 'GROUP_NAME': 'TL', 'DAY': 28}}",
                    "'cs:Define C.S', 'cscs:Composite Section for C.S', 'tl:Time Loads for CS'");

                var stage = ApiServer.Table("STAG")["1"];
                Assert.Equal("CS1", (string)stage["NAME"]);
                // The integer AGE input is stored as a number, read here as 7.0.
                Assert.Equal(7.0, (double)stage["ACT_ELEM"][0]["AGE"]);
                Assert.Equal("Shore", (string)stage["DACT_ELEM"][0]["GRUP_NAME"]);
                Assert.Equal("Sup", (string)stage["ACT_BNGR"][0]["BNGR_NAME"]);
                // The load activation's DAY was never set, so FIRST is the value the component
                // supplies.
                Assert.Equal("FIRST", (string)stage["ACT_LOAD"][0]["DAY"]);
                var parts = ApiServer.Table("CSCS")["1"]["vPARTINFO"];
                // Parts are numbered 1 and 2 in the order of the vPARTINFO wires. MAT keeps the
                // text given.
                Assert.Equal(new[] { 1, 2 }, parts.Select(p => (int)p["PART"]));
                Assert.Equal("2", (string)parts[1]["MAT"]);
                // The time load record is stored under KEY 4, with its day inside the first item.
                Assert.Equal(28.0, (double)ApiServer.Table("TMLD")["4"]["ITEMS"][0]["DAY"]);
            }
        }
    }
}

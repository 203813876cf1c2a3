/*
 * Runs Grasshopper definitions end to end against the server opened by new ApiServer() and checks
 * what arrives there. Each test hands RunHost a JSON text of placed components, typed inputs,
 * wires, dropdown choices and actions, then reads the stored records through Table, a component's
 * output items through Output, or the live component through the Placed map. The order of the
 * actions matters: "solve" computes the definition before any "click" sends a component, and menu
 * actions run in the order listed. Later RunHost calls inside one using block see the records that
 * earlier calls posted, so a test's steps build on each other. Settings a test changes, such as
 * ForGen and the current culture, are put back in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GH_IO.Serialization;
using Grasshopper;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Components;
using GrasshopperNorbeviaLink.UI;
using Newtonsoft.Json.Linq;
using Xunit;
using static GenWrapper.NorbeviaLink;
using static GrasshopperHost.Program;

namespace GrasshopperNorbeviaLink.Tests
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel. That matters here because they write
    /// the shared setting instance and switch the thread's culture.
    /// </summary>
    [Collection("NorbeviaSettings")]
    public class AnalysisResultToolJobsTests
    {
        /// <summary>Export as CSV (the result component's menu) through its save dialog; the lines written.</summary>
        static string[] ExportCsv(string id)
        {
            // A fresh GUID name in the temp folder keeps runs from sharing a file, and the finally
            // below deletes it even when the read throws.
            var csv = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            // The answer is set up before the menu click, because the save dialog it fills appears
            // only during that click; the returned timer is stopped once the click has returned.
            var timer = AnswerDialog(form =>
            {
                // The file-name box is picked as the ComboBox whose text is still empty; if none
                // is empty, First throws and the test fails inside the dialog callback.
                All(form).OfType<ComboBox>().First(c => c.Text == "").Text = csv;   // File name
                ((Button)All(form).First(c => c.Text == "Save")).PerformClick();
            });
            // A bare ToolStripDropDown receives the items the component appends to its context
            // menu, so the export item can be clicked without opening a canvas menu.
            var menu = new ToolStripDropDown();
            GrasshopperHost.Program.Placed[id].AppendMenuItems(menu);
            // First throws when no item reads exactly "Export as CSV", so a renamed menu item
            // fails here rather than at the file read.
            menu.Items.Cast<ToolStripItem>().First(i => i.Text == "Export as CSV").PerformClick();
            timer.Stop();
            try { return File.ReadAllLines(csv); }
            finally { File.Delete(csv); }
        }
        /// <summary>
        /// Three nodes at (0,0,0), (6,0,0) and (6,0,4), plus two beams of section 1 joining them in
        /// turn, form an L-shaped frame. The trailing comma lets callers append further components
        /// directly after this fragment in the components array.
        /// </summary>
        const string Frame = @"
    { ""id"": ""n1"", ""type"": ""Node"", ""inputs"": { ""Coordinate"": [[0,0,0],[6,0,0],[6,0,4]] } },
    { ""id"": ""b1"", ""type"": ""Beam"", ""inputs"": { ""LINE"": [{ ""line"": [[0,0,0],[6,0,0]] }, { ""line"": [[6,0,0],[6,0,4]] }], ""SECT"": 1 }, ""dropdowns"": { ""TYPE"": ""BEAM"" } },";

        [Fact]
        public void AnalysisControlDataReachTheServerAndPerformAnalysisAnswers()
        {
            using (new ApiServer())
            {
                // Every analysis control is wired into the model builder except two. The erection
                // load only travels nested in the construction stage record as vEREC. The
                // nonlinear stage data is not wired at all, so it is checked from its own output
                // further down.
                ApiServer.RunHost(@"{ ""components"": [" + Frame + @"
    { ""id"": ""mc"", ""type"": ""Main Control Data"", ""inputs"": { ""ITER"": 30 }, ""dropdowns"": { ""ARDC"": ""False"" } },
    { ""id"": ""pd"", ""type"": ""P-Delta Analysis Control"", ""inputs"": { ""ITER"": 7, ""PDEL"": [""DL,1.2"", ""LL,1.5""] } },
    { ""id"": ""ev"", ""type"": ""Eigenvalue Analysis Control"", ""inputs"": { ""iFREQ"": 6 }, ""dropdowns"": { ""TYPE"": ""LANCZOS"" } },
    { ""id"": ""er"", ""type"": ""Erection Load of Construction Stage Analysis Control Data"", ""inputs"": { ""vLCNAME"": [""DL""] } },
    { ""id"": ""cs"", ""type"": ""Construction Stage Analysis Control Data"", ""dropdowns"": { ""bLAST_FINAL"": ""True"", ""iINC_NLA"": ""0"" },
      ""wires"": { ""vEREC"": ""er:ErectionLoadofConstructionStageAnalysisControlData"" } },
    { ""id"": ""nc"", ""type"": ""Nonlinear of Construction Stage Analysis Control Data"", ""inputs"": { ""BSSTEP"": 3 } },
    { ""id"": ""mb"", ""type"": ""Norbevia Model Builder"", ""wires"": { ""DATA1"": [""n1:Node"", ""b1:Beam"", ""mc:MainControlData"", ""pd:PDeltaAnalysisControl"",
      ""ev:EigenvalueAnalysisControl"", ""cs:ConstructionStageAnalysisControlData""] } } ],
  ""actions"": [""solve"", ""click mb""] }");
                // ARDC is a True/False dropdown, so the text "False" arrives as a JSON boolean;
                // the integer ITER 30 is read back as the number 30.0.
                Assert.False((bool)ApiServer.Table("ACTL")["1"]["ARDC"]);
                Assert.Equal(30.0, (double)ApiServer.Table("ACTL")["1"]["ITER"]);
                // Each "name,factor" entry is split, so only the names DL and LL reach LCNAME, in
                // their input order.
                Assert.Equal(new[] { "DL", "LL" }, ApiServer.Table("PDEL")["1"]["PDEL_CASES"].Select(c => (string)c["LCNAME"]));
                var eigv = ApiServer.Table("EIGV")["1"];
                Assert.Equal("LANCZOS", (string)eigv["TYPE"]);
                Assert.Null(eigv["iITER"]);   // an EIGEN-only input is hidden and not sent
                Assert.Equal("DL", (string)ApiServer.Table("STCT")["1"]["vEREC"][0]["vLCNAME"][0]);
                // The nonlinear stage component is never sent, so its single output item is the
                // record it builds. Comparing it as compact JSON fixes both the key order and the
                // defaulted CF and ADSTEP values.
                var nc = ((MDataGoo)GrasshopperHost.Program.Placed["nc"].Params.Output[0].VolatileData.AllData(true).Single()).Value.JSon;
                Assert.Equal(@"{""CF"":true,""BSSTEP"":3,""ADSTEP"":0}", nc.ToString(Newtonsoft.Json.Formatting.None));

                // Each of these four tables gets one record named X, posted straight to the
                // server, so none of them is empty when Perform Analysis runs. The message then
                // counts only Frame's 3 nodes and 2 beams.
                foreach (var key in new[] { "MATL", "SECT", "CONS", "STLD" })
                    new NorbeviaCommand("").Post("/DB/" + key, JObject.Parse(@"{""1"": {""NAME"": ""X""}}"));
                ApiServer.RunHost(@"{ ""components"": [ { ""id"": ""pa"", ""type"": ""Perform Analysis"", ""inputs"": { ""Perform Analysis"": true } } ] }");
                // Only the start of the message is checked; it comes from the RESULT output's
                // single item parsed as JSON.
                Assert.StartsWith("Model is ready for analysis: 3 nodes, 2 elements", JObject.Parse(ApiServer.Output("pa", "RESULT").Single())["message"].ToString());
            }
        }

        // Factors typed as "name,factor" read a period as the decimal point also where the machine writes a comma.
        [Fact]
        public void FactorsKeepTheirDecimalsOnACommaDecimalMachine()
        {
            // The culture is saved first and restored in finally, because the changed
            // CurrentCulture would stay in force for later tests on this thread.
            var culture = CultureInfo.CurrentCulture;
            // Under de-DE the period is the group separator, so double.Parse("1.2") with the
            // current culture gives 12. These factors pass only if they are read with the period
            // as the decimal point.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                using (new ApiServer())
                {
                    ApiServer.RunHost(@"{ ""components"": [" + Frame + @"
    { ""id"": ""pd"", ""type"": ""P-Delta Analysis Control"", ""inputs"": { ""ITER"": 7, ""PDEL"": [""DL,1.2""] } },
    { ""id"": ""ltm"", ""type"": ""Loads to Masses"", ""inputs"": { ""GRAV"": 9.806, ""LCNAME_FACTOR"": [""DL, 0.5""] } },
    { ""id"": ""mb"", ""type"": ""Norbevia Model Builder"", ""wires"": { ""DATA1"": [""n1:Node"", ""b1:Beam"", ""pd:PDeltaAnalysisControl"", ""ltm:Loads to Masses""] } } ],
  ""actions"": [""solve"", ""click mb""] }");
                    Assert.Equal(1.2, (double)ApiServer.Table("PDEL")["1"]["PDEL_CASES"][0]["FACTOR"]);
                    Assert.Equal(0.5, (double)ApiServer.Table("LTOM")["1"]["vLC"][0]["FACTOR"]);
                }
            }
            finally { CultureInfo.CurrentCulture = culture; }
        }

        [Fact]
        public void ResultTablesReadTheExportFile()
        {
            using (new ApiServer())
            {
                // The reset sits in a finally around RunHost alone. The general-edition setting is
                // therefore off again and written back before any assert runs, whether or not the
                // run threw.
                try
                {
                    // Reaction: COMPONENTS unwired and its table type left at the default (it rescheduled itself forever).
                    // Story Weight (shown in the general edition): its columns are not sent as COMPONENTS.
                    ApiServer.RunHost(@"{ ""settings"": { ""ForGen"": true }, ""components"": [" + Frame + @"
    { ""id"": ""mb"", ""type"": ""Norbevia Model Builder"", ""wires"": { ""DATA1"": [""n1:Node"", ""b1:Beam""] } },
    { ""id"": ""ne"", ""type"": ""Elems of Result Table "", ""inputs"": { ""KEYS"": [1, 3] } },
    { ""id"": ""dp"", ""type"": ""Result Table Displacements"", ""inputs"": { ""LOAD_CASE_NAMES"": [""DL(ST)""] },
      ""wires"": { ""NODE_ELEMS"": ""ne:ElemsofResultTable"" }, ""dropdowns"": { ""TABLE_TYPE"": ""DISPLACEMENTL"" } },
    { ""id"": ""rc"", ""type"": ""Result Table Reaction"", ""inputs"": { ""LOAD_CASE_NAMES"": [""DL(ST)""] }, ""wires"": { ""NODE_ELEMS"": ""ne:ElemsofResultTable"" } },
    { ""id"": ""st"", ""type"": ""Auto Generate Story Data"", ""inputs"": { ""Include Seismic Accidental Eccentricity"": false, ""SEIS_ECC_VALUE(%)"": 5,
      ""Include Wind Eccentricity"": false, ""WIND_ECC_VALUE(%)"": 5 } },
    { ""id"": ""sw"", ""type"": ""Story Weight"" } ],
  ""actions"": [""solve"", ""click mb"", ""click st"", ""click dp"", ""click rc"", ""click sw""] }");
                }
                finally { NorbeviaSettingOption.INSTANCE.ForGen = false; NorbeviaSettingOption.INSTANCE.Write(); }

                // The KEYS [1, 3] from the Elems component limit the displacement rows to nodes 1
                // and 3, one RW row each.
                Assert.Equal(new[] { "1", "3" }, ApiServer.Output("dp", "NODE"));
                Assert.Equal(2, ApiServer.Output("dp", "RW").Length);
                Assert.Equal(new[] { "1", "3" }, ApiServer.Output("rc", "NODE"));
                // Reaction repeats the one requested load case on each of its two rows.
                Assert.Equal(new[] { "DL(ST)", "DL(ST)" }, ApiServer.Output("rc", "LOAD"));
                // The story generator is pressed before Story Weight in the actions, so stories
                // exist when Story Weight reads them; the two levels come back as 1F and 2F.
                Assert.Equal(new[] { "1F", "2F" }, ApiServer.Output("sw", "STORY"));

                // Export as CSV (the result component's menu) writes the table the last press read.
                Assert.Equal(new[] { "Index,Node,Load,FX,FY,FZ,MX,MY,MZ,Mb", "1,1,DL(ST),0,0,0,0,0,0,0", "2,3,DL(ST),0,0,0,0,0,0,0" }, ExportCsv("rc"));
            }
        }

        [Fact]
        public void VibrationModeShapeExportsTheTableShownAsCsv()
        {
            using (new ApiServer())
            {
                // Only nodes are sent; the mode shape table asks for nodes 1 and 3 in two modes.
                ApiServer.RunHost(@"{ ""components"": [
    { ""id"": ""n1"", ""type"": ""Node"", ""inputs"": { ""Coordinate"": [[0,0,0],[6,0,0],[6,0,4]] } },
    { ""id"": ""mb"", ""type"": ""Norbevia Model Builder"", ""wires"": { ""DATA1"": [""n1:Node""] } },
    { ""id"": ""vm"", ""type"": ""Vibration Mode Shape"", ""inputs"": { ""TABLE_NAME"": ""VMS"", ""ELEM_INPUT"": [""1"", ""3""], ""MODES"": [""Mode1"", ""Mode2""] } } ],
  ""actions"": [""solve"", ""click mb"", ""click vm""] }");
                // The rows as the Result Table shows them, grouped by mode.
                Assert.Equal(new[] { "INDEX,NODE,MODE,UX,UY,UZ,RX,RY,RZ", "1,1,Mode1,0,0,0,0,0,0", "3,3,Mode1,0,0,0,0,0,0",
                    "2,1,Mode2,0,0,0,0,0,0", "4,3,Mode2,0,0,0,0,0,0" }, ExportCsv("vm"));
            }
        }

        [Fact]
        public void SeismicLoadCombinationIsImportedBack()
        {
            using (new ApiServer())
            {
                // The KIND dropdown SEISMIC makes SC1 a seismic combination; after the builder
                // sends it, the import reads it back into an output named for that kind.
                ApiServer.RunHost(@"{ ""components"": [
    { ""id"": ""it"", ""type"": ""Item of Load Combinations"", ""inputs"": { ""LCNAME"": [""DL"", ""EQ""], ""FACTOR"": [1.0, 1.3] } },
    { ""id"": ""lc"", ""type"": ""Load Combinations"", ""inputs"": { ""NAME"": ""SC1"" }, ""wires"": { ""vCOMB"": ""it:ItemofLoadCombinationsGeneral"" },
      ""dropdowns"": { ""KIND"": ""SEISMIC"" } },
    { ""id"": ""mb"", ""type"": ""Norbevia Model Builder"", ""wires"": { ""DATA1"": [""lc:LoadCombinationsGeneral""] } },
    { ""id"": ""im"", ""type"": ""Import NX Model"" } ],
  ""actions"": [""solve"", ""click mb"", ""click im""] }");
                // Exactly one item, the SC1 combination, comes back under LCOM-SEISMIC.
                Assert.Single(ApiServer.Output("im", "LCOM-SEISMIC"));
            }
        }

        [Fact]
        public void ImportKeepsEveryItemOfARecordAndRenewsItsOutputs()
        {
            using (new ApiServer())
            {
                // Static cases DL and LL, and record 2 of CNLD with items for DL and LL, are on
                // the server before the definition runs.
                new NorbeviaCommand("").Post("/DB/STLD", JObject.Parse(@"{""1"": {""NAME"": ""DL""}, ""2"": {""NAME"": ""LL""}}"));
                new NorbeviaCommand("").Post("/DB/CNLD", JObject.Parse(@"{""2"": {""ITEMS"": [{""ID"": 1, ""LCNAME"": ""DL""}, {""ID"": 2, ""LCNAME"": ""LL""}]}}"));
                // After the import the node is recalculated, so the load WL on it is solved anew; then STLD goes and THIK comes.
                ApiServer.RunHost(@"{ ""components"": [
    { ""id"": ""im"", ""type"": ""Import NX Model"" },
    { ""id"": ""n2"", ""type"": ""Node"", ""inputs"": { ""NODE ID"": 2, ""Coordinate"": [[6,0,0]] } },
    { ""id"": ""nl"", ""type"": ""Nodal Loads"", ""inputs"": { ""LCNAME"": ""WL"" }, ""wires"": { ""KEY"": ""n2:Node"" } },
    { ""id"": ""th"", ""type"": ""Thickness"", ""inputs"": { ""KEY"": 1, ""NAME"": ""T200"", ""T_IN"": 0.2 } },
    { ""id"": ""mb"", ""type"": ""Norbevia Model Builder"", ""wires"": { ""DATA1"": [""nl:NodalLoads"", ""th:Thickness""] } },
    { ""id"": ""dl"", ""type"": ""DeleteComponent"", ""inputs"": { ""Command"": ""STLD"", ""IDs"": [""1"", ""2""] } } ],
  ""actions"": [""solve"", ""click im"", ""menu n2 Clean & Recalculate Element"", ""solve"", ""click mb"", ""click dl"", ""click im""] }");
                // The nodal load for WL is added to record 2 after the imported DL and LL items
                // instead of replacing them.
                Assert.Equal(new[] { "DL", "LL", "WL" }, ApiServer.Table("CNLD")["2"]["ITEMS"].Select(i => (string)i["LCNAME"]));
                // After the delete and the second import, the outputs name the tables then on the
                // server: THIK has taken STLD's place, CNLD stays, and REQUEST comes first.
                Assert.Equal(new[] { "REQUEST", "THIK", "CNLD" }, GrasshopperHost.Program.Placed["im"].Params.Output.Select(p => p.Name));
                Assert.Single(ApiServer.Output("im", "THIK"));
            }
        }

        [Fact]
        public void ToolsSendGetDrawImportAndDelete()
        {
            using (new ApiServer())
            {
                // Send Request has no click in the actions, yet STLD record 1 is checked below, so
                // its POST goes out while the definition solves; the Assign object holds the
                // records by key.
                ApiServer.RunHost(@"{ ""components"": [" + Frame + @"
    { ""id"": ""md"", ""type"": ""Norbevia Merge Data"", ""wires"": { ""DATA1"": [""n1:Node"", ""b1:Beam""] } },
    { ""id"": ""th"", ""type"": ""Thickness"", ""inputs"": { ""KEY"": 1, ""NAME"": ""T200"", ""T_IN"": 0.2 } },
    { ""id"": ""mb"", ""type"": ""Norbevia Model Builder"", ""wires"": { ""DATA1"": [""n1:Node"", ""b1:Beam""] } },
    { ""id"": ""sr"", ""type"": ""Send Request"", ""inputs"": { ""COMMAND"": ""/DB/STLD"", ""METHOD"": ""POST"", ""JSON"": ""{\""Assign\"":{\""1\"":{\""NAME\"":\""DL\""}}}"" } },
    { ""id"": ""ge"", ""type"": ""Norbevia Get Elem Node"", ""inputs"": { ""Index"": 1 }, ""wires"": { ""Elem"": ""b1:Beam"" } } ],
  ""actions"": [""solve"", ""click mb""] }");
                Assert.Equal(new[] { "1", "2" }, ApiServer.Output("ge", "NodeID"));   // node 1 of each element
                // Merge Data names each output after the table of the data it carries: here nodes
                // and beams.
                Assert.Equal(new[] { "NODE", "ELEM" }, GrasshopperHost.Program.Placed["md"].Params.Output.Select(p => p.Name));
                // The node wire swapped for a thickness: each output is named after the group it carries.
                var md = GrasshopperHost.Program.Placed["md"];
                // Rewiring by hand does not recompute anything by itself. Hence the expire and a
                // document solve, whose true result is asserted so an unsettled solve stops the
                // test here.
                md.Params.Input[0].RemoveSource(GrasshopperHost.Program.Placed["n1"].Params.Output[0]);
                md.Params.Input[0].AddSource(GrasshopperHost.Program.Placed["th"].Params.Output[0]);
                md.ExpireSolution(false);
                Assert.True(md.OnPingDocument().SolveUntilQuiet(20000));
                // The thickness now on the first input does not come first: the outputs read ELEM
                // then THIK, so their order does not follow the wires.
                Assert.Equal(new[] { "ELEM", "THIK" }, md.Params.Output.Select(p => p.Name));
                Assert.Contains("T200", ApiServer.Output("md", "THIK").Single());
                // ELEM on the server still holds the two beams the builder sent.
                Assert.Equal(2, ApiServer.Table("ELEM").Count);
                Assert.Equal("DL", (string)ApiServer.Table("STLD")["1"]["NAME"]);

                // A second definition against the same server. Get Object reads back the nodes and
                // elements sent earlier, Draw turns them into geometry, Import reads the model,
                // and Delete removes the STLD record 1 that Send Request posted.
                ApiServer.RunHost(@"{ ""components"": [
    { ""id"": ""gn"", ""type"": ""Get Object"", ""inputs"": { ""MName"": ""NODE"" } },
    { ""id"": ""gx"", ""type"": ""Get Object"", ""inputs"": { ""MName"": ""ELEM"" } },
    { ""id"": ""dm"", ""type"": ""Draw NX Model"", ""wires"": { ""NODE"": ""gn:Norbevia Object"", ""ELEM"": ""gx:Norbevia Object"" } },
    { ""id"": ""im"", ""type"": ""Import NX Model"" },
    { ""id"": ""dl"", ""type"": ""DeleteComponent"", ""inputs"": { ""Command"": ""STLD"", ""IDs"": [""1""] } } ],
  ""actions"": [""solve"", ""click im"", ""click dl""] }");
                // Skip(1) drops the first BEAM item, so only the second beam, from (6,0,0) to
                // (6,0,4), is compared, in the text Grasshopper gives a line.
                Assert.Equal(new[] { "Line ({6, 0, 0} to {6, 0, 4})" }, ApiServer.Output("dm", "BEAM").Skip(1));
                // The import sees Frame's three nodes.
                Assert.Equal(3, ApiServer.Output("im", "NODE").Length);
                Assert.Empty(ApiServer.Table("STLD"));

                // The element component's own menu: after clearing the temporary DB, "Delete from ..." removes its elements.
                ApiServer.RunHost(@"{ ""components"": [" + Frame + @"
    { ""id"": ""mb"", ""type"": ""Norbevia Model Builder"", ""wires"": { ""DATA1"": [""n1:Node"", ""b1:Beam""] } } ],
  ""actions"": [""solve"", ""click mb"", ""menu b1 Clean & Recalculate Element"", ""solve"", ""menu b1 Clear Temp DB Civil NX"", ""menu b1 Delete from Civil NX""] }");
                // The beams the builder's click put into ELEM are gone after the last menu action
                // on the beam component.
                Assert.Empty(ApiServer.Table("ELEM"));
            }
        }

        [Fact]
        public void DropdownChoiceIsSavedRestoredAndTheSheetDialogSetsValues()
        {
            using (new ApiServer())
            {
                ApiServer.RunHost(@"{ ""components"": [ { ""id"": ""ev"", ""type"": ""Eigenvalue Analysis Control"", ""inputs"": { ""iFREQ"": 4 },
    ""dropdowns"": { ""TYPE"": ""LANCZOS"" } } ] }");
                var placed = GrasshopperHost.Program.Placed["ev"];
                // With LANCZOS chosen, only iFREQ shows as an input; the EIGEN-only inputs are
                // hidden.
                Assert.Equal(new[] { "iFREQ" }, placed.Params.Input.Select(p => p.NickName));

                // Save the document's attributes and open them in a new component.
                var chunk = new GH_LooseChunk("Attributes");
                // The dropdown choice is stored in the attributes chunk, so reading that chunk
                // into another component must carry the choice over.
                placed.Attributes.Write(chunk);
                // A newly added component starts at the first choice with all four inputs; reading
                // the chunk must switch it to LANCZOS and leave iFREQ alone.
                var copy = new CreateEigenvalueAnalysisControlComponent();
                placed.OnPingDocument().AddObject(copy, false);
                Assert.Equal(new[] { "iFREQ", "iITER", "iDIM", "TOL" }, copy.Params.Input.Select(p => p.NickName));   // EIGEN, the first choice
                copy.Attributes.Read(chunk);
                Assert.Equal(new[] { "iFREQ" }, copy.Params.Input.Select(p => p.NickName));

                // The sheet dialog (double click on the body): a typed value is used while its input is empty.
                AnswerDialog(form =>
                {
                    // The dialog's first control holds label and editor pairs, so the editor is
                    // the child right after its label; setting its Text types 12.
                    var table = form.Controls[0];
                    var label = table.Controls.OfType<Label>().First(l => l.Text == "Eigen Vectors Number of frequencies");
                    table.Controls[table.Controls.GetChildIndex(label) + 1].Text = "12";
                    ((Button)form.AcceptButton).PerformClick();
                });
                ((CustomUIAttributes)copy.Attributes).PickFromDialog(copy);
                // The typed value shows in brackets in the input's name, while the input itself
                // stays empty.
                Assert.Equal("Eigen Vectors Number of frequencies[12]", copy.Params.Input[0].Name);
                var json = ((MDataGoo)copy.Params.Output[0].VolatileData.AllData(true).Single()).Value.JSon;
                // The record takes 12 for iFREQ from the dialog and LANCZOS from the restored
                // chunk; the two flags, never set, are sent as false.
                Assert.Equal(@"{""TYPE"":""LANCZOS"",""iFREQ"":12,""bMINMAX"":false,""bSTRUM"":false}", json.ToString(Newtonsoft.Json.Formatting.None));
            }
        }

        [Fact]
        public void CheckboxClickFlipsTheValueTheInputsAndTheRecord()
        {
            using (new ApiServer())
            {
                // T_OUT is given and shows as an input, so the In/Out choice starts checked.
                ApiServer.RunHost(@"{ ""components"": [ { ""id"": ""th"", ""type"": ""Thickness"", ""inputs"": { ""NAME"": ""T1"", ""T_IN"": 0.2, ""T_OUT"": 0.3 } } ] }");
                var th = GrasshopperHost.Program.Placed["th"];
                Assert.Contains("T_OUT", th.Params.Input.Select(p => p.NickName));

                // A click on the In/Out checkbox, through the attributes' own mouse events.
                var attr = (CustomUIAttributes)th.Attributes;
                // Layout is redone first so the bounds grid read next matches the current rows.
                attr.ExpireLayout();
                attr.PerformLayout();
                // The rows and their bounds are private fields read by reflection; renaming
                // inputRows or controlBoundsGrid breaks this test at run time, not at build.
                const BindingFlags field = BindingFlags.Instance | BindingFlags.NonPublic;
                var rows = (List<InputRow>)typeof(CustomUIAttributes).GetField("inputRows", field).GetValue(attr);
                // The row and column of the bINOUT input index the bounds grid the same way, so
                // [row][col] is that checkbox's button.
                var row = rows.FindIndex(r => r.Inputs.Any(i => i.Key == "bINOUT"));
                var col = rows[row].Inputs.FindIndex(i => i.Key == "bINOUT");
                var box = ((List<List<ControlBounds>>)typeof(CustomUIAttributes).GetField("controlBoundsGrid", field).GetValue(attr))[row][col].ButtonBounds;
                // The click lands in the middle of the box, and a mouse-down followed by a
                // mouse-up makes one full press.
                var click = new GH_CanvasMouseEvent(new PointF(box.X + box.Width / 2, box.Y + box.Height / 2), MouseButtons.Left);
                attr.RespondToMouseDown(Instances.ActiveCanvas, click);
                attr.RespondToMouseUp(Instances.ActiveCanvas, click);
                // The flip expires the component, so the document is solved before its inputs and
                // output are read.
                Assert.True(th.OnPingDocument().SolveUntilQuiet(10000));

                // Once unchecked, T_OUT leaves both the inputs and the record: bINOUT is sent
                // false, and no T_OUT key remains, although 0.3 had been typed.
                Assert.DoesNotContain("T_OUT", th.Params.Input.Select(p => p.NickName));
                var json = ((MDataGoo)th.Params.Output[0].VolatileData.AllData(true).Single()).Value.JSon;
                Assert.False((bool)json["bINOUT"]);
                Assert.Null(json["T_OUT"]);
            }
        }

        [Fact]
        public void SheetDialogListsOnlyWhatAUserMayType()
        {
            using (new ApiServer())
            {
                // bINOUT is false from the start, so the Out-of-plane input is already hidden when
                // the dialog opens.
                ApiServer.RunHost(@"{ ""components"": [ { ""id"": ""th"", ""type"": ""Thickness"", ""dropdowns"": { ""bINOUT"": ""false"" } } ] }");
                var th = (CreateThicknessComponent)GrasshopperHost.Program.Placed["th"];
                string[] labels = null;
                AnswerDialog(form =>
                {
                    // The callback only collects the label texts and cancels, so nothing is set on
                    // the component.
                    labels = All(form).OfType<Label>().Select(l => l.Text).ToArray();
                    form.DialogResult = DialogResult.Cancel;
                });
                ((CustomUIAttributes)th.Attributes).PickFromDialog(th);

                // Not the fixed Thickness Type, nor the Out-of-plane Thickness that the unchecked In/Out hides.
                Assert.Equal(new[] { "Thickness ID", "Thickness Name", "In-plane Thickness", "Plate Offset Option", "Local z direction offset value" }, labels);
            }
        }
    }
}

using System;
using System.Linq;
using Grasshopper;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Components;
using Newtonsoft.Json.Linq;
using Rhino.Geometry;
using Xunit;
using static GenWrapper.NorbeviaLink;

namespace GrasshopperNorbeviaLink.Tests
{
    // One component of each base class solved through the Grasshopper stand-in, against the API stand-in.
    [Collection("NorbeviaSettings")]
    public class ComponentBaseTests : IDisposable
    {
        readonly ApiServer _server = new ApiServer();
        readonly GH_Document _doc = new GH_Document();

        /// <summary>
        /// Components that reach their document through Instances.ActiveCanvas see the ones placed
        /// here, such as the moving load code the vehicle component checks against.
        /// </summary>
        public ComponentBaseTests() => Instances.ActiveCanvas.Document = _doc;

        public void Dispose() => _server.Dispose();

        /// <summary>
        /// Each input is matched by Name or NickName. First throws if no input matches, and the
        /// cast throws if that input is not a persistent parameter.
        /// </summary>
        T Place<T>(params (string input, object value)[] inputs) where T : GH_Component, new()
        {
            var component = new T();
            _doc.AddObject(component, false);
            foreach (var (input, value) in inputs)
                ((IGH_PersistentParam)component.Params.Input.First(p => p.Name == input || p.NickName == input)).SetPersistentData(value);
            return component;
        }

        /// <summary>
        /// Errors are asserted first, so a failed solve reports its messages instead of failing on
        /// an empty output. The record is the first item of output 0, flattened and cast to
        /// MDataGoo.
        /// </summary>
        static JObject Record(GH_Component component)
        {
            Assert.Empty(component.RuntimeMessages(GH_RuntimeMessageLevel.Error));
            return ((MDataGoo)component.Params.Output[0].VolatileData.AllData(true).First()).Value.JSon;
        }

        [Fact]
        public void MComponentBase3_LaneItemsTakeTheDefaultsOfTheirParameters()
        {
            // Only the element number is set, so 0.5 and false below are the parameters' own
            // defaults.
            var lane = Place<CreateLaneItemsofTrafficLineLanesComponent>(("Element No.", 12));
            _doc.NewSolution(false);

            var json = Record(lane);
            Assert.Equal(12, (int)json["ELEM"]);
            Assert.Equal(0.5, (double)json["CENT_F"]);
            Assert.False((bool)json["SPAN_START"]);
        }

        [Fact]
        public void MComponentBaseMVHL_VehicleRecordCarriesItsFixedDesignCode()
        {
            // This component is given no inputs and is not read; it only has to be in the
            // document.
            Place<CreateMovingLoadCodeComponent>(); // the base checks the vehicle against this code, its first choice KSCE-LSD15
            var vehicle = Place<CreateVehiclesKSCELSD15Component>(("Vehicular Load Name", "V1"), ("Length of Lane Load", 30.0));
            _doc.NewSolution(false);

            var json = Record(vehicle);
            Assert.Equal("V1", (string)json["VEHICLE_LOAD_NAME"]);
            Assert.Equal(13, (int)json["MVLD_CODE"]);
            Assert.False((bool)json["Add_USER_Def"]);
        }

        [Fact]
        public void MComponentBaseResultTable_ButtonFillsTheColumnsFromTheExportedTable()
        {
            new NorbeviaCommand().Post("/DB/NODE", JObject.Parse(@"{""1"": {""X"": 0, ""Y"": 0, ""Z"": 0}, ""2"": {""X"": 5, ""Y"": 0, ""Z"": 0}}"));
            var nodes = Place<CreateElemsofResultTableComponent>(("Elem Ids", 2));
            var table = Place<CreateResultTableDisplacementsComponent>(("Static Load / Load Combination Name & Type", "DL(ST)"));
            ((IGH_PersistentParam)table.Params.Input.First(p => p.Name == "Components of Result Table")).SetPersistentData("Node", "Load", "DX");
            // The wire means the table depends on another component, so the whole document is
            // solved until it settles rather than with one NewSolution.
            table.Params.Input.First(p => p.Name == "Node No. Input").AddSource(nodes.Params.Output[0]);
            Assert.True(_doc.SolveUntilQuiet(10000));
            // Solving alone fetches nothing, and the NODE column stays empty until the button is
            // clicked.
            Assert.Empty(table.Params.Output.First(p => p.Name == "NODE").VolatileData.AllData(true));

            table.OnButtonClick();
            Assert.True(_doc.SolveUntilQuiet(10000));

            // Joins all items of the named output with commas, so one row for node 2 gives "2".
            string Column(string name) => string.Join(",", table.Params.Output.First(p => p.Name == name).VolatileData.AllData(true));
            Assert.Equal("2", Column("NODE"));
            Assert.Equal("DL(ST)", Column("LOAD"));
            Assert.Equal("0", Column("DX"));
        }

        [Fact]
        public void MToolComponentBase_DeleteRunsOnlyOnTheButton()
        {
            new NorbeviaCommand().Post("/DB/NODE", JObject.Parse(@"{""7"": {""X"": 0, ""Y"": 0, ""Z"": 0}, ""8"": {""X"": 1, ""Y"": 0, ""Z"": 0}}"));
            var delete = Place<CreateDeleteComponent2>(("Command", "NODE"), ("IDs", "7"));
            _doc.NewSolution(false);
            // Both nodes are still stored after a plain solve, which shows the delete waits for
            // the button.
            Assert.Equal(2, ApiServer.Table("NODE").Count);

            delete.OnButtonClick();

            // Only node 8 is left after the click, and Result holds exactly one item.
            Assert.Equal(new[] { "8" }, ApiServer.Table("NODE").Properties().Select(p => p.Name));
            Assert.Equal("True", delete.Params.Output.First(p => p.Name == "Result").VolatileData.AllData(true).Single().ToString());
        }

        [Fact]
        public void MComponentBase_UpdateNowSendsTheNodesOfTheDocument()
        {
            Place<CreateNodeComponent>(("Coordinate", new Point3d(2, 3, 4)));
            _doc.NewSolution(false);
            // The node component on its own sends nothing to the server.
            Assert.Empty(ApiServer.Table("NODE"));

            // Once UpdateNow is true, the document's node at (2, 3, 4) reaches the server as X, Y
            // and Z.
            Place<UpdateComponent>(("UpdateNow", true));
            _doc.NewSolution(false);

            var node = (JObject)ApiServer.Table("NODE").Properties().Single().Value;
            Assert.Equal(new[] { 2.0, 3, 4 }, new[] { (double)node["X"], (double)node["Y"], (double)node["Z"] });
        }
    }
}

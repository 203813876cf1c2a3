/*
 * Solves a single Node component in a bare GH_Document and checks the JSON coordinates of the
 * record it outputs. Also checks that both record wrapper types, MDataGoo and MObjectGoo, cast to
 * a GH_Integer holding their key.
 */
using System.Linq;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using GrasshopperNorbeviaLink.Components;
using Newtonsoft.Json.Linq;
using Rhino.Geometry;
using Xunit;

namespace GrasshopperNorbeviaLink.Tests
{
    public class NodeComponentTests
    {
        [Fact]
        public void NodeComponentOutputsThePointAsNodeRecord()
        {
            // A fresh document set as the active canvas document, so the component solves without
            // the host program.
            var doc = new GH_Document();
            Instances.ActiveCanvas.Document = doc;
            var node = new CreateNodeComponent();
            doc.AddObject(node, false);
            // Only the input named Coordinate is filled; the node's other inputs keep their
            // defaults.
            var coordinate = node.Params.Input.First(p => p.Name == "Coordinate");
            ((IGH_PersistentParam)coordinate).SetPersistentData(new Point3d(1.5, -2, 7.25));

            // false solves only expired objects, and the newly added node is one of them.
            doc.NewSolution(false);

            Assert.Empty(node.RuntimeMessages(GH_RuntimeMessageLevel.Error));
            // One point gives exactly one record; Single fails if the output holds more or none.
            var goo = (MDataGoo)node.Params.Output[0].VolatileData.AllData(true).Single();
            var json = goo.Value.JSon;
            Assert.Equal(1.5, (double)json["X"]);
            Assert.Equal(-2, (double)json["Y"]);
            Assert.Equal(7.25, (double)json["Z"]);
        }

        // Grasshopper asks a record for an integer with a default (null) target, as when a Node output feeds a NODE input.
        [Fact]
        public void RecordsGiveTheirIdToAnIntegerInput()
        {
            // The out target starts null, which is how Grasshopper asks when a record output feeds
            // an integer input. The MData key 5 comes back as the integer.
            Assert.True(((IGH_Goo)new MDataGoo(new MData(System.Guid.Empty, "Node") { Key = 5 })).CastTo(out GH_Integer id));
            Assert.Equal(5, id.Value);
            // An MObject gives its id, here 7, from its second constructor argument.
            Assert.True(((IGH_Goo)new MObjectGoo(new MObject("NODE", 7, new JObject()))).CastTo(out id));
            Assert.Equal(7, id.Value);
        }
    }
}

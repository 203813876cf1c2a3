using System.Linq;
using Grasshopper;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Components;
using Rhino.Geometry;
using Xunit;

namespace GrasshopperNorbeviaLink.Tests
{
    public class NodeComponentTests
    {
        [Fact]
        public void NodeComponentOutputsThePointAsNodeRecord()
        {
            var doc = new GH_Document();
            Instances.ActiveCanvas.Document = doc;
            var node = new CreateNodeComponent();
            doc.AddObject(node, false);
            var coordinate = node.Params.Input.First(p => p.Name == "Coordinate");
            ((IGH_PersistentParam)coordinate).SetPersistentData(new Point3d(1.5, -2, 7.25));

            // A newly added object starts expired, so the node is solved even though this solution
            // does not expire all objects.
            doc.NewSolution(false);

            Assert.Empty(node.RuntimeMessages(GH_RuntimeMessageLevel.Error));
            // One point in gives one record out; X, Y and Z are read as doubles, including the
            // negative Y.
            var goo = (MDataGoo)node.Params.Output[0].VolatileData.AllData(true).Single();
            var json = goo.Value.JSon;
            Assert.Equal(1.5, (double)json["X"]);
            Assert.Equal(-2, (double)json["Y"]);
            Assert.Equal(7.25, (double)json["Z"]);
        }
    }
}

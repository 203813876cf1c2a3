using System;
using System.Drawing;
using Grasshopper.Kernel;

namespace GrasshopperNorbeviaLink
{
    /// <summary>
    /// The plug-in's identity, which Grasshopper reads when it loads the assembly.
    /// </summary>
    public class GrasshopperNorbeviaLinkInfo : GH_AssemblyInfo
    {
        public override string Name => AppUtil.AppName;
        public override string Description => "Builds Norbevia analysis models from Grasshopper and reads their results through the Norbevia API.";
        public override Guid Id => new Guid("095DB90A-4756-4BFF-B71F-368702163D4D");
        public override Bitmap Icon => Properties.Resources.ico24_grasshopper_builder;
        public override string AuthorName => AppUtil.CompanyName;
        public override string Version => AppUtil.Version;
    }
}

/*
 * Derives from MData and adds nothing, behaving exactly as MData.
 */
using Grasshopper.GUI.HTML;
using Newtonsoft.Json.Linq;

namespace GrasshopperNorbeviaLink.Components
{
    class MSectOffset : MData
    {
    }
}

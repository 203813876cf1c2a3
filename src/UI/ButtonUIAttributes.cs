using System;
using Grasshopper.Kernel;

namespace GrasshopperNorbeviaLink.UI
{
    /// <summary>
    /// A component with one button under its body that calls the given action.
    /// </summary>
    public class ButtonUIAttributes : CustomUIAttributes
    {
        public ButtonUIAttributes(GH_Component owner, string text, Action clickButton, string spacerText)
            : base(owner, null, clickButton, text, spacerText)
        { }
    }
}

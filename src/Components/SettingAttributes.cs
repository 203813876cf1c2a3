using System.Windows.Forms;
using GrasshopperNorbeviaLink.UI;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// The Setting component's button: opens the settings dialog and re-solves the component after OK.
    /// </summary>
    public class SettingAttributes : ButtonUIAttributes
    {
        public SettingAttributes(NorbeviaSettingComponent owner) : base(owner, "Setting", () =>
        {
            using (var form = new APISettingForm())
            {
                if (form.ShowDialog() == DialogResult.OK)
                    owner.ExpireSolution(true);
            }
        }, "")
        { }
    }
}

/*
 * Base for Grasshopper components that show a Run button and take their exposure from a global
 * setting. A click sets the pressed flag and expires the solution, and the flag is cleared after
 * every solve, so ButtonPressed stays true only until the next solve finishes.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.UI;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// 컴포넌트 Base
    /// </summary>
    public abstract class MToolComponentBase : GH_Component
    {
        public virtual GH_Exposure ExposureCivil { get; }
        public virtual GH_Exposure ExposureGen { get; }
        public override GH_Exposure Exposure
        {
            get
            {
                if (OptionBase<NorbeviaSettingOption>.INSTANCE.ForGen)
                    return ExposureGen;
                return ExposureCivil;
            }
        }

        bool _buttonPressed = false;
        public bool ButtonPressed => _buttonPressed;
        public void SetButtonPressed(bool pressed)
            => _buttonPressed = pressed;

        public MToolComponentBase(string name, string nickname, string description, string category, string subcategory) : base(name, nickname, description, category, subcategory)
        {
        }

        protected override void AfterSolveInstance()
        {
            // Cleared before the base call, so later solves not started by a click see false.
            _buttonPressed = false;
            base.AfterSolveInstance();
        }

        public override void CreateAttributes()
        {
            m_attributes = new ButtonUIAttributes(this, "Run", OnButtonClick, "");

        }
        public virtual void OnButtonClick()
        {
            _buttonPressed = true;
            ExpireSolution(true);
        }
    }
}

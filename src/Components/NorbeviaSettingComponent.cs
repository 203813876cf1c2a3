/*
 * Checks the server connection on each solve and outputs the stored API URL and key plus the raw
 * connection response. A failed connection, an unverified key or a status other than connected
 * raises an error on the component instead. Every solve re-arms a five-minute one-shot timer whose
 * callback expires the component on the UI thread, so the check repeats. NorbeviaSettingOption
 * holds the shared settings read here, with their defaults.
 */
using System;
using Grasshopper.Kernel;
using Grasshopper;
using GrasshopperNorbeviaLink.Base;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;
using System.Timers;

namespace GrasshopperNorbeviaLink.Components
{
    public class NorbeviaSettingComponent : MComponentBase
    {
        public NorbeviaSettingComponent() : base("Norbevia Setting", "MSetting", "", "Norbevia", "Tools")
        { }

        public override GH_Exposure ExposureCivil => GH_Exposure.primary;

        public override GH_Exposure ExposureGen => GH_Exposure.primary;

        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_apps_api_apisettings;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {

        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter("API URL", "APIURL", "", GH_ParamAccess.item);
            pManager.AddTextParameter("API Key", "APIKey", "", GH_ParamAccess.item);
            pManager.AddTextParameter("Status", "STATUS", "", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            var newmodel = NorbeviaModelManger.Instance.CheckConnection();

            // The timer is armed before the checks, so a failing connection is also retried on the
            // next tick.
            RunTimer();

            if(newmodel == null)
            {
                throw new Exception("Cannot connect to the server");
            }

            // A missing or non-boolean keyVerified counts as unverified.
            if(bool.TryParse(newmodel["keyVerified"]?.ToString(), out var verified) == false
                || verified == false)
            {
                throw new Exception("Invalid API Key");
            }

            // A missing status falls through to false and counts as not connected, and the
            // comparison ignores case.
            if (!(newmodel["status"]?.ToString().Equals("connected", StringComparison.OrdinalIgnoreCase) ??  false))
            {
                throw new Exception("Not connected");
            }


            var gNorbeviaSetting = NorbeviaSettingOption.INSTANCE;
            DA.SetData(0, gNorbeviaSetting.APIURL);
            DA.SetData(1, gNorbeviaSetting.APIKey);
            // The whole connection response is output as text.
            DA.SetData(2, newmodel.ToString());
        }

        private void RunTimer()
        {
            if (_timer != null) //timer 중복 제거
            {
                _timer.Stop();
                _timer.Enabled = false;
                _timer.Dispose();
                _timer = null;
            }

            const int delayResolution = 300000; //5분
            _timer = new System.Timers.Timer(delayResolution);
            _timer.Elapsed += TimerElapsed;
            _timer.Enabled = true;
            // One-shot: each elapse triggers a solve, which creates the next timer.
            _timer.AutoReset = false;
        }

        private void TimerElapsed(object sender, ElapsedEventArgs e)
        {
            // System.Timers raises Elapsed on a thread-pool thread, so the expiry is marshalled
            // onto the editor's UI thread.
            Instances.DocumentEditor.Invoke(new Action(() => {
                ExpireSolution(true);
            }));
        }

        System.Timers.Timer _timer;

        public override void CreateAttributes()
        {
            m_attributes = new SettingAttributes(this);

        }
    }

    [System.Reflection.Obfuscation(Feature = "renaming", Exclude = true)]
    public class NorbeviaSettingOption : OptionBase<NorbeviaSettingOption>
    {

        public string APIURL { get; set; }
        public string APIKey { get; set; }

        public string Language { get; set; } = "en";
        public double LengthTol { get; set; } = 1.0;

        public bool RealTimeUpdate { get; set; } = true;

        public bool ForGen { get; set; } = false;

        public string SectionServiceURL { get; set; } = "https://moa.lanvofen.com/backend/python-executor";


    }

}

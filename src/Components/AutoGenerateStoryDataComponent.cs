/*
 * Builds a request for the /OPE/STOR operation from seismic and wind eccentricity settings and,
 * when the component's button is pressed, sends it and reads the story table back. Every solve
 * outputs the request as an MData object on REQUEST, carrying the component name and a BODY shaped
 * as {"Argument":{"SEIS_ECC":{...},"WIND_ECC":{...}}}. On a press it reads /DB/STOR through
 * NorbeviaCommand and writes a two-story default table if none exists. It then POSTs the same body
 * to the configured base URL joined with /OPE/STOR, reads /DB/STOR again and lists the stories on
 * the second output. Any exception on that path becomes an error message on the component.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GrasshopperNorbeviaLink.Components
{
    using Grasshopper.Kernel;

    using GrasshopperNorbeviaLink.UI;
    using System.Windows.Forms;
    using Grasshopper.Kernel.Types;
    using Newtonsoft.Json.Linq;
    using GrasshopperNorbeviaLink.LocalDB;
    using static GenWrapper.NorbeviaLink;

    public class AutoGenerateStoryDataComponent : MToolComponentBase
    {
        public override Guid ComponentGuid
        {
            get { return new Guid("{80E8CC9D-3B9C-48D6-94F4-B85AFFA40937}"); }
        }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_tools_commandshell_mctcommandshell;
        public AutoGenerateStoryDataComponent()
          : base("Auto Generate Story Data", "Auto Generate Story Data", "Auto Generate Story Data", "Norbevia", ComponentTool.GetTabName("STRUCTURE"))
        { }

        /// <summary>
        /// Hidden in the Civil exposure; shown in the primary group of the Gen exposure below.
        /// </summary>
        public override GH_Exposure ExposureCivil
        {
            get { return GH_Exposure.hidden; }
        }

        public override GH_Exposure ExposureGen
        {
            get { return GH_Exposure.primary; }
        }

        protected override
            void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // All four inputs use item access. SolveInstance looks them up by these names, so
            // renaming one here also means changing its GetData call.
            pManager.AddBooleanParameter("INC_SEIS_ECC", "Include Seismic Accidental Eccentricity", "Include Seismic Accidental Eccentricity", GH_ParamAccess.item);
            pManager.AddNumberParameter("SEIS_ECC_VALUE", "SEIS_ECC_VALUE(%)", "Value of Seismic Accidental Eccentricity(%)", GH_ParamAccess.item);
            pManager.AddBooleanParameter("INC_WIND_ECC", "Include Wind Eccentricity", "Include Wind Eccentricity", GH_ParamAccess.item);
            pManager.AddNumberParameter("WIND_ECC_VALUE", "WIND_ECC_VALUE(%)", "Value of Wind Eccentricity(%)", GH_ParamAccess.item);
        }

        protected override
            void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            // Output 0 carries the request on every solve. Output 1 is filled by index in
            // SolveInstance, and only after a button run finds stories.
            pManager.AddGenericParameter("REQUEST", "Request", "Request", GH_ParamAccess.item);
            pManager.AddParameter(new MObjectParam(InstDescDefs.MObjectDesc, GH_ParamAccess.list));
        }
        public override void CreateAttributes()
        {
            // The attributes are given OnButtonClick, a handler inherited from the base class.
            // SolveInstance does its network work only while ButtonPressed is set.
            m_attributes = new CustomUIAttributes(this, null, OnButtonClick);
        }
        protected override
            void SolveInstance(IGH_DataAccess DA)
        {
            // inputs data verification
            bool incSeisEcc = false;
            // The return values of GetData are not checked, so an input with no data leaves its
            // default (false or 0) in the request.
            DA.GetData("INC_SEIS_ECC", ref incSeisEcc);
            double seisEcc = 0;
            DA.GetData("SEIS_ECC_VALUE", ref seisEcc);
            bool incWindEcc = false;
            DA.GetData("INC_WIND_ECC", ref incWindEcc);
            double windEcc = 0;
            DA.GetData("WIND_ECC_VALUE", ref windEcc);

            // JSON body building
            var seisEccJson = new JObject();
            seisEccJson["INC_SEIS_ECC"] = incSeisEcc;
            seisEccJson["SEIS_ECC_VALUE"] = seisEcc;
            var windEccJson = new JObject();
            windEccJson["INC_WIND_ECC"] = incWindEcc;
            windEccJson["WIND_ECC_VALUE"] = windEcc;

            // The two groups are nested under Argument, and Argument under BODY. The same bodyJson
            // is both stored in the REQUEST output and posted below.
            var argumentJson = new JObject();
            argumentJson["SEIS_ECC"] = seisEccJson;
            argumentJson["WIND_ECC"] = windEccJson;

            var bodyJson = new JObject();
            bodyJson["Argument"] = argumentJson;
            string api = "/OPE/STOR";

            // Data declaration
            MData data = new MData(InstanceGuid, this.Name);
            // APIKEY holds the component name rather than an endpoint path. The endpoint for this
            // tool is the local api string.
            data.APIKEY = this.Name;
            data.IsToolComp = true;

            // Set JSON
            data.JSon["COMPONENT NAME"] = this.Name;
            data.JSon["BODY"] = bodyJson;

            // Output
            DA.SetData("REQUEST", new MDataGoo(data));


            // Everything above runs on every solve, so REQUEST is always produced. The database
            // reads and the POST below run only while the button is pressed.
            if (!ButtonPressed) return;

            var op = NorbeviaSettingOption.INSTANCE;
            var apiKey = op.APIKey;
            var apiBaseUrl = op.APIURL;

            try
            {
                // Get / Put API
                NorbeviaCommand mCmd = new NorbeviaCommand("");

                JObject result;

                // check /DB/STOR
                if (!mCmd.Get("/DB/STOR", out result))
                {
                    // Thrown into the catch at the end, which turns the message into a runtime
                    // error; outputs already set stay set.
                    throw new Exception("Can't get story data");
                }

                JObject storData = result["STOR"] as JObject;
                // A missing STOR key and an empty STOR object are both treated as having no
                // stories.
                if (storData == null || storData.Count == 0)
                {
                    // If there is no /DB/STOR data
                    JObject defaultStory = JObject.Parse(@"{
                        ""Assign"": {
                            ""1"": {
                                ""STORY_NAME"": ""1F"",
                                ""STORY_LEVEL"": 0,
                                ""bFLOOR_DIAPHRAGM"": false,
                                ""WIND_FLOOR_WIDTH_X"": 36,
                                ""WIND_FLOOR_WIDTH_Y"": 27.6,
                                ""WIND_CENTER_X"": 18,
                                ""WIND_CENTER_Y"": 13.8,
                                ""WIND_ECCENT_X"": 5.4,
                                ""WIND_ECCENT_Y"": 4.14,
                                ""SEIS_ACC_ECCENT_X"": 1.8,
                                ""SEIS_ACC_ECCENT_Y"": 1.38,
                                ""SEIS_INHERENT_ECCENT_X"": 0,
                                ""SEIS_INHERENT_ECCENT_Y"": 0,
                                ""SEIS_TORSIONAL_AMP_FACTOR_X"": 1,
                                ""SEIS_TORSIONAL_AMP_FACTOR_Y"": 1
                            },
                            ""2"": {
                                ""STORY_NAME"": ""2F"",
                                ""STORY_LEVEL"": 5,
                                ""bFLOOR_DIAPHRAGM"": true,
                                ""WIND_FLOOR_WIDTH_X"": 36,
                                ""WIND_FLOOR_WIDTH_Y"": 29.1,
                                ""WIND_CENTER_X"": 18,
                                ""WIND_CENTER_Y"": 14.55,
                                ""WIND_ECCENT_X"": 5.4,
                                ""WIND_ECCENT_Y"": 4.365,
                                ""SEIS_ACC_ECCENT_X"": 1.8,
                                ""SEIS_ACC_ECCENT_Y"": 1.455,
                                ""SEIS_INHERENT_ECCENT_X"": 0,
                                ""SEIS_INHERENT_ECCENT_Y"": 0,
                                ""SEIS_TORSIONAL_AMP_FACTOR_X"": 1,
                                ""SEIS_TORSIONAL_AMP_FACTOR_Y"": 1
                            }
                        }
                    }");

                    // The default table has two stories, keyed "1" and "2", named 1F and 2F at
                    // levels 0 and 5, with the rigid diaphragm off on 1F and on on 2F.
                    mCmd.Put("/DB/STOR", defaultStory, false);
                }

                // Split URL
                string[] segments = (apiBaseUrl + api).Split('/');
                Stack<string> urlParts = new Stack<string>();
                // handling '/'
                foreach (string segment in segments)
                {
                    if (segment == "..")
                    {
                        if (urlParts.Count > 0)
                        {
                            urlParts.Pop();
                        }
                    }
                    else
                    {
                        urlParts.Push(segment);
                    }
                }

                // Generate URL
                string url = string.Join("/", urlParts.Reverse());

                // Request
                System.Net.WebRequest req = System.Net.WebRequest.Create(url);
                req.Method = "POST";
                req.ContentType = "application/json";
                // The MAPI-Key header is added only when the configured key is non-empty.
                if (apiKey.Length > 0)
                {
                    req.Headers.Add("MAPI-Key", apiKey);
                }

                // The JObject is written as its JSON text. Disposing the writer closes the request
                // stream before GetResponse is called.
                using (var writer = new System.IO.StreamWriter(req.GetRequestStream()))
                {
                    Console.WriteLine(bodyJson);
                    writer.Write(bodyJson);
                }

                // GetResponse throws on a failed HTTP status, so a rejected request ends in the
                // catch below instead of reaching the second database read.
                using (var reader = new System.IO.StreamReader(
                  req.GetResponse().GetResponseStream()))
                {
                    string respondString = reader.ReadToEnd();
                }

                // /DB/STOR is read a second time, so the output reflects what the POST left in the
                // database.
                if (!mCmd.Get("/DB/STOR", out result))
                {
                    throw new Exception("Can't get story data");
                }
                storData = result["STOR"] as JObject;

                // The story output is set only when the re-read table has at least one entry;
                // otherwise output 1 stays empty.
                if (storData.Count > 0)
                {
                    // RELOAD DB
                    var storyDataList = MObject.Parse(result).Select(x => new MObjectGoo(x)).ToList();
                    DA.SetDataList(1, storyDataList);
                }

                // logging
                LogSender.SendLog(Name, InstanceGuid);
            }
            catch (Exception ex)
            {
                // Failures from the database calls, the URL or the HTTP exchange all end here as a
                // single error message.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, ex.Message);
            }
        }

    }
}

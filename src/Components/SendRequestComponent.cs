/*
 * Grasshopper component that sends a request to the API set in NorbeviaSettingOption.INSTANCE. It
 * joins the command onto APIURL, resolves ".." segments and outputs the resulting address. GET
 * goes through WebClient and its body is reparsed as JSON, while any other method string goes
 * through WebRequest with the JSON input written as the body. The MAPI-Key header is added only
 * when the stored key is non-empty. Exceptions thrown inside the try block become the RESULT text,
 * and LogSender runs only after a request completes.
 */
using Grasshopper.Kernel;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using GrasshopperNorbeviaLink.Properties;
using GrasshopperNorbeviaLink;

namespace GrasshopperNorbeviaLink.Components
{
    public class SendRequestComponent : GH_Component
    {
        public override Guid ComponentGuid => new Guid("{80E8CC9D-3B9C-48D6-94F4-B85A46A40937}");

        protected override Bitmap Icon => Resources.ico24_tools_commandshell_mctcommandshell;

        public SendRequestComponent() : base("Send Request", "Send Request", "Send Request", "Norbevia", ComponentTool.GetTabName("Tools")) {}

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("COMMAND", "Command", "Command", GH_ParamAccess.item);
            pManager.AddTextParameter("JSON", "JSON", "JSON", GH_ParamAccess.item);
            // Only JSON is optional, so the component runs with just COMMAND and METHOD, and an
            // empty JSON input leaves an empty JObject.
            pManager[pManager.ParamCount - 1].Optional = true;
            pManager.AddTextParameter("METHOD", "Request Method", "Request Method(Get/Post/Put)", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter("RESULT", "Result", "Result", GH_ParamAccess.item);
            pManager.AddTextParameter("ADDRESS", "Address", "Address", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            String method_type = "";
            DA.GetData("METHOD", ref method_type);

            String post_data = "";
            DA.GetData("JSON", ref post_data);
            JObject json = new JObject();
            // Parsing happens before the try block, so malformed JSON text is not caught by the
            // handler below.
            if(!string.IsNullOrEmpty(post_data))
            {
                json = JObject.Parse(post_data);
            }
                
            String command_mapi = "";
            DA.GetData("COMMAND", ref command_mapi);

            NorbeviaSettingOption option = NorbeviaSettingOption.INSTANCE;
            string apikey = option.APIKey;
            string apiurl = option.APIURL;

            try
            {
                // The command is concatenated directly to APIURL and then split on '/', so a ".."
                // part drops the previous segment. For example, "base/api/" plus "db/../ope"
                // splits to base, api, db, .., ope and ends as "base/api/ope". Empty parts are
                // kept, so a "//" survives.
                string[] splitAddress = (apiurl + command_mapi).Split('/');
                Stack<string> stack = new Stack<string>();

                foreach (var part in splitAddress)
                {
                    if (part == "..")
                    {
                        // A ".." with nothing left to remove is ignored rather than failing.
                        if (stack.Count > 0)
                        {
                            stack.Pop();
                        }
                    }
                    else
                    {
                        stack.Push(part);
                    }
                }

                // The stack enumerates newest first, so Reverse restores the original segment
                // order before joining.
                var resultAddress = string.Join("/", stack.Reverse());
                DA.SetData("ADDRESS", new Grasshopper.Kernel.Types.GH_String(resultAddress));
                // Only GET is matched case-insensitively, and any other value is passed unchanged
                // to WebRequest.Method.
                if (method_type.ToUpper() == "GET")
                {
                    using (WebClient client = new WebClient())
                    {
                        // Set Header
                        if (apikey.Length > 0)
                            client.Headers.Add("MAPI-Key", apikey);
                        // The response must be a JSON object, and ToString writes it back
                        // indented. A body that is not an object throws into the catch.
                        JObject responseJSON = JObject.Parse(new StreamReader(client.OpenRead(resultAddress)).ReadToEnd());

                        // Result
                        DA.SetData("RESULT", new Grasshopper.Kernel.Types.GH_String(responseJSON.ToString()));
                    }
                }
                else
                {
                    WebRequest request = WebRequest.Create(resultAddress);
                    request.Method = method_type;
                    request.ContentType = "application/json";
                    // Set Header
                    if (apikey.Length > 0)
                        request.Headers.Add("MAPI-Key", apikey);
                    // The body is written for every non-GET method, and an empty JObject is sent
                    // as {}.
                    using (StreamWriter writer = new StreamWriter(request.GetRequestStream()))
                    {
                        // write JSON
                        Console.WriteLine(json);
                        writer.Write(json);
                    }

                    // Unlike the GET branch, this response text is returned without parsing.
                    using (StreamReader reader = new StreamReader(request.GetResponse().GetResponseStream()))
                    {
                        // Read JSON
                        var responseText = reader.ReadToEnd();
                        // Result
                        DA.SetData("RESULT", new Grasshopper.Kernel.Types.GH_String(responseText));
                    }
                }

                LogSender.SendLog(this.Name, InstanceGuid, method_type, command_mapi);
            }
            catch (Exception e)
            {
                // Only the exception message is kept, and ADDRESS has already been set if the
                // failure came after address resolution.
                DA.SetData("RESULT", new Grasshopper.Kernel.Types.GH_String(e.Message));
            }

        }
    }
}

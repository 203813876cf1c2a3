using System;
using System.IO;
using Newtonsoft.Json;

namespace GrasshopperNorbeviaLink
{
    /// <summary>
    /// Options stored by member name: one JSON file per option type in AppUtil's option folder,
    /// loaded once; defaults when there is no readable file.
    /// </summary>
    public class OptionBase<T> where T : OptionBase<T>, new()
    {
        static T _instance;
        public static T INSTANCE => _instance ?? (_instance = Load());

        static string FilePath => Path.Combine(AppUtil.GetOptionPath(), typeof(T).Name + ".json");

        static T Load()
        {
            try { return JsonConvert.DeserializeObject<T>(File.ReadAllText(FilePath)) ?? new T(); }
            catch (Exception) { return new T(); }
        }

        public void Write()
        {
            Directory.CreateDirectory(AppUtil.GetOptionPath());
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(this, Formatting.Indented));
        }
    }
}

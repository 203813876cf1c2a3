/*
 * Replaces a component's name, description, parameter texts and output texts with entries from a
 * per-language text file. Translate reads the language setting and has BuildLanguageDic load that
 * file into the shared static _lanDic. It then looks up keys that HasValue joins from parts. The
 * dictionary stays cached across calls until Reset clears it, so a changed language or edited file
 * takes effect only after Reset.
 */
using System;
using System.Collections.Generic;

using GrasshopperNorbeviaLink.Components;
using System.IO;

using Grasshopper.Kernel;
using Eto.Forms;

namespace GrasshopperNorbeviaLink.Base
{
    class LanguageManager
    {
        internal static void Translate(MComponentBase3 comp)
        {
            var data = comp.Data;
            var option = NorbeviaSettingOption.INSTANCE;
            if (string.IsNullOrEmpty(option.Language))
                return;
            BuildLanguageDic(option.Language);
            // An empty dictionary means the file was missing or had no usable lines, so nothing is
            // translated.
            if (_lanDic.Count == 0) return;

            // Every lookup key starts with the component data name, e.g. "Beam::NAME", or
            // "Beam::Width::FULLNAME" for a parameter keyed Width.
            string key = data.Name;

            string txt;

            if(HasValue(_lanDic, out txt, key, "NAME"))
            {
                comp.Name = txt;
            }

            if (HasValue(_lanDic, out txt, key, "DESC"))
            {
                comp.Description = txt;
            }

            foreach (var item in data.GetParameterList())
            {
                if (HasValue(_lanDic, out txt, key, item.Key, "FULLNAME"))
                {
                    item.FullName = txt;
                }

                if (HasValue(_lanDic, out txt, key, item.Key, "DESC"))
                {
                    item.Desc = txt;
                }
            }

            if (HasValue(_lanDic, out txt, key, "OUTPUT_FULLNAME"))
            {
                data.Output.FullName = txt;
            }

            if (HasValue(_lanDic, out txt, key, "OUTPUT_DESC"))
            {
                data.Output.Desc = txt;
            }

            if (HasValue(_lanDic, out txt, key, "OUTPUT2_FULLNAME"))
            {
                data.Output.FullName = txt;
            }

            if (HasValue(_lanDic, out txt, key, "OUTPUT2_DESC"))
            {
                data.Output.Desc = txt;
            }
        }

        private static bool HasValue(Dictionary<string,string> dic, out string value, params string[] keys)
        {
            value = null;
            // Joins the parts with "::", so ("Beam", "DESC") becomes "Beam::DESC"; value stays
            // null when the key is absent.
            var tKey = keys[0];

            for (int i = 1; i < keys.Length; i++)
            {
                tKey += "::" + keys[i];
            }

            if (dic.ContainsKey(tKey) == false)
                return false;

            value = dic[tKey];
            return true;
        }

        public static Dictionary<string, string> _lanDic = null;
        private static bool BuildLanguageDic(string language)
        {
            // Returns early once built, even if the file was missing, so the file is read at most
            // once until Reset.
            if (_lanDic != null)
                return true;

            _lanDic = new Dictionary<string, string>();

            string langPath = Path.Combine(AppUtil.GetDataPath(), "Language", language + ".lang");

            if (File.Exists(langPath) == false)
                return false;

            try
            {
                StreamReader sr = new StreamReader(langPath);
                String lan = sr.ReadToEnd();
                sr.Close();

                string[] lines = lan.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                foreach (var line in lines)
                {
                    var id = line.IndexOf("=");
                    // Lines without '=' or starting with it are skipped; only the first '='
                    // splits, so a value may contain more.
                    if (id > 0)
                    {
                        var key = line.Substring(0, id).Trim();
                        if (string.IsNullOrEmpty(key))
                            continue;

                        var value = line.Substring(id + 1).Trim();
                        if (string.IsNullOrEmpty(value))
                            continue;

                        // Quotes are stripped after trimming, so the line Beam::NAME = "Balk"
                        // stores Balk.
                        value = value.Trim("\"".ToCharArray());

                        // A duplicate key makes Add throw; the catch below shows the message, and
                        // lines after it are not loaded while earlier ones stay.
                        _lanDic.Add(key, value);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, MessageBoxType.Information);
                return false;
            }

            return true;
        }

        internal static void Reset()
        {
            // The next Translate then reloads the file for the current language setting.
            _lanDic = null;
        }
    }
}

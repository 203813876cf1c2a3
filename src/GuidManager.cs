/*
 * Maps component and parameter types to fixed GUID strings and parses them on request, giving
 * ComponentGuid overrides such as MObjectParam's a single table to read from.
 */
using System;
using System.Collections.Generic;
using GrasshopperNorbeviaLink.Components;

namespace GrasshopperNorbeviaLink
{
    internal class GuidManager
    {
        static Dictionary<Type, string> _guidDic = new Dictionary<Type, string>()
        {
            { typeof(GetObjectComponent), "E2163700-4C79-4C79-BE2B-DEF12F883BF4" },
            { typeof(MObjectParam), "6A62F4AE-30F6-48CD-883D-AACF90F23BDE" },
            { typeof(GetMObjectPropertiesComponent), "{7DB69271-BF48-47EF-AEDD-485B65EBC518}" },
            { typeof(GrasshopperNorbeviaLink.Components.NorbeviaSettingComponent), "{356045D4-4AB8-4E64-A06C-660288246AC0}" },
            { typeof(UpdateComponent), "{FD0022C4-578F-431A-B921-5E7C0E28D646}" }
        };

        internal static Guid GetGuid(Type type)
        {
            try
            {
                // Trim drops braces at either end, so braced and bare entries in the table parse
                // the same way.
                return new Guid(_guidDic[type].Trim("{}".ToCharArray()));
            }
            catch (Exception)
            {
                // Any failure, whether the type is absent from the table or its string won't
                // parse, is rethrown as a plain Exception naming the type.
                throw new Exception("NO GUID of " + type.ToString());
            }
        }
    }
}

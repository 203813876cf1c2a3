/*
 * Builds a PSC value-shape section from point polygons and nested data inputs. InitializeData
 * declares the inputs. AddUserParameter then expands them into flat MParameter entries, each
 * addressed by a backslash path under SECT_BEFORE. Polygon vertices, the STIFF property set, and
 * the SHEAR_CHECK, QY_FOR_SHEAR and WEB_THICK_FOR_SHEAR arrays are all written into the same
 * MData. The three array inputs are removed once their values have been copied out.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Properties;
using Newtonsoft.Json.Linq;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreatePSCValueComponent : Base.MComponentBase3
    {

        /// <summary>
        /// Flattens the geometry and the nested data parameters into indexed entries on data, and
        /// throws when the outer points are missing.
        /// </summary>
        protected override void AddUserParameter(MData data)
        {
            // Treats points within 1e-6 of each other as the same point, since the tolerance is
            // compared against the squared distance.
            bool Same(Point3d a, Point3d x) => a.DistanceToSquared(x) <= 1e-12;

            // Writes one X and one Y entry per vertex of each polygon; null or empty polygons are
            // skipped, but their index p is still consumed.
            void EmitPolygon(List<List<Point3d>> polys, string polyKey)
            {
                if (polys == null) return;
                for (int p = 0; p < polys.Count; p++)
                {
                    var vtx = polys[p];
                    if (vtx == null || vtx.Count == 0) continue;

                    int count = vtx.Count;
                    // A closing point that repeats the first is dropped. For example, five points
                    // with the last equal to the first give count 4, so vertices 0 to 3 are
                    // emitted.
                    if (count >= 2 && Same(vtx[0], vtx[count - 1])) count--;

                    for (int i = 0; i < count; i++)
                    {
                        var v = vtx[i];
                        // For polygon 1, vertex 2 the keys are "X_1//2" and "Y_1//2". Outer and
                        // inner polygons use the same key pattern; only the path differs.
                        var keyX = $"X_{p}//{i}";
                        var keyY = $"Y_{p}//{i}";
                        // Example path: SECT_BEFORE\SECT_I\OUTER_POLYGON\0\VERTEX\3\X for the
                        // fourth vertex of the first outer polygon.
                        var pathX = $@"SECT_BEFORE\SECT_I\{polyKey}\{p}\VERTEX\{i}\X";
                        var pathY = $@"SECT_BEFORE\SECT_I\{polyKey}\{p}\VERTEX\{i}\Y";

                        data.AddParameter(new MParameter(MParameterInputType.Number, keyX, "", "", pathX, GH_ParamAccess.item, RequireOptionEnum.Required) { Value = v.X });
                        data.AddParameter(new MParameter(MParameterInputType.Number, keyY, "", "", pathY, GH_ParamAccess.item, RequireOptionEnum.Required) { Value = v.Y });
                    }
                }
            }

            // The tree inputs are read back as nested lists, one inner list per polygon; any other
            // shape yields null through the as-casts.
            var outerPoints = data.GetValue("Outer Point") as List<List<Point3d>>;
            var innerPoints = data.GetValue("Inner Point") as List<List<Point3d>>;
            // Outer points are mandatory, but missing inner points are accepted and simply emit
            // nothing.
            if (outerPoints == null) throw new Exception("No Outer Point data");
            EmitPolygon(outerPoints, "OUTER_POLYGON");
            EmitPolygon(innerPoints, "INNER_POLYGON");

            // STIFF holds a nested MData whose parameters are copied into this one.
            var stiff = data.GetParameter("STIFF")?.Value as MData;

            if (stiff != null)
            {
                // CWE counts as on only when it is present and true; a missing CWE value leaves
                // useCWE false.
                bool useCWE = data.TryGetValue<bool>("CWE", out var cwe) && cwe;

                // Case-insensitive set of property keys that are left out of the copy while CWE is
                // on.
                var auto = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
                    {"Iw","w1","w2","w3","w4","Cxy1","Cxy2","Cxy3","Cxy4","Cxz1","Cxz2","Cxz3","Cxz4","YS_YC","ZS_ZC","IP","ZYY","ZZZ"};

                foreach (var item in stiff.GetParameterList())
                {
                    // With CWE on, "iw" or "IW" is skipped just like "Iw", because the set ignores
                    // case.
                    if (useCWE && auto.Contains(item.Key)) continue;

                    string key = item.Key;
                    // On a key clash the copy is renamed with "__AUTO", so an existing entry such
                    // as NAME stays and the copy becomes NAME__AUTO. Entries added earlier in this
                    // same loop also count as clashes.
                    if (data.GetParameter(key) != null)
                    {
                        key = item.Key + "__AUTO";
                    }
                    var p_key = item.JKey;
                    // The copy keeps the item's JKey path and value under the possibly renamed
                    // key.
                    var add = new MParameter(item)
                    {
                        Key = key,
                        JKey = p_key,
                        Value = item.Value
                    };
                    data.AddParameter(add);

                }
                // STIFF is dropped only after its filtered properties have been copied in, and
                // only when CWE is on.
                if (useCWE)
                {
                    data.RemoveParameter("STIFF");
                }
            }

            // Each nested input is flattened before it is removed, so its JSON is still readable
            // at the moment of processing.
            ProcessShearCheckParameter(data, "SHEAR_CHECK", "SHEAR_CHK");
            data.RemoveParameter("SHEAR_CHECK");
            ProcessArrayParameter(data, "QY_FOR_SHEAR", "USE_AUTO_QY", "AUTO_QY");
            data.RemoveParameter("QY_FOR_SHEAR");
            ProcessArrayParameter(data, "WEB_THICK_FOR_SHEAR", "USE_WEB_THICK_SHEAR", "WEB_THICK_SHEAR");
            data.RemoveParameter("WEB_THICK_FOR_SHEAR");
        }

        /// <summary>
        /// Reads the nested input's JSON under SECT_BEFORE and returns quietly at the first missing
        /// level. It adds one bool entry named targetKey + "_BOOL", plus position entries for rows
        /// 0 and 1.
        /// </summary>
        private void ProcessShearCheckParameter(MData data, string componentParamKey, string targetKey)
        {
            var shearCheckValue = data.GetParameter(componentParamKey)?.Value as MData;
            if (shearCheckValue == null) return;

            var jsonString = shearCheckValue.JSon as JObject;
            if (jsonString == null) return;

            var sectBefore = jsonString["SECT_BEFORE"] as JObject;
            if (sectBefore == null) return;

            // USE_AUTO_SHEAR_CHECK_POS 처리
            var useAutoShearCheckPos = sectBefore["USE_AUTO_SHEAR_CHECK_POS"] as JArray;
            if (useAutoShearCheckPos != null && useAutoShearCheckPos.Count > 0)
            {
                var firstUseItem = useAutoShearCheckPos[0] as JArray;
                if (firstUseItem != null)
                {
                    // 값처리
                    bool useClosingAxis = true;
                    // Only the first inner array is inspected. The flag becomes true when any
                    // element is the boolean true: [[false,true]] gives true, while
                    // [[false,false]] or [[]] gives false. Non-boolean elements are ignored.
                    foreach (var item in firstUseItem)
                    {
                        if (item.Type == JTokenType.Boolean && (bool)item)
                        {
                            useClosingAxis = false;
                            break;
                        }
                    }
                    data.AddParameter(new MParameter(MParameterInputType.Bool, $"{targetKey}_BOOL", "", "",
                           $"SECT_BEFORE\\{targetKey}", GH_ParamAccess.item,
                           RequireOptionEnum.Required)
                    { Value = !useClosingAxis });
                }
            }
            // Each position value is duplicated into rows 0 and 1. For example, [[0.2,0.8]] gives
            // SHEAR_CHK_POS_0_0=0.2, SHEAR_CHK_POS_1_0=0.2, SHEAR_CHK_POS_0_1=0.8 and
            // SHEAR_CHK_POS_1_1=0.8.
            var autoShearCheckPos = sectBefore["AUTO_SHEAR_CHECK_POS"] as JArray;
            if (autoShearCheckPos != null && autoShearCheckPos.Count > 0)
            {
                var firstValueItem = autoShearCheckPos[0] as JArray;
                if (firstValueItem != null)
                {
                    for (int i = 0; i < firstValueItem.Count; i++)
                    {
                        // The explicit Json.NET cast throws for a token it cannot convert to
                        // double.
                        var dValue = (double)firstValueItem[i];
                        data.AddParameter(new MParameter(MParameterInputType.Number, $"SHEAR_CHK_POS_0_{i}", "", "",
                            $@"SECT_BEFORE\SHEAR_CHK_POS\0\{i}", GH_ParamAccess.item,
                            RequireOptionEnum.Required)
                        { Value = dValue });
                        data.AddParameter(new MParameter(MParameterInputType.Number, $"SHEAR_CHK_POS_1_{i}", "", "",
                            $@"SECT_BEFORE\SHEAR_CHK_POS\1\{i}", GH_ParamAccess.item,
                            RequireOptionEnum.Required)
                        { Value = dValue });

                    }
                }
            }
        }

        /// <summary>
        /// Generic form of the same flattening, used for the QY and web-thickness inputs. The first
        /// inner array of each named JSON array is copied into rows 0 and 1 under keys like
        /// "USE_AUTO_QY_0_2" with path SECT_BEFORE\USE_AUTO_QY\0\2.
        /// </summary>
        private void ProcessArrayParameter(MData data, string componentParamKey, string useKeyPrefix, string valueKeyPrefix)
        {
            var paramValue = data.GetParameter(componentParamKey)?.Value as MData;
            if (paramValue == null) return;

            var jsonString = paramValue.JSon as JObject;
            if (jsonString == null) return;

            var sectBefore = jsonString["SECT_BEFORE"] as JObject;
            if (sectBefore == null) return;

            // Use 배열 처리
            var useArray = sectBefore[useKeyPrefix] as JArray;
            if (useArray != null && useArray.Count > 0)
            {
                var firstUseItem = useArray[0] as JArray;
                if (firstUseItem != null)
                {
                    for (int i = 0; i < firstUseItem.Count; i++)
                    {
                        // Every element must convert to bool; a token that cannot be converted
                        // makes the cast throw rather than being skipped.
                        var useValue = (bool)firstUseItem[i];
                        data.AddParameter(new MParameter(MParameterInputType.Bool, $"{useKeyPrefix}_0_{i}", "", "",
                            $@"SECT_BEFORE\{useKeyPrefix}\0\{i}", GH_ParamAccess.item,
                            RequireOptionEnum.Required)
                        { Value = useValue });
                        data.AddParameter(new MParameter(MParameterInputType.Bool, $"{useKeyPrefix}_1_{i}", "", "",
                            $@"SECT_BEFORE\{useKeyPrefix}\1\{i}", GH_ParamAccess.item,
                            RequireOptionEnum.Required)
                        { Value = useValue });
                    }
                }
            }

            // Auto 배열 처리
            var autoArray = sectBefore[valueKeyPrefix] as JArray;
            if (autoArray != null && autoArray.Count > 0)
            {
                var firstAutoItem = autoArray[0] as JArray;
                if (firstAutoItem != null)
                {
                    for (int i = 0; i < firstAutoItem.Count; i++)
                    {
                        // Values are cast to double and mirrored into rows 0 and 1 exactly like
                        // the use flags above.
                        var autoValue = (double)firstAutoItem[i];
                        data.AddParameter(new MParameter(MParameterInputType.Number, $"{valueKeyPrefix}_0_{i}", "", "",
                            $@"SECT_BEFORE\{valueKeyPrefix}\0\{i}", GH_ParamAccess.item,
                            RequireOptionEnum.Required)
                        { Value = autoValue });
                        data.AddParameter(new MParameter(MParameterInputType.Number, $"{valueKeyPrefix}_1_{i}", "", "",
                            $@"SECT_BEFORE\{valueKeyPrefix}\1\{i}", GH_ParamAccess.item,
                            RequireOptionEnum.Required)
                        { Value = autoValue });

                    }
                }
            }
        }

        /// <summary>
        /// Exposed in the quinary group under ExposureCivil and hidden under ExposureGen.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.quinary;

        public override GH_Exposure ExposureGen => GH_Exposure.hidden;

        public override Guid ComponentGuid => new Guid("4B49529A-0124-4D9C-B81F-81E24F6CF362"); //{4B49529A-0124-4D9C-B81F-81E24F6CF362}


        public CreatePSCValueComponent() : base("PSC Value Shape", "PSC Value Shape", "PSC Value Shape", "Norbevia", "Properties")
        {
        }

        protected override Bitmap Icon => Resources.icon24_properties_psc_valueshape;

        /// <summary>
        /// Declares the inputs that AddUserParameter later flattens. The names "Outer Point",
        /// "Inner Point", "STIFF", "SHEAR_CHECK", "QY_FOR_SHEAR" and "WEB_THICK_FOR_SHEAR" must
        /// match the lookups there.
        /// </summary>
        protected override void InitializeData(MData data)
        {
            data.Name = "PSC Value Shape";
            data.AddParameter(MParameterInputType.Text, "SECTTYPE", "secttype", "secttype", "",
                GH_ParamAccess.item, RequireOptionEnum.Fixed, "PSC");
            data.AddParameter(MParameterInputType.Text, "SHAPE", "shape", "shape", @"SECT_BEFORE\",
                GH_ParamAccess.item, RequireOptionEnum.Fixed, "VALU");
            // Point inputs use tree access so that each branch can become one polygon.
            data.AddParameter(MParameterInputType.Point, "Outer Point", "Outer Point", "Outer Point", "",
                GH_ParamAccess.tree,
                RequireOptionEnum.DisplayOnly);
            data.AddParameter(MParameterInputType.Point, "Inner Point", "Inner Point", "Inner Point", "",
                GH_ParamAccess.tree,
                RequireOptionEnum.Optional);


            // STIFF carries the condition string "CALC_OPT=FALSE".
            data.AddParameter(MParameterInputType.Data, "STIFF",
                "User Section Properties", "User Section Properties", "",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "CALC_OPT=FALSE");
            data.AddParameter(MParameterInputType.Data, "vSIZE",
                "Param. for Design", "Param. for Design", "",
                GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Data, "SHEAR_CHECK",
                "Shear Check", "Shear Check", "",
                GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Data, "WEB_THICK_FOR_SHEAR",
                "Web Thick. for Shear", "Web Thick. for Shear", "",
                GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Data, "QY_FOR_SHEAR",
                "Qy for Shear", "Qy for Shear", "",
                GH_ParamAccess.item, RequireOptionEnum.Optional, null);
            data.AddParameter(MParameterInputType.Bool, "CALC_OPT", "Calculation options", "Calculation options", "",
                GH_ParamAccess.item, RequireOptionEnum.Optional, true);
            data.AddParameter(MParameterInputType.Bool, "USE_WEB_THICK0", "Web Thick. Check for Torsion", "Web Thick. Check for Torsion", @"SECT_BEFORE\USE_WEB_THICK\0",
                GH_ParamAccess.item, RequireOptionEnum.Required, false);
            // WEB_THICK0 carries the condition "USE_WEB_THICK0=FALSE", linking it to the flag
            // above.
            data.AddParameter(MParameterInputType.Number, "WEB_THICK0", "Web Thick. Value for Torsion", "Web Thick. Value for Torsion", @"SECT_BEFORE\WEB_THICK\0",
                GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", @"USE_WEB_THICK0=FALSE");
            // Index 1 of both web-thickness arrays is Fixed at false and 0, so only index 0 can be
            // changed by the user.
            data.AddParameter(MParameterInputType.Bool, "USE_WEB_THICK1", "Web Thick. Check for Torsion", "Web Thick. Check for Torsion", @"SECT_BEFORE\USE_WEB_THICK\1",
                GH_ParamAccess.item, RequireOptionEnum.Fixed, false);
            data.AddParameter(MParameterInputType.Number, "WEB_THICK1", "Web Thick. Value for Torsion", "Web Thick. Value for Torsion", @"SECT_BEFORE\WEB_THICK\1",
                GH_ParamAccess.item, RequireOptionEnum.Fixed, 0);
            data.Output = new MParameter(MParameterInputType.Data, "PSC Value Shape", "PSC Value Shape", "PSC Value Shape", "PSC Value Shape", GH_ParamAccess.item, RequireOptionEnum.Required);
        }
    }
}

/*
 * Grasshopper component for entering a user-defined section's stiffness and design values by hand
 * and emitting them as one data item. Every input is a number with default 0 and the TableOnly
 * option. Each input carries a backslash path under SECT_BEFORE\SECT_I: single stiffness values
 * sit under STIFF, perimeters directly under SECT_I, and centroid and section moduli under DESIGN.
 * The grouped values Y, Z, W, CXY and CXZ have four entries each, whose names count 1 to 4 while
 * their path slots count 0 to 3. Runtime behaviour is inherited from MComponentBase3.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateStiffnessforPSCValueComponent:MComponentBase3
    {
        /// <summary>
        /// The component is placed in the tertiary group in both the civil and Gen layouts, unlike
        /// PSC-Value-Qy, which is hidden from Gen.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.tertiary;
        public override GH_Exposure ExposureGen => GH_Exposure.tertiary;
        /// <summary>
        /// Grasshopper identifies saved component instances by this GUID, so changing it would stop
        /// existing definitions from finding this component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("51D87C07-1F51-4515-B7ED-320276B6160B");
        
        public CreateStiffnessforPSCValueComponent(): 
            base("User Section Properties", "User Section Properties", "User Section Properties", "Norbevia", "Properties")
        {
            
        }
        
        protected override Bitmap Icon => Properties.Resources.ico24_properties_usersectionproperties;
        protected override void InitializeData(MData data)
        {
            data.Name = "User Section Properties";
            // Paths ending in a bare backslash have no slot index. AREA through QZB, and the later
            // single values under STIFF, share the identical string SECT_BEFORE\SECT_I\STIFF\ and
            // differ only by their keys.
            data.AddParameter(MParameterInputType.Number, "AREA", "Area", "Area", "SECT_BEFORE\\SECT_I\\STIFF\\", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            data.AddParameter(MParameterInputType.Number, "ASY", "Asy", "Asy", "SECT_BEFORE\\SECT_I\\STIFF\\", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            data.AddParameter(MParameterInputType.Number, "ASZ", "Asz", "Asz", "SECT_BEFORE\\SECT_I\\STIFF\\", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            // The keys RXX, RYY and RZZ are shown under the labels Ixx, Iyy and Izz, so search by
            // the first string when tracing these values.
            data.AddParameter(MParameterInputType.Number, "RXX", "Ixx", "Ixx", "SECT_BEFORE\\SECT_I\\STIFF\\", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            data.AddParameter(MParameterInputType.Number, "RYY", "Iyy", "Iyy", "SECT_BEFORE\\SECT_I\\STIFF\\", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            data.AddParameter(MParameterInputType.Number, "RZZ", "Izz", "Izz", "SECT_BEFORE\\SECT_I\\STIFF\\", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            data.AddParameter(MParameterInputType.Number, "CYP", "Cyp", "Cyp", "SECT_BEFORE\\SECT_I\\STIFF\\", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            data.AddParameter(MParameterInputType.Number, "CYM", "Cym", "Cym", "SECT_BEFORE\\SECT_I\\STIFF\\", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            data.AddParameter(MParameterInputType.Number, "CZP", "Czp", "Czp", "SECT_BEFORE\\SECT_I\\STIFF\\", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            data.AddParameter(MParameterInputType.Number, "CZM", "Czm", "Czm", "SECT_BEFORE\\SECT_I\\STIFF\\", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            data.AddParameter(MParameterInputType.Number, "QYB", "Qyb", "Qyb", "SECT_BEFORE\\SECT_I\\STIFF\\", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            data.AddParameter(MParameterInputType.Number, "QZB", "Qzb", "Qzb", "SECT_BEFORE\\SECT_I\\STIFF\\", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            // PERIOUT and PERIIN sit one level higher than the stiffness values, directly under
            // SECT_I rather than under STIFF.
            data.AddParameter(MParameterInputType.Number, "PERIOUT", "Peri:O", "Peri:O", "SECT_BEFORE\\SECT_I\\", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            data.AddParameter(MParameterInputType.Number, "PERIIN", "Peri:I", "Peri:I", "SECT_BEFORE\\SECT_I\\", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            // The lower-case keys y1 to y4 fill slots 0 to 3 of Y; for example, y3 goes to
            // SECT_BEFORE\SECT_I\STIFF\Y\2. The z and w groups below follow the same shift by one.
            data.AddParameter(MParameterInputType.Number, "y1", "y1", "y1", "SECT_BEFORE\\SECT_I\\STIFF\\Y\\0", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            data.AddParameter(MParameterInputType.Number, "y2", "y2", "y2", "SECT_BEFORE\\SECT_I\\STIFF\\Y\\1", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            data.AddParameter(MParameterInputType.Number, "y3", "y3", "y3", "SECT_BEFORE\\SECT_I\\STIFF\\Y\\2", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            data.AddParameter(MParameterInputType.Number, "y4", "y4", "y4", "SECT_BEFORE\\SECT_I\\STIFF\\Y\\3", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            
            data.AddParameter(MParameterInputType.Number, "z1", "z1", "z1", "SECT_BEFORE\\SECT_I\\STIFF\\Z\\0", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            data.AddParameter(MParameterInputType.Number, "z2", "z2", "z2", "SECT_BEFORE\\SECT_I\\STIFF\\Z\\1", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            data.AddParameter(MParameterInputType.Number, "z3", "z3", "z3", "SECT_BEFORE\\SECT_I\\STIFF\\Z\\2", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            data.AddParameter(MParameterInputType.Number, "z4", "z4", "z4", "SECT_BEFORE\\SECT_I\\STIFF\\Z\\3", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            // Iw is a single value under STIFF, declared between the z group and the w1 to w4
            // group, and not a slot of W.
            data.AddParameter(MParameterInputType.Number, "Iw", "Iw", "Iw", "SECT_BEFORE\\SECT_I\\STIFF\\", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            data.AddParameter(MParameterInputType.Number, "w1", "w1", "w1", "SECT_BEFORE\\SECT_I\\STIFF\\W\\0", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            data.AddParameter(MParameterInputType.Number, "w2", "w2", "w2", "SECT_BEFORE\\SECT_I\\STIFF\\W\\1", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            data.AddParameter(MParameterInputType.Number, "w3", "w3", "w3", "SECT_BEFORE\\SECT_I\\STIFF\\W\\2", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            data.AddParameter(MParameterInputType.Number, "w4", "w4", "w4", "SECT_BEFORE\\SECT_I\\STIFF\\W\\3", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            
            // Cxy1 to Cxy4 fill the CXY slots 0 to 3 by the same shift; for example, Cxy1 goes to
            // CXY\0.
            data.AddParameter(MParameterInputType.Number, "Cxy1", "Cxy1", "Cxy1", "SECT_BEFORE\\SECT_I\\STIFF\\CXY\\0", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            data.AddParameter(MParameterInputType.Number, "Cxy2", "Cxy2", "Cxy2", "SECT_BEFORE\\SECT_I\\STIFF\\CXY\\1", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            data.AddParameter(MParameterInputType.Number, "Cxy3", "Cxy3", "Cxy3", "SECT_BEFORE\\SECT_I\\STIFF\\CXY\\2", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            data.AddParameter(MParameterInputType.Number, "Cxy4", "Cxt4", "Cxt4", "SECT_BEFORE\\SECT_I\\STIFF\\CXY\\3", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            
            
            // Cxz1 to Cxz4 fill the CXZ slots 0 to 3 in the same way; for example, Cxz4 goes to
            // CXZ\3.
            data.AddParameter(MParameterInputType.Number, "Cxz1", "Cxz1", "Cxz1", "SECT_BEFORE\\SECT_I\\STIFF\\CXZ\\0", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            data.AddParameter(MParameterInputType.Number, "Cxz2", "Cxz2", "Cxz2", "SECT_BEFORE\\SECT_I\\STIFF\\CXZ\\1", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            data.AddParameter(MParameterInputType.Number, "Cxz3", "Cxz3", "Cxz3", "SECT_BEFORE\\SECT_I\\STIFF\\CXZ\\2", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            data.AddParameter(MParameterInputType.Number, "Cxz4", "Cxz4", "Cxz4", "SECT_BEFORE\\SECT_I\\STIFF\\CXZ\\3", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            
            // YS_YC and ZS_ZC are single values under STIFF, shown as ys-yc and zs-zc.
            data.AddParameter(MParameterInputType.Number, "YS_YC", "ys-yc", "ys-yc", "SECT_BEFORE\\SECT_I\\STIFF\\", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            data.AddParameter(MParameterInputType.Number, "ZS_ZC", "zs-zc", "zs-zc", "SECT_BEFORE\\SECT_I\\STIFF\\", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            
            // IP is the last value under STIFF; the four inputs after it switch to the DESIGN
            // branch.
            data.AddParameter(MParameterInputType.Number, "IP", "Ip", "Ip", "SECT_BEFORE\\SECT_I\\STIFF\\", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            // YBAR and ZBAR carry the labels Cent:y and Cent:z, and together with ZYY and ZZZ they
            // are the only inputs under DESIGN.
            data.AddParameter(MParameterInputType.Number, "YBAR", "Cent:y", "Cent:y", "SECT_BEFORE\\SECT_I\\DESIGN\\", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            data.AddParameter(MParameterInputType.Number, "ZBAR", "Cent:z", "Cent:z", "SECT_BEFORE\\SECT_I\\DESIGN\\", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            data.AddParameter(MParameterInputType.Number, "ZYY", "Zyy", "Zyy", "SECT_BEFORE\\SECT_I\\DESIGN\\", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);
            data.AddParameter(MParameterInputType.Number, "ZZZ", "Zzz", "Zzz", "SECT_BEFORE\\SECT_I\\DESIGN\\", GH_ParamAccess.item, RequireOptionEnum.TableOnly, 0);

            // The component declares the 42 inputs above and this single required data output,
            // with no OutputList entries.
            data.Output = new MParameter(MParameterInputType.Data, "User Section Properties", "User Section Properties", "User Section Properties", "User Section Properties", GH_ParamAccess.item, RequireOptionEnum.Required);
        }
    }
}

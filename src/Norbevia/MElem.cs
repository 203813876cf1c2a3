/*
 * Wraps an MObject as a beam-type element, reading material, section, node ids, angle and STYPE
 * from named fields on each property access.
 */
namespace GrasshopperNorbeviaLink.Norbevia
{
    class MElem
    {
        public string TYPE = "BEAM";

        public MElem(MObject obj)
        {
            _obj = obj;
        }

        protected MObject _obj;

        public int MATL => _obj.GetIntValue("MATL");
        public int SECT => _obj.GetIntValue("SECT");
        public int[] NODE => _obj.GetIntArrayValue("NODE");
        public double Angle => _obj.GetDoubleValue("ANGLE");
        public int STYPE => _obj.GetIntValue("STYPE");
    }
}

/*
 * Holds option flags for test mode, log writing and automatic recalculation, with recalculation on
 * by default.
 */
using System.Reflection;

namespace GrasshopperNorbeviaLink.Base
{
    /// <summary>
    /// 마이다스 연결의 옵션
    /// </summary>
    [Obfuscation(Feature = "renaming", Exclude = true)]
    public class TestOption : OptionBase<TestOption>
    {
        public bool TestMode = false;
        public bool WriteLog = false;
        public bool AutoRecalc = true;
    }
}

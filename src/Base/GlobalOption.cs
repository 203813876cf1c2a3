/*
 * Holds a process-wide static flag, CaptureMode, which starts false.
 */
using Newtonsoft.Json;

namespace GrasshopperNorbeviaLink.Base
{
    class GlobalOption
    {
        public static bool CaptureMode = false;
    }
}

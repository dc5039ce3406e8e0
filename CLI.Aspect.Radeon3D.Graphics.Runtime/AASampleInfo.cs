/*
 * Groups three public integer fields into one value type, copied on assignment.
 */
namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Runtime
{
    public struct AASampleInfo
    {
        public int DisplaySample;
        public int DriverSample;
        public int DriverMVPU;
    }
}

/*
 * Numbers VariBright versions from 1: VariBrightVer1 is 1 and VariBrightVer2 is 2.
 */
namespace VELVIVEX.CLI.Aspect.PowerPlayDPPE.Graphics.Shared
{
    public enum VariBrightVersion { VariBrightVer1 = 0x1, VariBrightVer2 }
}

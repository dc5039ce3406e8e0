/*
 * Members take implicit values from 0 upward, so CONTYPE_UNKNOWN is 0, the default.
 */
namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared
{
    public enum ConnectType
    {
        CONTYPE_UNKNOWN,
        CONTYPE_VGA,
        CONTYPE_DVI_D,
        CONTYPE_DVI_I,
        CONTYPE_ATICVDONGLE_NA,
        CONTYPE_ATICVDONGLE_JP,
        CONTYPE_ATICVDONGLE_NONI2C,
        CONTYPE_ATICVDONGLE_NONI2C_D
    }
}

/*
 * Each flag is a separate bit, so they combine with OR; zero is NotDefined.
 */
namespace VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared
{
    public enum MODEFLAG
    {
        NotDefined = 0,
        Supported = 0x1,
        NotDeletable = 0x2,
        AddByDriver = 0x4,
        Interlaced = 0x8,
        BaseMode = 0x10,
    }
}

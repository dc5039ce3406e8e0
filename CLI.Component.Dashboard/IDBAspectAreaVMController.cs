/*
 * Contract exposing one read-write isFavorite flag for implementers to keep.
 */
namespace VELVIVEX.CLI.Component.Dashboard
{
    public interface IDBAspectAreaVMController
    {
        bool isFavorite { get; set; }
    }
}

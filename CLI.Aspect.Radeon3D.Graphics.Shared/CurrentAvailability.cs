/*
 * Marks a feature as available or not; the default value is Available.
 */
namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
    public enum CurrentAvailability
    {
        Available,
        NotAvailable
    }
}

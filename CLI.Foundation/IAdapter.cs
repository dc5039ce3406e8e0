/*
 * Declares an adapter's contract: find its aspects by name and report the privilege granted for an
 * aspect or feature.
 */
namespace VELVIVEX.CLI.Foundation
{
    public interface IAdapter : ICCAAFP, ICCAA
    {
        SAspect GetSAspect(string aspectName);
        SAspect[] FindSAspects(string aspectName);
        string[] GetAspectsNames();
        Privilege Accessible(string aspectName);
        Privilege Accessible(string aspectName, string featureName);
    }
}

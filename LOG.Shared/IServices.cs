/*
 * Contract a client exposes: error, exception and local-logging flags, plus its name, assemblies
 * and published objects.
 */
namespace VELVIVEX.LOG.Shared
{
    public interface IServices
    {
        bool Errors     { get; set; }
        bool Exceptions { get; set; }
        bool Locally    { get; set; }

        string   ServiceName();
        string[] GetAssemblies();
        string[] GetPublishedObjects();
    }
}

/*
 * Contract for delivering log messages and registering or unregistering clients.
 */
namespace VELVIVEX.LOG.Shared
{
    public interface ILog
    {
        void SendLogMessage(SLog message);
        void Client_Register(IServices  s);
        void Client_Unregister(string myName);
    }
}

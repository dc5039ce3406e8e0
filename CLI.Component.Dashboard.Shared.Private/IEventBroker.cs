/*
 * Contract for event brokers, whose only shared member is Destroy.
 */
namespace VELVIVEX.CLI.Component.Dashboard.Shared.Private
{
    public interface IEventBroker
    {
         void Destroy();
    }
}

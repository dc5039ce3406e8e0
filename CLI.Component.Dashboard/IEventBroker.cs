/*
 * Common teardown contract that EventBrokerManager calls on every broker it holds.
 */
namespace VELVIVEX.CLI.Component.Dashboard
{
	public interface IEventBroker
	{
		void Destroy();
	}
}

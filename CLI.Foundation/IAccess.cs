/*
 * Declares the callback delegates and an interface whose Access methods take a callback together
 * with a value, one overload adding a client-notification flag.
 */
namespace VELVIVEX.CLI.Foundation
{
	public delegate object	AccessCallBack (	object	Value);
	public delegate void	AccessCallBackPost ();

	public interface IAccess
	{
		object	Access (
					AccessCallBack	accessCallBack,
					object			Value);
					
		object	Access (
					AccessCallBack	accessCallBack,
					object			Value,
					bool			NotifyClients);
	}
}

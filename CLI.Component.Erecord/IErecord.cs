/*
 * Declares a single-method contract that takes a string array and returns a bool.
 */
namespace VELVIVEX.CLI.Component.Erecord
{
    public interface IErecord
    {
        bool AddRequest(string[] args);
    }
}

/*
 * Defines the Action steps and the Apply_Flag results: zero success, one not needed, minus one
 * failure.
 */
namespace VELVIVEX.CLI.Caste.Graphics.Runtime
{
    enum Action : int { None = 0, Initialize, Apply, Revert, Factory, Detect, Reconstruct, Refresh, Cancel };
    enum Apply_Flag : int
    {
        APPLY_NOT_NEED = 1,
        APPLY_SUCCESS = 0,
        APPLY_FAIL = -1
    }
}

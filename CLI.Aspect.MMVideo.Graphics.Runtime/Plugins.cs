/*
 * Declares LoadMMAppRoutine, a delegate type for methods that take an object array of arguments
 * and return nothing.
 */
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Runtime
{
    public delegate void LoadMMAppRoutine(object[] arguments);
}

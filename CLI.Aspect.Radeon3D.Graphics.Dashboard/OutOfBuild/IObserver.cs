using System.Drawing;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    /// <summary>
    /// Interface of observer. Specifies observers must have this function.
    /// </summary>
    public interface IObserver
    {
        /// <summary>
        /// Called by Subject.Notify for each attached observer so it can refresh from the model.
        /// </summary>
        void Update();

        void LoadResources();
    }
}

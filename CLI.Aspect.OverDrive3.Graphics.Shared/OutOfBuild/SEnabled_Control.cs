/*
 * Defines a sealed, serializable boolean property setting whose constructor passes its property
 * and name straight to the base constructor.
 */
namespace VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Shared
{
  [System.Serializable]
  public sealed class SEnabled_Control : global::VELVIVEX.CLI.Foundation.SPropertySetting_Bool
  {
    public SEnabled_Control ( global::VELVIVEX.CLI.Foundation.SProperty_Bool R, global::System.String Name ) : base ( R, Name )
    {
    }
  }
}

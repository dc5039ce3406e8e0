/*
 * Declares an internal two-member enum, Current and Temporary.
 */
namespace VELVIVEX.CLI.Aspect.PowerPlay3.Graphics.Runtime
{
  using System.Xml.Schema;
  using System.Xml.Serialization;

  
  internal enum TypeSettings
  {
    /// <summary>
    /// Current is zero, so it is the enum's default value.
    /// </summary>
    Current,
    Temporary,
  }
}

/*
 * Holds a mutable pair of strings, a label and a value, which the constructor sets and the two
 * properties read or replace.
 */
namespace VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Wizard
{
  internal sealed class Info
  {
    private string _label;
    private string _value;

    public
    Info(string _label,
         string _value)
    {
      // The parameters shadow the fields, so this. is needed to assign the fields, and null is
      // stored unchecked.
      this._label = _label;
      this._value = _value;
    }

    public
    string itemLabel
    {
      get
      {
        return _label;
      }
      set
      {
        _label = value;
      }
    }

    public
    string itemValue
    {
      get
      {
        return _value;
      }
      set
      {
        _value = value;
      }
    }
  }
}

/*
 * Extends an integer setting with three more integer holders, range, support and the priretia
 * service value, and limits accepted speeds by the range. Its constructors follow the same pattern
 * as SPropertySetting_OffOn: new holders returned through out parameters, shared holders from a
 * cousin, or copies from an old instance.
 */
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.SmartGart.Graphics.Shared
{
  [System.Serializable]
  public abstract class SPropertySetting_AGPSpeed : SPropertySetting_int
  {
    private _int_ _agpRange;
    /// <summary>
    /// Read-only here; the value changes through the holder the constructor handed out.
    /// </summary>
    public int AGPRange
    {
      get { return (_agpRange.W); }
    }

    private _int_ _agpSupport;
    public int AGPSupport
    {
      get { return (_agpSupport.W); }
    }

    private _int_ _priretiaSmartService;
    public int PRIRETIASmartService
    {
      get { return (_priretiaSmartService.W); }
      set {  _priretiaSmartService.W = value; }
    }

    protected SPropertySetting_AGPSpeed(out _int_ current_, out _int_ default_, out _int_ agpRange_, out _int_ agpSupport_, out _int_ priretiaSmartService_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
      : base(out current_, out default_, hasChanges_, hasUpdated_, name_)
    {
      _agpRange = agpRange_ = new _int_();
      _agpSupport = agpSupport_ = new _int_();
      _priretiaSmartService = priretiaSmartService_ = new _int_();
    }

    protected SPropertySetting_AGPSpeed(out _int_ current_, out _int_ default_, out _int_ agpRange_, out _int_ agpSupport_, out _int_ priretiaSmartService_, SPropertySetting_AGPSpeed cousin_)
      : base(out current_, out default_, cousin_)
    {
      _agpRange = agpRange_ = cousin_._agpRange;
      _agpSupport = agpSupport_ = cousin_._agpSupport;
      _priretiaSmartService = priretiaSmartService_ = cousin_._priretiaSmartService;
    }

    protected SPropertySetting_AGPSpeed(SPropertySetting_AGPSpeed old_)
      : base(old_)
    {
      _agpRange = new _int_ (old_._agpRange);
      _agpSupport = new _int_(old_._agpSupport);
      _priretiaSmartService  = new _int_ (old_._priretiaSmartService);
    }

    /// <summary>
    /// Negative values always fail. Range 4 allows 0 to 8, range 3 allows 0 to 4, range 2 allows 0
    /// to 2, and any other range rejects everything; for example, with range 3 a value of 4 passes
    /// and 5 fails.
    /// </summary>
    protected override bool
      Validate(int source_)
    {
      bool returnValue = false;

      if (0 <= source_)
      {
        switch (_agpRange.W)
        {
        case 4:
          if (source_ <= 8)
            returnValue = true;
          break;

        case 3:
          if (source_ <= 4)
            returnValue = true;
          break;

        case 2:
          if (source_ <= 2)
            returnValue = true;
          break;
        }
      }

      return (returnValue);
    }
  } // SPropertySetting_AGPSpeed
} // CLI.Aspect.SmartGart.Graphics.Shared

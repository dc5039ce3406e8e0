  /*
   * Wraps deinterlace capability flags in a value type that checks every new value, carries those
   * flags in a read-only property, and groups the deinterlacing controls into one feature.
   * Value_DeinterlaceCaps passes each incoming value through TryValidate before storing it, and
   * SDeinterlaceCapsProperty uses that wrapper as the value type of its secured cell.
   * SMMDeinterlacingFeature can be built three ways: fresh from tracking objects, from a cousin
   * while handing secured cells back to the caller through out parameters, or as a plain copy of
   * an existing instance. In each of these paths the properties are created first, and only then
   * are they gathered into the Writeables and Immutables arrays.
   */
  using System;
  using VELVIVEX.CLI.Foundation;
  using VELVIVEX.CLI.Caste.Graphics.Shared;
  using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
  
  namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
  {
  
      /// <summary>
      /// Keeps one capability value and accepts a new one only if TryValidate passes; the instance
      /// methods just forward to the static ones.
      /// </summary>
      [Serializable]
      public struct Value_DeinterlaceCaps : IValue<VIDEOCAPS_DEINTERLACE>, IEquatable<VIDEOCAPS_DEINTERLACE>
      {
          #region Fields
  
          private VIDEOCAPS_DEINTERLACE Value_;
  
          #endregion
          #region Construction
  
          public Value_DeinterlaceCaps(VIDEOCAPS_DEINTERLACE value)
          {
              // Assigns the field first because a struct constructor must fully assign its fields
              // before the Value setter can run; it is also what remains when value fails
              // validation, e.g. passing 2 leaves MMCAPS_DEINT_WEAVE.
              Value_ = VIDEOCAPS_DEINTERLACE.MMCAPS_DEINT_WEAVE;
  
              Value = value;
          }
  
          #endregion
          #region IValue<VIDEOCAPS_DEINTERLACE>
  
          public VIDEOCAPS_DEINTERLACE Value
          {
              get { return Value_; }
              // A rejected value is dropped without an exception, so the previous value stays in
              // place.
              set { if (TryValidating(value)) Value_ = GetClone(value); }
          }
  
          public override string ToString()
          {
              return Value_.ToString();
          }
  
          /// <summary>
          /// Casts the parsed number to the enum without a range check and returns whether it
          /// passes TryValidate; result is set either way. E.g. "12" has bits 4 and 8 set, so it
          /// gives true, while "2" gives false.
          /// </summary>
          public static bool TryParse(string s, out VIDEOCAPS_DEINTERLACE result)
          {
              int value = 0;
              Int32.TryParse(s, out value);
              result = (VIDEOCAPS_DEINTERLACE)value;
              return TryValidate(result);
          }
  
          public bool TryParsing(string s, out VIDEOCAPS_DEINTERLACE result)
          {
              return TryParse(s, out result);
          }
  
          #endregion
          #region IEquatable<VIDEOCAPS_DEINTERLACE>
  
          public bool Equals(VIDEOCAPS_DEINTERLACE other)
          {
              return Value_.Equals(other);
          }
          /// <summary>
          /// Uses the integer value itself, so two wrappers that match under Equals on the same
          /// enum value also hash alike.
          /// </summary>
          public override int GetHashCode()
          {
              return (int)Value_;
          }
          #endregion
          #region ITryValidate<VIDEOCAPS_DEINTERLACE>
  
          /// <summary>
          /// Accepts exactly 0, or any value with at least one of bits 1, 4, 8 or 16 set; other
          /// bits do not matter once one of those is present. E.g. 5 and 33 pass through bit 1,
          /// while 2 and 32 fail because none of those bits is set and they are not 0.
          /// </summary>
          public static bool TryValidate(VIDEOCAPS_DEINTERLACE value)
          {
              Int32 temp = (Int32)value;
              Int32 Weave = 0;
              Int32 Bob = 1;
              Int32 VerticalFilter = 4;
              Int32 AdvancedVerticalFilter = 8;
              Int32 AdvancedMotionFilter = 16;
  
              if ((Weave == temp) ||
                  (Bob == (temp & Bob)) ||
                  (VerticalFilter == (temp & VerticalFilter)) ||
                  (AdvancedVerticalFilter == (temp & AdvancedVerticalFilter)) ||
                  (AdvancedMotionFilter == (temp & AdvancedMotionFilter)))
              {
                  return true;
              }
  
              return false;
          }
  
          public bool TryValidating(VIDEOCAPS_DEINTERLACE value)
          {
              return TryValidate(value);
          }
  
          /// <summary>
          /// Returns value unchanged; the enum is a value type, so the caller already holds its own
          /// copy.
          /// </summary>
          public VIDEOCAPS_DEINTERLACE GetClone(VIDEOCAPS_DEINTERLACE value)
          {
              return value;
          }
          #endregion
      }
  
      /// <summary>
      /// Read-only property whose secured cell holds a Value_DeinterlaceCaps; its three
      /// constructors match the feature's three construction paths and pass straight to the base.
      /// </summary>
      [Serializable]
      public sealed class SDeinterlaceCapsProperty : Immutable<VIDEOCAPS_DEINTERLACE, Value_DeinterlaceCaps>
      {
          internal SDeinterlaceCapsProperty(out Secured<VIDEOCAPS_DEINTERLACE, Value_DeinterlaceCaps> currentValue, Tracking hasUpdated, string name) : base(name, hasUpdated, out currentValue) { }
          internal SDeinterlaceCapsProperty(out Secured<VIDEOCAPS_DEINTERLACE, Value_DeinterlaceCaps> currentValue, SDeinterlaceCapsProperty cousin_) : base(cousin_, out currentValue) { }
          internal SDeinterlaceCapsProperty(SDeinterlaceCapsProperty old_) : base(old_) { }
      }
  
      [Serializable]
      public sealed class SMMDeinterlacingFeature : Feature
      {
          #region Fields
  
          const string FeatureName = "Deinterlacing";
          const string FeaturePath = "Deinterlacing_Deinterlacing";
  
          private Secured<Int32, Value_int> min;
          private Secured<Int32, Value_int> max;
  
          #endregion
          #region Writeables/Immutables/Features
  
          // Writeable and Immutable properties                                                                 
          public readonly IntegerImmutableProperty minValue;
          public readonly IntegerImmutableProperty maxValue;
  
          public readonly IntegerWriteableProperty deinterlacing;
          public readonly BooleanWriteableProperty enableDeinterlacing;
  
          public readonly SDeinterlaceCapsProperty deinterlaceCaps;
  
          #endregion
  
          /// <summary>
          /// use during first time construction, where the property-value pairs does not exist.
          /// </summary>
          public SMMDeinterlacingFeature
          (
              out Secured<Int32, Value_int> deinterlacingCurrent,
              out Secured<Int32, Value_int> deinterlacingDefault,
              out Secured<Boolean, Value_bool> enableDeinterlacingCurrent,
              out Secured<Boolean, Value_bool> enableDeinterlacingDefault,
              out Secured<VIDEOCAPS_DEINTERLACE, Value_DeinterlaceCaps> deinterlaceCapsCurrent,
              out Secured<Usability, Value_Usability> usability,
              Tracking hasChanges,
              Tracking hasUpdated
          )
              : base(FeatureName, hasChanges, hasUpdated, out usability)
          {
              min = new Secured<Int32, Value_int>(hasUpdated);
              max = new Secured<Int32, Value_int>(hasUpdated);
              // min is passed by out, so after this call it refers to the cell that the property
              // constructor assigned.
              minValue = new IntegerImmutableProperty(hasUpdated, out min, FeatureName + "_" + "DeinterlacingMin");
              maxValue = new IntegerImmutableProperty(hasUpdated, out max, FeatureName + "_" + "DeinterlacingMax");
              // Seeds the range through those cells to -1 and 5; unlike the Denoise and Detail
              // features, the range is fixed here instead of its cells being handed to the caller.
              min.SetValue(-1);
              max.SetValue(5);
              // Takes minValue and maxValue as its limits, so it must be built after them; it is
              // the only property named by FeaturePath.
              deinterlacing = new IntegerWriteableProperty(hasChanges, hasUpdated, out deinterlacingCurrent, out deinterlacingDefault, minValue, maxValue, FeaturePath);
              enableDeinterlacing = new BooleanWriteableProperty(hasChanges, hasUpdated, out enableDeinterlacingCurrent, out enableDeinterlacingDefault, FeatureName + "_" + "EnableDeinterlacing");
              deinterlaceCaps = new SDeinterlaceCapsProperty(out deinterlaceCapsCurrent, hasUpdated, FeatureName + "_" + "DeinterlaceCaps");
              // The arrays copy the field references as they stand now, so they must come after
              // every property is built; placed earlier, they would hold nulls.
              Writeables = new IWriteable[] { deinterlacing, enableDeinterlacing };
              Immutables = new IImmutable[] { deinterlaceCaps, minValue, maxValue };
          }
  
          /// <summary>
          /// use during subsequent construction where we can reuse a cousin object but clone the value-pairs from the Shared Context.
          /// </summary>
          public SMMDeinterlacingFeature
          (
              out Secured<Int32, Value_int> deinterlacingCurrent,
              out Secured<Int32, Value_int> deinterlacingDefault,
              out Secured<Boolean, Value_bool> enableDeinterlacingCurrent,
              out Secured<Boolean, Value_bool> enableDeinterlacingDefault,
              out Secured<VIDEOCAPS_DEINTERLACE, Value_DeinterlaceCaps> deinterlaceCapsCurrent,
              out Secured<Usability, Value_Usability> usability,
              SMMDeinterlacingFeature cousin
          )
              : base(cousin, out usability)
          {
              // Cousin path: the range properties are copied from the cousin and not seeded again.
              minValue = new IntegerImmutableProperty(cousin.minValue);
              maxValue = new IntegerImmutableProperty(cousin.maxValue);
              // New current and default cells go back to the caller through out.
              deinterlacing = new IntegerWriteableProperty(cousin.deinterlacing, out deinterlacingCurrent, out deinterlacingDefault);
              enableDeinterlacing = new BooleanWriteableProperty(cousin.enableDeinterlacing, out enableDeinterlacingCurrent, out enableDeinterlacingDefault);
              deinterlaceCaps = new SDeinterlaceCapsProperty(out deinterlaceCapsCurrent, cousin.deinterlaceCaps);
              Writeables = new IWriteable[] { deinterlacing, enableDeinterlacing };
              Immutables = new IImmutable[] { deinterlaceCaps, minValue, maxValue };
          }
          /// <summary>
          /// Use for subsequent constructions with a cousin and the Shared Context.
          /// </summary>
          /// <param name="old">
          /// The Cousin that will provide the properties
          /// </param>
          public SMMDeinterlacingFeature(SMMDeinterlacingFeature old) : base(old)
          {
              // recreate for copy used by calculate --  copy the properties, and reference the values via the secured map contexts.
              minValue = new IntegerImmutableProperty(old.minValue);
              // Copy path: there are no out parameters, so every property is rebuilt from old's
              // and no cell goes back to a caller.
              maxValue = new IntegerImmutableProperty(old.maxValue);
              deinterlacing = new IntegerWriteableProperty(old.deinterlacing);
              enableDeinterlacing = new BooleanWriteableProperty(old.enableDeinterlacing);
              deinterlaceCaps = new SDeinterlaceCapsProperty(old.deinterlaceCaps);
              Writeables = new IWriteable[] { deinterlacing, enableDeinterlacing };
              Immutables = new IImmutable[] { deinterlaceCaps, minValue, maxValue };
          }
      }
  }

/*
 * Models a special-effect setting as four effect values: current, default, client and requested.
 * SpecialEffectValue holds one effect, accepts only the listed enum members and sets its dirty
 * flag's W on a real change; its TryParse turns text such as "Effect=Blur" into an effect.
 * SPropertySetting_SE ties Current and Default to the HasUpdated flag and Requested to HasChanges.
 * Because it has no setter for Current or Default, it hands those two values back through out
 * parameters, and it reads and writes the requested effect as text. SSE_Control is the sealed form
 * of that setting, built only inside this assembly.
 */
using System;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
	using VELVIVEX.LOG.Foundation;
	using VELVIVEX.CLI.Foundation;

	[Serializable]
	public sealed class SpecialEffectValue : _value_
	{
		/// <summary>
		/// Starts at NoEffect, so a new value reads as no effect until Effect is set.
		/// </summary>
		private SpecialEffect _W = SpecialEffect.NoEffect;

		public SpecialEffectValue(
				_boolean_ dirty
		) : base(dirty)
		{
			// The null check runs only after the base constructor has already received dirty; the
			// parameterless constructor is the way to build a value without a flag.
			if (dirty == null)
			{
				Services.ReportNullArgumentAndThrowException("dirty");
			}
		}

		/// <summary>
		/// Builds a value with no dirty flag, so setting Effect never marks anything changed.
		/// </summary>
		public SpecialEffectValue(
				) : base((_boolean_)null)
		{
		}

		/// <summary>
		/// Passes old to the base as a _value_ and copies only the effect itself.
		/// </summary>
		public SpecialEffectValue(
				SpecialEffectValue old
		) : base((_value_)old)
		{
			_W = old._W;
		}

		public SpecialEffect Effect
		{
			get
			{
				return _W;
			}

			set
			{
				// Any value outside the listed members, such as a cast out-of-range integer, falls
				// to default and is dropped without error, leaving _W unchanged.
				switch (value)
				{
					case SpecialEffect.NoEffect:
					case SpecialEffect.BlackWhite:
					case SpecialEffect.Blur:
					case SpecialEffect.Classic:
					case SpecialEffect.Contour:
					case SpecialEffect.EmBoss:
					case SpecialEffect.Etch:
					case SpecialEffect.ExBlur:
					case SpecialEffect.GreenASCII:
					case SpecialEffect.InverseColour:
					case SpecialEffect.PortHole:
					case SpecialEffect.RGB:
					case SpecialEffect.Sharpen:
					case SpecialEffect.Sketch:
					case SpecialEffect.StyBlackWhite:
					case SpecialEffect.StyColour:
					case SpecialEffect.WhiteASCII:
					case SpecialEffect.NotSupport:
						// Only a real change sets the flag: assigning Blur twice sets dirty.W
						// once, and a value built without a flag skips that step.
						if (_W != value)
						{
							_W = value;
							if (dirty != null)
							{
								dirty.W = true;
							}
						}
						break;

					default:
						break;
				}
			}
		}

		public sealed override string ToString()
		{
			return Effect.ToString();
		}
		/// <summary>
		/// Returns true with the matched effect; otherwise returns false with result left at
		/// NoEffect.
		/// </summary>
		public static bool TryParse(string s, out SpecialEffect result)
		{
			result = SpecialEffect.NoEffect;

			// A null s makes IndexOf throw, and the empty catch turns that into a false return.
			try
			{
				bool success = false;
				SpecialEffect R = SpecialEffect.NoEffect;
				// Drops everything up to and including the first '=', so "Effect=Sketch" and
				// "Sketch" both parse to Sketch, while "a=b=Blur" leaves "b=Blur", which matches
				// nothing.
				int justInCase = s.IndexOf('=');
				if (justInCase >= 0)
				{
					s = s.Substring(justInCase + 1);
				}
				// Each comparison ignores case and checks the whole remaining text, so "blur"
				// matches Blur but " Blur" with a leading space does not.
				if (0 == string.Compare(SpecialEffect.NoEffect.ToString(), s, true))
				{
					success = true; R = SpecialEffect.NoEffect;
				}
				if (0 == string.Compare(SpecialEffect.BlackWhite.ToString(), s, true))
				{
					success = true; R = SpecialEffect.BlackWhite;
				}
				if (0 == string.Compare(SpecialEffect.Blur.ToString(), s, true))
				{
					success = true; R = SpecialEffect.Blur;
				}
				if (0 == string.Compare(SpecialEffect.Classic.ToString(), s, true))
				{
					success = true; R = SpecialEffect.Classic;
				}
				if (0 == string.Compare(SpecialEffect.Contour.ToString(), s, true))
				{
					success = true; R = SpecialEffect.Contour;
				}
				if (0 == string.Compare(SpecialEffect.EmBoss.ToString(), s, true))
				{
					success = true; R = SpecialEffect.EmBoss;
				}
				if (0 == string.Compare(SpecialEffect.Etch.ToString(), s, true))
				{
					success = true; R = SpecialEffect.Etch;
				}
				if (0 == string.Compare(SpecialEffect.ExBlur.ToString(), s, true))
				{
					success = true; R = SpecialEffect.ExBlur;
				}
				if (0 == string.Compare(SpecialEffect.GreenASCII.ToString(), s, true))
				{
					success = true; R = SpecialEffect.GreenASCII;
				}
				if (0 == string.Compare(SpecialEffect.InverseColour.ToString(), s, true))
				{
					success = true; R = SpecialEffect.InverseColour;
				}
				if (0 == string.Compare(SpecialEffect.PortHole.ToString(), s, true))
				{
					success = true; R = SpecialEffect.PortHole;
				}
				if (0 == string.Compare(SpecialEffect.RGB.ToString(), s, true))
				{
					success = true; R = SpecialEffect.RGB;
				}
				if (0 == string.Compare(SpecialEffect.Sharpen.ToString(), s, true))
				{
					success = true; R = SpecialEffect.Sharpen;
				}
				if (0 == string.Compare(SpecialEffect.Sketch.ToString(), s, true))
				{
					success = true; R = SpecialEffect.Sketch;
				}
				if (0 == string.Compare(SpecialEffect.StyBlackWhite.ToString(), s, true))
				{
					success = true; R = SpecialEffect.StyBlackWhite;
				}
				if (0 == string.Compare(SpecialEffect.StyColour.ToString(), s, true))
				{
					success = true; R = SpecialEffect.StyColour;
				}
				if (0 == string.Compare(SpecialEffect.WhiteASCII.ToString(), s, true))
				{
					success = true; R = SpecialEffect.WhiteASCII;
				}
				if (0 == string.Compare(SpecialEffect.NotSupport.ToString(), s, true))
				{
					success = true; R = SpecialEffect.NotSupport;
				}
				if (success)
				{
					result = R;
					return true;
				}
			}
			catch
			{
			}

			return false;
		}
	}

	/// <summary>
	/// Keeps current, default, client and requested effects, as SPropertySetting_DEE does.
	/// </summary>
	[Serializable]
	public abstract class SPropertySetting_SE : SProperty
	{
		private SpecialEffectValue _Current;
		private SpecialEffectValue _Default;
		/// <summary>
		/// Client alone is built without a flag, so setting Client marks neither HasChanges nor
		/// HasUpdated; no constructor copies or shares it.
		/// </summary>
		private SpecialEffectValue _Client = new SpecialEffectValue();
		private SpecialEffectValue _Requested;

		protected SPropertySetting_SE(out SpecialEffectValue current_, out SpecialEffectValue default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name)
		: base(name, hasChanges_, hasUpdated_)
		{
			// Current and Default report changes through HasUpdated, while Requested reports
			// through HasChanges.
			_Current = new SpecialEffectValue(HasUpdated);
			current_ = _Current;
			_Default = new SpecialEffectValue(HasUpdated);
			default_ = _Default;
			_Requested = new SpecialEffectValue(HasChanges);
		}

		protected SPropertySetting_SE(out SpecialEffectValue current_, out SpecialEffectValue default_, SPropertySetting_SE cousin_)
		: base(cousin_, true)
		{
			// Shares the cousin's Current, Default and Requested objects rather than copying them,
			// so a change made through either setting shows in both.
			_Current = cousin_._Current;
			current_ = _Current;
			_Default = cousin_._Default;
			default_ = _Default;
			_Requested = cousin_._Requested;
		}

		protected SPropertySetting_SE(SPropertySetting_SE old)
		: base(old, false)
		{
			// Copies each value, so the new setting changes independently of old.
			_Current = new SpecialEffectValue(old._Current);
			_Default = new SpecialEffectValue(old._Default);
			_Requested = new SpecialEffectValue(old._Requested);
		}

		public SpecialEffect Current { get { return _Current.Effect; } }
		public SpecialEffect Default { get { return _Default.Effect; } }
		public SpecialEffect Client { get { return _Client.Effect; } set { _Client.Effect = value; } }
		public SpecialEffect Requested { get { return _Requested.Effect; } set { _Requested.Effect = value; } }

		/// <summary>
		/// True while the requested effect differs from the one currently in force.
		/// </summary>
		public sealed override bool UnApplied() { return Current != Requested; }
		public override bool AtDefault() { return Default == Requested; }

		public sealed override string Value { get { return RequestedValue; } set { RequestedValue = value; } }
		public sealed override string CurrentValue { get { return _Current.ToString(); } }
		public sealed override string DefaultValue { get { return _Default.ToString(); } }
		public sealed override string ClientValue { get { return _Client.ToString(); } }
		public sealed override string RequestedValue
		{
			get { return _Requested.ToString(); }
			set
			{
				SpecialEffect temp;
				// Text that TryParse rejects leaves Requested unchanged, so a bad Value assignment
				// is ignored without notice.
				if (SpecialEffectValue.TryParse(value, out temp))
				{
					Requested = temp;
				}
			}
		}
	}

	[Serializable]
	public sealed class SSE_Control : SPropertySetting_SE
	{
		/// <summary>
		/// Passes every argument through to SPropertySetting_SE; because the constructors are
		/// internal, settings can only be created within this assembly.
		/// </summary>
		internal SSE_Control(
				out SpecialEffectValue C_,
				out SpecialEffectValue D_,
				_boolean_ hasChanges_,
				_boolean_ hasUpdated_,
				string name_
		) : base(
				out C_,
				out D_,
				hasChanges_,
				hasUpdated_,
				name_
				)
		{
		}
		internal SSE_Control(
				out SpecialEffectValue C_,
				out SpecialEffectValue D_,
				SSE_Control cousin_
		) : base(
				out C_,
				out D_,
				cousin_
		)
		{
		}
		internal SSE_Control(
				SSE_Control old_
		) : base(
				old_
		)
		{
		}
	}

}

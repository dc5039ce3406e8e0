/*
 * Groups six TV image-quality controls (contrast, saturation, flicker removal, composite
 * sharpening, video sharpening and dot crawl) under one Feature named by MyName. Each of the three
 * constructors builds all six TVImageQuality_Control instances and then lists them in Writeables
 * in the same fixed order. The first constructor hands the same hasChanges and hasUpdated Tracking
 * objects to the base and to every control, and returns each control's secured values through out
 * parameters. The second builds every control from the matching control of a cousin feature and
 * likewise returns fresh secured values. The third copies from an existing feature and returns
 * nothing.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared
{
	/*****************************************************************************/
	/*****************************************************************************/
	[Serializable]
	public sealed class ImageQuality_Feature : Feature
	{
		/// <summary>
		/// Base name passed to the Feature constructor and used as the prefix of every control name
		/// built in the first constructor; being static readonly, one string is shared by all
		/// instances.
		/// </summary>
		public static readonly string MyName = "Image Quality";

		/// <summary>
		/// Each control field is readonly and assigned in every constructor, so this explicit null
		/// is only the value seen before a constructor body runs; the SuppressMessage silences
		/// analyzer rule CA1805 for that explicit default initialization.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1805")]
		public readonly TVImageQuality_Control Contrast = null;
		[SuppressMessage("Microsoft.Performance", "CA1805")]
		public readonly TVImageQuality_Control Saturation = null;
		[SuppressMessage("Microsoft.Performance", "CA1805")]
		public readonly TVImageQuality_Control FlickerRemoval = null;
		[SuppressMessage("Microsoft.Performance", "CA1805")]
		public readonly TVImageQuality_Control CompositeSharp = null;
		[SuppressMessage("Microsoft.Performance", "CA1805")]
		public readonly TVImageQuality_Control VideoSharp = null;
		[SuppressMessage("Microsoft.Performance", "CA1805")]
		public readonly TVImageQuality_Control DotCrawl = null;

		/*************************************************************************/
		public ImageQuality_Feature
		(
			Tracking hasChanges
		, Tracking hasUpdated
		, out Secured<Usability, Value_Usability> usability
		, out Secured<int, Value_int> contrast_Current, out Secured<int, Value_int> contrast_Default, out Secured<int, Value_int> contrastMaxValue, out Secured<int, Value_int> contrastMinValue, out Secured<int, Value_int> contrastStep, out Secured<bool, Value_bool> contrastAdjustable
		, out Secured<int, Value_int> saturation_Current, out Secured<int, Value_int> saturation_Default, out Secured<int, Value_int> saturationMaxValue, out Secured<int, Value_int> saturationMinValue, out Secured<int, Value_int> saturationStep, out Secured<bool, Value_bool> saturationAdjustable
		, out Secured<int, Value_int> flickerRemoval_Current, out Secured<int, Value_int> flickerRemoval_Default, out Secured<int, Value_int> flickerRemovalMaxValue, out Secured<int, Value_int> flickerRemovalMinValue, out Secured<int, Value_int> flickerRemovalStep, out Secured<bool, Value_bool> flickerRemovalAdjustable
		, out Secured<int, Value_int> compositeSharp_Current, out Secured<int, Value_int> compositeSharp_Default, out Secured<int, Value_int> compositeSharpMaxValue, out Secured<int, Value_int> compositeSharpMinValue, out Secured<int, Value_int> compositeSharpStep, out Secured<bool, Value_bool> compositeSharpAdjustable
		, out Secured<int, Value_int> videoSharp_Current, out Secured<int, Value_int> videoSharp_Default, out Secured<int, Value_int> videoSharpMaxValue, out Secured<int, Value_int> videoSharpMinValue, out Secured<int, Value_int> videoSharpStep, out Secured<bool, Value_bool> videoSharpAdjustable
		, out Secured<int, Value_int> dotCrawl_Current, out Secured<int, Value_int> dotCrawl_Default, out Secured<int, Value_int> dotCrawlMaxValue, out Secured<int, Value_int> dotCrawlMinValue, out Secured<int, Value_int> dotCrawlStep, out Secured<bool, Value_bool> dotCrawlAdjustable
		)
			: base(MyName, hasChanges, hasUpdated, out usability)
		{
			// Control names are MyName with a suffix appended directly and no separator, so this
			// control is named "Image QualityContrast". Every control and the base get the same
			// hasChanges and hasUpdated objects. The out arguments go in the order current,
			// default, max value, min value, step, adjustable.
			Contrast = new TVImageQuality_Control(MyName + "Contrast", hasChanges, hasUpdated, out contrast_Current, out contrast_Default, out contrastMaxValue, out contrastMinValue, out contrastStep, out contrastAdjustable);
			Saturation = new TVImageQuality_Control(MyName + "Saturation", hasChanges, hasUpdated, out saturation_Current, out saturation_Default, out saturationMaxValue, out saturationMinValue, out saturationStep, out saturationAdjustable);
			// The suffix here is "FlickRemoval", so this control is named "Image
			// QualityFlickRemoval", which does not match the field name FlickerRemoval.
			FlickerRemoval = new TVImageQuality_Control(MyName + "FlickRemoval", hasChanges, hasUpdated, out flickerRemoval_Current, out flickerRemoval_Default, out flickerRemovalMaxValue, out flickerRemovalMinValue, out flickerRemovalStep, out flickerRemovalAdjustable);
			CompositeSharp = new TVImageQuality_Control(MyName + "CompositeSharp", hasChanges, hasUpdated, out compositeSharp_Current, out compositeSharp_Default, out compositeSharpMaxValue, out compositeSharpMinValue, out compositeSharpStep, out compositeSharpAdjustable);
			VideoSharp = new TVImageQuality_Control(MyName + "VideoSharp", hasChanges, hasUpdated, out videoSharp_Current, out videoSharp_Default, out videoSharpMaxValue, out videoSharpMinValue, out videoSharpStep, out videoSharpAdjustable);
			DotCrawl = new TVImageQuality_Control(MyName + "DotCrawl", hasChanges, hasUpdated, out dotCrawl_Current, out dotCrawl_Default, out dotCrawlMaxValue, out dotCrawlMinValue, out dotCrawlStep, out dotCrawlAdjustable);

			// Writeables is assigned only after all six controls exist; set any earlier, the array
			// would capture null field values. The order, Contrast through DotCrawl, is the same
			// in every constructor.
			Writeables = new IWriteable[] { Contrast, Saturation, FlickerRemoval, CompositeSharp, VideoSharp, DotCrawl };
		}
		/*************************************************************************/
		/// <summary>
		/// Clones cousin image quality.
		/// This adds a tier to the cousin's controls.
		/// </summary>
		/// <param name="cousin">Cousin image quality.</param>
		public ImageQuality_Feature
		(
			ImageQuality_Feature cousin
		, out Secured<Usability, Value_Usability> usability
		, out Secured<int, Value_int> contrast_Current, out Secured<int, Value_int> contrast_Default, out Secured<int, Value_int> contrastMaxValue, out Secured<int, Value_int> contrastMinValue, out Secured<int, Value_int> contrastStep, out Secured<bool, Value_bool> contrastAdjustable
		, out Secured<int, Value_int> saturation_Current, out Secured<int, Value_int> saturation_Default, out Secured<int, Value_int> saturationMaxValue, out Secured<int, Value_int> saturationMinValue, out Secured<int, Value_int> saturationStep, out Secured<bool, Value_bool> saturationAdjustable
		, out Secured<int, Value_int> flickerRemoval_Current, out Secured<int, Value_int> flickerRemoval_Default, out Secured<int, Value_int> flickerRemovalMaxValue, out Secured<int, Value_int> flickerRemovalMinValue, out Secured<int, Value_int> flickerRemovalStep, out Secured<bool, Value_bool> flickerRemovalAdjustable
		, out Secured<int, Value_int> compositeSharp_Current, out Secured<int, Value_int> compositeSharp_Default, out Secured<int, Value_int> compositeSharpMaxValue, out Secured<int, Value_int> compositeSharpMinValue, out Secured<int, Value_int> compositeSharpStep, out Secured<bool, Value_bool> compositeSharpAdjustable
		, out Secured<int, Value_int> videoSharp_Current, out Secured<int, Value_int> videoSharp_Default, out Secured<int, Value_int> videoSharpMaxValue, out Secured<int, Value_int> videoSharpMinValue, out Secured<int, Value_int> videoSharpStep, out Secured<bool, Value_bool> videoSharpAdjustable
		, out Secured<int, Value_int> dotCrawl_Current, out Secured<int, Value_int> dotCrawl_Default, out Secured<int, Value_int> dotCrawlMaxValue, out Secured<int, Value_int> dotCrawlMinValue, out Secured<int, Value_int> dotCrawlStep, out Secured<bool, Value_bool> dotCrawlAdjustable
		)
			: base(cousin, out usability)
		{
			// Each control is built from the cousin's control of the same kind, and the out
			// arguments receive the secured values of the new control. The base receives the
			// cousin as well, so no Tracking objects are passed in this path.
			Contrast = new TVImageQuality_Control(cousin.Contrast, out contrast_Current, out contrast_Default, out contrastMaxValue, out contrastMinValue, out contrastStep, out contrastAdjustable);
			Saturation = new TVImageQuality_Control(cousin.Saturation, out saturation_Current, out saturation_Default, out saturationMaxValue, out saturationMinValue, out saturationStep, out saturationAdjustable);
			FlickerRemoval = new TVImageQuality_Control(cousin.FlickerRemoval, out flickerRemoval_Current, out flickerRemoval_Default, out flickerRemovalMaxValue, out flickerRemovalMinValue, out flickerRemovalStep, out flickerRemovalAdjustable);
			CompositeSharp = new TVImageQuality_Control(cousin.CompositeSharp, out compositeSharp_Current, out compositeSharp_Default, out compositeSharpMaxValue, out compositeSharpMinValue, out compositeSharpStep, out compositeSharpAdjustable);
			VideoSharp = new TVImageQuality_Control(cousin.VideoSharp, out videoSharp_Current, out videoSharp_Default, out videoSharpMaxValue, out videoSharpMinValue, out videoSharpStep, out videoSharpAdjustable);
			DotCrawl = new TVImageQuality_Control(cousin.DotCrawl, out dotCrawl_Current, out dotCrawl_Default, out dotCrawlMaxValue, out dotCrawlMinValue, out dotCrawlStep, out dotCrawlAdjustable);

			// Rebuilt from the new controls, so the array references this instance's control
			// objects rather than the cousin's.
			Writeables = new IWriteable[] { Contrast, Saturation, FlickerRemoval, CompositeSharp, VideoSharp, DotCrawl };
		}
		/*************************************************************************/
		public ImageQuality_Feature(ImageQuality_Feature old)
			: base(old)
		{
			// Each control is rebuilt from the old feature's matching control through the
			// single-argument constructor, which hands back no secured values, so this path gives
			// callers no out handles.
			Contrast = new TVImageQuality_Control(old.Contrast);
			Saturation = new TVImageQuality_Control(old.Saturation);
			FlickerRemoval = new TVImageQuality_Control(old.FlickerRemoval);
			CompositeSharp = new TVImageQuality_Control(old.CompositeSharp);
			VideoSharp = new TVImageQuality_Control(old.VideoSharp);
			DotCrawl = new TVImageQuality_Control(old.DotCrawl);

			Writeables = new IWriteable[] { Contrast, Saturation, FlickerRemoval, CompositeSharp, VideoSharp, DotCrawl };
		}
		/*************************************************************************/
	}///class ImageQuality_Feature
}///namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared

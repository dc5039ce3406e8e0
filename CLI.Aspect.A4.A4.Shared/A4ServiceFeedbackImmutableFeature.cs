/*
 * Serializable Feature exposing one immutable property, Want, holding A4ServiceFeedback values.
 * Each constructor builds Want alongside the base, then makes it the only entry of Immutables.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.A4.A4.Shared
    {
	[Serializable]
	public sealed class A4ServiceFeedbackImmutableFeature: Feature
		{
		public readonly A4ServiceFeedbackImmutableProperty		Want;

	#region â‡476213326ï¿½ï¶ Usage

		/// <summary>
		/// Creates a fresh feature: the base hands back the usability handle and Want hands back
		/// the current-value handle through the out parameters.
		/// </summary>
		internal
		A4ServiceFeedbackImmutableFeature(
			Tracking		hasChanges,
			Tracking		hasUpdated,
			out Secured<Usability, Value_Usability>					usability,
			out Secured<A4ServiceFeedback, Value_A4ServiceFeedback>	currentValue,
			string					myName
			)
			:
			base(
				myName,
				SA4.AspectName,
				hasChanges,
				hasUpdated,
				out	usability
				)
			{

			Want =
				new A4ServiceFeedbackImmutableProperty(
					hasUpdated:		hasUpdated,
					currentValue:	out currentValue,
					myName:			myName
					);

			Immutables =
				new IImmutable[]
				{
				Want
				,
				};
			}
	#endregion
	#region â‡527118889ï¿½ï¶ IImpSource

		/// <summary>
		/// Builds from a cousin by deriving Want from cousin.Want, while still returning new
		/// usability and current-value handles.
		/// </summary>
		internal
		A4ServiceFeedbackImmutableFeature(
			A4ServiceFeedbackImmutableFeature	cousin,
			out Secured<Usability, Value_Usability>					usability,
			out Secured<A4ServiceFeedback, Value_A4ServiceFeedback>	currentValue
			)
			:
			base(
				cousin,
				out	usability
				)
			{
			Want =
				new A4ServiceFeedbackImmutableProperty(
					cousin.Want,
					out	currentValue
					);

			Immutables =
				new IImmutable[]
				{
				Want
				,
				};
			}
	#endregion
	#region â‡954989535ï¿½ï¶ ctor copy

		/// <summary>
		/// Copy constructor that returns no handles and builds Want from old.Want.
		/// </summary>
		internal
		A4ServiceFeedbackImmutableFeature(
			A4ServiceFeedbackImmutableFeature	old)
			:
			base(old)
			{
			Want =
				new A4ServiceFeedbackImmutableProperty(
					old.Want
					);

			Immutables =
				new IImmutable[]
				{
				Want
				,
				};
			}
	#endregion
		}
	}

/*
 * Reports, as a read-only feature, the participant capability options for three roles named in the
 * property strings: timing server, timing client and port control. Each role is a
 * GLParticipantsCapsProperty, listed in Immutables in that order, and the feature takes no part in
 * profile handling. The first constructor ties new properties to the update tracker and returns
 * their writer handles through out parameters for the owner to fill. The cousin constructor builds
 * properties from another instance's properties and returns fresh handles. The copy constructor
 * copies the three properties and returns no handles.
 */
using VELVIVEX.CLI.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Shared
{
	/// <summary>
	/// GLS Participants Caps Feature
	/// </summary>
	[Serializable]
	public sealed class GLSParticipantsCapsFeature : Feature
	{
		/// <summary>
		/// Only the first constructor passes these names; the other two build from existing
		/// properties.
		/// </summary>
		public static readonly string PropertyName_PossibleTSOptions = @"PossibleTimingServerOptions";
		public static readonly string PropertyName_PossibleTCOptions = @"PossibleTimingClientOptions";
		public static readonly string PropertyName_PossiblePCOptions = @"PossiblePortControlOptions";

		public readonly GLParticipantsCapsProperty PossibleTSOptions;
		public readonly GLParticipantsCapsProperty PossibleTCOptions;
		public readonly GLParticipantsCapsProperty PossiblePCOptions;

		internal GLSParticipantsCapsFeature(Tracking hasUpdated,
								out Secured<Usability, Value_Usability> usability
								, out Secured<GLParticipantCaps, Value_GLParticipantCaps> crtPossibleTSOptions
								, out Secured<GLParticipantCaps, Value_GLParticipantCaps> crtPossibleTCOptions
								, out Secured<GLParticipantCaps, Value_GLParticipantCaps> crtPossiblePCOptions
								, string myName, string groupName
								, string persistenceName)
			: base(myName, groupName, hasUpdated, out usability)
		{
			PossibleTSOptions = new GLParticipantsCapsProperty(hasUpdated, out crtPossibleTSOptions, PropertyName_PossibleTSOptions);
			PossibleTCOptions = new GLParticipantsCapsProperty(hasUpdated, out crtPossibleTCOptions, PropertyName_PossibleTCOptions);
			PossiblePCOptions = new GLParticipantsCapsProperty(hasUpdated, out crtPossiblePCOptions, PropertyName_PossiblePCOptions);

			// This order sets the order of the feature's immutable list, and all three
			// constructors keep the same sequence of timing server, timing client, then port
			// control.
			Immutables = new IImmutable[3] { PossibleTSOptions, PossibleTCOptions, PossiblePCOptions };
			ProfileControlling_ = ProfileControllingOptions.NONE;
		}

		internal GLSParticipantsCapsFeature(GLSParticipantsCapsFeature cousin, out Secured<Usability, Value_Usability> usability, out Secured<GLParticipantCaps, Value_GLParticipantCaps> crtPossibleTSOptions, out Secured<GLParticipantCaps, Value_GLParticipantCaps> crtPossibleTCOptions, out Secured<GLParticipantCaps, Value_GLParticipantCaps> crtPossiblePCOptions)
			: base(cousin, out usability)
		{
			this.PossibleTSOptions = new GLParticipantsCapsProperty(cousin.PossibleTSOptions, out crtPossibleTSOptions);
			this.PossibleTCOptions = new GLParticipantsCapsProperty(cousin.PossibleTCOptions, out crtPossibleTCOptions);
			this.PossiblePCOptions = new GLParticipantsCapsProperty(cousin.PossiblePCOptions, out crtPossiblePCOptions);

			this.Immutables = new IImmutable[3] { this.PossibleTSOptions, this.PossibleTCOptions, this.PossiblePCOptions };
			ProfileControlling_ = ProfileControllingOptions.NONE;
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="old">Old instance</param>
		internal GLSParticipantsCapsFeature(GLSParticipantsCapsFeature old)
			: base(old)
		{
			PossibleTSOptions = new GLParticipantsCapsProperty(old.PossibleTSOptions);
			PossibleTCOptions = new GLParticipantsCapsProperty(old.PossibleTCOptions);
			PossiblePCOptions = new GLParticipantsCapsProperty(old.PossiblePCOptions);

			// This array initializer has no size, but it holds the same three entries in the same
			// order as the other constructors.
			Immutables = new IImmutable[] { PossibleTSOptions, PossibleTCOptions, PossiblePCOptions };
			ProfileControlling_ = ProfileControllingOptions.NONE;
		}
	}
}

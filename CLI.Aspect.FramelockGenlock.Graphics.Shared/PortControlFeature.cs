/*
 * Holds a port's port control setting and its participant type as writable properties, alongside
 * the port type as a read-only property. The writable properties are tied to both the change
 * tracker and the update tracker and return current and default handles, while the port type only
 * follows updates. Every constructor sets profile handling to the sticky and default virtual
 * adapter write-and-read option. The three constructors follow the same fresh, cousin and copy
 * pattern as the sibling features and differ only in whether they return new handles.
 */
using VELVIVEX.CLI.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Shared
{
	/// <summary>
	/// Port Control Feature
	/// </summary>
	[Serializable]
	public sealed class PortControlFeature : Feature
	{
		public static readonly string PropertyName_PortControl = @"PortControl";
		public static readonly string PropertyName_GLParticipantType = @"GLParticipantType";

		public readonly PortTypeProperty PortType;
		public readonly PortControlProperty PortControl;
		public GLParticipantTypeProperty GLParticipantType;

		internal PortControlFeature(Tracking hasChanges, Tracking hasUpdated, 
							out Secured<Usability, Value_Usability> usability, 
							out Secured<PortType, Value_PortType> crtPortType, 
							out Secured<PortControl, Value_PortControl> crtPortControl, 
							out Secured<PortControl, Value_PortControl> defaPortControl,
							out Secured<GLParticipantType, Value_GLParticipantType> crtGLParticipantType,
							out Secured<GLParticipantType, Value_GLParticipantType> defaGLParticipantType,
							string myName, string groupName, string persistenceName)
			: base(myName, groupName, hasChanges, hasUpdated, out usability)
		{
			// No name is passed for the port type, unlike the two writable properties, which take
			// the names defined above.
			PortType = new PortTypeProperty(hasUpdated, out crtPortType);
			PortControl = new PortControlProperty(hasChanges, hasUpdated, out crtPortControl, out defaPortControl, PropertyName_PortControl);
			GLParticipantType = new GLParticipantTypeProperty(hasChanges, hasUpdated, out crtGLParticipantType, out defaGLParticipantType, PropertyName_GLParticipantType);

			// PortType goes only into Immutables and the other two only into Writeables. Every
			// constructor rebuilds both arrays the same way, so the split is the same whichever
			// path created the instance.
			Immutables = new IImmutable[] { PortType };
			Writeables = new IWriteable[] { PortControl, GLParticipantType };
			ProfileControlling_ = ProfileControllingOptions.STICKY_AND_DEFAULT_VIRTUAL_ADAPTER_WRITE_AND_READ;
		}

		internal PortControlFeature(PortControlFeature cousin, 
							out Secured<Usability, Value_Usability> usability, 
							out Secured<PortType, Value_PortType> crtPortType, 
							out Secured<PortControl, Value_PortControl> crtPortControl, 
							out Secured<PortControl, Value_PortControl> defaPortControl,
							out Secured<GLParticipantType, Value_GLParticipantType> crtGLParticipantType,
							out Secured<GLParticipantType, Value_GLParticipantType> defaGLParticipantType) 
			: base(cousin, out usability)
		{
			PortType = new PortTypeProperty(cousin.PortType, out crtPortType);
			// Each writable property built from the cousin returns a new pair of current and
			// default handles. The caller of this constructor therefore gets four writable handles
			// plus one for the port type.
			PortControl = new PortControlProperty(cousin.PortControl, out crtPortControl, out defaPortControl);
			GLParticipantType = new GLParticipantTypeProperty(cousin.GLParticipantType, out crtGLParticipantType, out defaGLParticipantType);
			
			Immutables = new IImmutable[] { PortType };
			Writeables = new IWriteable[] { PortControl, GLParticipantType };
			ProfileControlling_ = ProfileControllingOptions.STICKY_AND_DEFAULT_VIRTUAL_ADAPTER_WRITE_AND_READ;
		}

		internal PortControlFeature(PortControlFeature old)
			: base(old)
		{
			PortType = new PortTypeProperty(old.PortType);
			PortControl = new PortControlProperty(old.PortControl);
			GLParticipantType = new GLParticipantTypeProperty(old.GLParticipantType);

			Immutables = new IImmutable[] { PortType };
			Writeables = new IWriteable[] { PortControl, GLParticipantType };
			ProfileControlling_ = ProfileControllingOptions.STICKY_AND_DEFAULT_VIRTUAL_ADAPTER_WRITE_AND_READ;
		}
	}
}

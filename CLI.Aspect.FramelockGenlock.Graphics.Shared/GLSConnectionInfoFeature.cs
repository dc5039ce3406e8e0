/*
 * Describes how a GLS module is attached to a GPU port, as a read-only feature with two integer
 * properties: the module ID and the GPU port index. The first constructor builds new properties
 * tied to the shared update tracker and hands their writer handles back through out parameters, so
 * the owner fills in the values later. The cousin constructor builds new properties from another
 * instance's properties and also returns new handles. The copy constructor copies the properties
 * and returns no handles.
 */
using VELVIVEX.CLI.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Shared
{
	/// <summary>
	/// GLS Connection Info Feature
	/// </summary>
	[Serializable]
	public sealed class GLSConnectionInfoFeature : Feature
	{
		public static readonly string PropertyName_GLSModuleID = @"GLSModuleID";
		public static readonly string PropertyName_GPUPortIndex = @"GPUPortIndex";

		public readonly IntegerImmutableProperty GLSModuleID;
		public readonly IntegerImmutableProperty GPUPortIndex;

		internal GLSConnectionInfoFeature(Tracking hasUpdated,
								out Secured<Usability, Value_Usability> usability,
								out Secured<int, Value_int> crtGLSModuleID,
								out Secured<int, Value_int> crtGPUPortIndex,
								string myName, string groupName, string persistenceName)
			: base(myName, groupName, hasUpdated, out usability)
		{
			GLSModuleID = new IntegerImmutableProperty(hasUpdated, out crtGLSModuleID, PropertyName_GLSModuleID);
			GPUPortIndex = new IntegerImmutableProperty(hasUpdated, out crtGPUPortIndex, PropertyName_GPUPortIndex);
			// The port index starts at -1 until the owner sets it through the returned handle. The
			// module ID keeps the property's own initial value. The other two constructors take
			// both values from their source instance.
			crtGPUPortIndex.SetValue(-1);
			Immutables = new IImmutable[2] {GLSModuleID, GPUPortIndex};
			ProfileControlling_ = ProfileControllingOptions.NONE;
		}

		internal GLSConnectionInfoFeature(GLSConnectionInfoFeature cousin, out Secured<Usability, Value_Usability> usability, out Secured<int, Value_int> crtGLSModuleID, out Secured<int, Value_int> crtGPUPortIndex)
			: base(cousin, out usability)
		{
			this.GLSModuleID = new IntegerImmutableProperty(cousin.GLSModuleID, out crtGLSModuleID);
			this.GPUPortIndex = new IntegerImmutableProperty(cousin.GPUPortIndex, out crtGPUPortIndex);

			this.Immutables = new IImmutable[2] { this.GLSModuleID, this.GPUPortIndex };
			ProfileControlling_ = ProfileControllingOptions.NONE;
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="old">Old instance</param>
		internal GLSConnectionInfoFeature(GLSConnectionInfoFeature old)
			: base(old)
		{
			GLSModuleID = new IntegerImmutableProperty(old.GLSModuleID);
			GPUPortIndex = new IntegerImmutableProperty(old.GPUPortIndex);

			Immutables = new IImmutable[2] { GLSModuleID, GPUPortIndex };
			ProfileControlling_ = ProfileControllingOptions.NONE;
		}

	}
}

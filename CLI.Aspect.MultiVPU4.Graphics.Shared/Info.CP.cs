/*
 * Builds the MultiVPU4 aspect object, which groups an info feature and an app-profile feature and
 * also exposes a master adapter index and an SDI flag. The first two constructors create or link
 * Secured value holders and hand them back through out parameters, so the caller can fill in
 * values that this object later reads through its properties. The first starts from fresh holders
 * and new trackers. The second reuses a cousin instance's features and holders, so both instances
 * see the same values. The third copies the current values of an old instance into new holders.
 * The static long constants are bit masks for a status code.
 */
using System;
using VELVIVEX.CLI.Foundation;	

namespace VELVIVEX.CLI.Aspect.MultiVPU4.Graphics.Shared
{
	#region usabilityCP
	[Serializable]
	public sealed class SQuad : VELVIVEX.CLI.Foundation.SAspect
	{
		public static readonly string AspectName = "MultiVPU4";
		public readonly MultiVPU4InfoFeature MultiVPU4;
		public readonly MultiVPU4AppProfileFeature MultiVPU4AppProfile;
		#region CSPecial XP Multi GPU Status definitions

		/// <summary>
		/// OK is zero, meaning no bit is set; every other mask sets exactly one bit (for example 1
		/// &lt;&lt; 9 is 0x200). A status holding several conditions is their bitwise OR, and each
		/// condition is tested with a bitwise AND against its mask.
		/// </summary>
		public static readonly long MVPUSTATE_OK					= (0);
		public static readonly long MVPUSTATE_NOINTERCONNECT		= (1 << 0);
		public static readonly long MVPUSTATE_DOWNGRADEPIPES		= (1 << 1);
		public static readonly long MVPUSTATE_DOWNGRADEMEM			= (1 << 2);
		public static readonly long MVPUSTATE_3DACTIVE				= (1 << 4);
		public static readonly long MVPUSTATE_NODISPLAYCONNECT		= (1 << 6);
		public static readonly long MVPUSTATE_NOPRIMARYVIEW			= (1 << 7);
		public static readonly long MVPUSTATE_MEMISDOWNGRADED		= (0x00010000);
		public static readonly long MVPUSTATE_PIPESDOWNGRADED		= (0x00020000);
		/// <summary>
		/// 0x80000000 is a uint literal widened to long, so this mask is the positive value
		/// 2147483648, not a negative int.
		/// </summary>
		public static readonly long MVPUSTATE_ERRORGETTINGSTATUS	= (0x80000000);
		public static readonly long MVPUSTATE_DOWNGRADEVISMEM		= (1 << 8);
		public static readonly long MVPUSTATE_LESSTHAN8LANE_MASTER	= (1 << 9);
		public static readonly long MVPUSTATE_LESSTHAN8LANE_SLAVE	= (1 << 10);
		public static readonly long MVPUSTATE_PEERTOPEERFAILED		= (1 << 11);
		public static readonly long MVPUSTATE_VISMEMISDOWNGRADED	= (0x00080000);
		public static readonly long MVPUSTATE_INVALIDINTERCONNECTION= (0x00100000);
		// CrossFireX-specific
		public static readonly long CIMVPUSTATE_DOWNGRADEMEMBANKS	= (0x00400000);
		public static readonly long CIMVPUSTATE_MEMBANKSDOWNGRADED	= (0x00800000);
		public static readonly long CIMVPUSTATE_DUALDISPLAYSALLOWED	= (0x01000000);
		public static readonly long CIMVPUSTATE_CF_RECONFIG_REQUIRED= (0x40000000);
		public static readonly long CIMVPUSTATE_SDI_ENABLED			= (0x00008000);


		#endregion

		#region Members
		/// <summary>
		/// In the first two constructors this is the same object as the currentMasterAdapterIndex
		/// out parameter, so a value set through that handle is what MasterAdapterIndex returns.
		/// The getter unwraps Secured.Value and then that wrapper's own Value.
		/// </summary>
		private readonly Secured<int, Value_int> MasterAdapterIndex_;
		public int MasterAdapterIndex { get { return MasterAdapterIndex_.Value.Value; } }
		private readonly Secured<bool, Value_bool> SDIState_;
		public bool SDIState { get { return SDIState_.Value.Value; } }
		#endregion

		#region Constructors CP
		public SQuad(
				VELVIVEX.CLI.Foundation.IAspect iAspect
				, out Secured<Usability, Value_Usability> usabilityAspect
				, out VELVIVEX.CLI.Foundation.Tracking hasChanges
				, out VELVIVEX.CLI.Foundation.Tracking hasUpdated
				, VELVIVEX.CLI.Foundation.ProfileControllingOptions profileOptions
				, bool nulldriver
				, out Secured<Usability, Value_Usability> usabilityMultiVPU4Info
				// Read-Write Values
				, out Secured<MVPUAdapterListStruct, Value_MVPUAdapterListStruct> currentSelectedSlaveList
				, out Secured<MVPUAdapterListStruct, Value_MVPUAdapterListStruct> defaultSelectedSlaveList
				, out Secured<bool, Value_bool> currentMVPUState
				, out Secured<bool, Value_bool> defaultMVPUState
				// Read-Only Values
				, out Secured<SlaveAdapterComboListStruct, Value_SlaveAdapterComboListStruct> currentPossibleSalveListList
				, out Secured<int, Value_int> currentStatusCode
				, out Secured<bool, Value_bool> sdiState
				, out Secured<int, Value_int> currentMasterAdapterIndex
				, out Secured<Usability, Value_Usability> usabilityMultiVPU4AppProfile
				// Read-Write Values
				, out Secured<bool, Value_bool> currentCFModeNonAppProfileState
				, out Secured<bool, Value_bool> defaultCFModeNonAppProfileState

				, out Secured<Usability, Value_Usability> usabilityLocalDisplaySupport
				, out Secured<int, Value_int> currentLocalDisplaySupport
				, out Secured<int, Value_int> defaultLocalDisplaySupport
			)
			: base(
				AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, nulldriver)
		{
			// Both features must exist before base.Features is assigned below. The feature
			// constructor assigns every out handle passed here, including a fresh
			// usabilityLocalDisplaySupport holder.
			MultiVPU4 = new MultiVPU4InfoFeature(
						hasChanges, hasUpdated, out usabilityMultiVPU4Info
						// Read-Write Values
						, out currentSelectedSlaveList, out defaultSelectedSlaveList, out currentMVPUState, out defaultMVPUState
						// Read-Only Values
						, out currentPossibleSalveListList, out currentStatusCode, out usabilityLocalDisplaySupport, out currentLocalDisplaySupport, out defaultLocalDisplaySupport
						);
			MultiVPU4AppProfile = new MultiVPU4AppProfileFeature(hasChanges, hasUpdated, out usabilityMultiVPU4AppProfile, out currentCFModeNonAppProfileState, out defaultCFModeNonAppProfileState);
			// Marks local display support as not usable. This has to come after the feature
			// constructor, because that call is what assigns the holder.
			usabilityLocalDisplaySupport.SetValue(new Usability(false));
			base.Features = new Feature[] { this.MultiVPU4, MultiVPU4AppProfile };
			// The chained assignment makes the field and the out parameter the same holder: the
			// caller writes through it and the property reads from it.
			MasterAdapterIndex_ = currentMasterAdapterIndex = new Secured<int, Value_int>();
			SDIState_ = sdiState = new Secured<bool, Value_bool>();
		}
		public SQuad(
				VELVIVEX.CLI.Foundation.IAspect iAspect
				, out Secured<Usability, Value_Usability> usabilityAspect
				, out VELVIVEX.CLI.Foundation.Tracking hasChanges
				, out VELVIVEX.CLI.Foundation.Tracking hasUpdated
				, VELVIVEX.CLI.Foundation.ProfileControllingOptions profileOptions
				, out Secured<Usability, Value_Usability> usabilityMultiVPU4Info
				// Read-Write Values
				, out Secured<MVPUAdapterListStruct, Value_MVPUAdapterListStruct> currentSelectedSlaveList
				, out Secured<MVPUAdapterListStruct, Value_MVPUAdapterListStruct> defaultSelectedSlaveList
				, out Secured<bool, Value_bool> currentMVPUState
				, out Secured<bool, Value_bool> defaultMVPUState
				// Read-Only Values
				, out Secured<SlaveAdapterComboListStruct, Value_SlaveAdapterComboListStruct> currentPossibleSalveListList
				, out Secured<int, Value_int> currentStatusCode
				, out Secured<bool, Value_bool> sdiState
				, out Secured<int, Value_int> currentMasterAdapterIndex
				, out Secured<Usability, Value_Usability> usabilityMultiVPU4AppProfile
				// Read-Write Values
				, out Secured<bool, Value_bool> currentCFModeNonAppProfileState
				, out Secured<bool, Value_bool> defaultCFModeNonAppProfileState

				, out Secured<Usability, Value_Usability> usabilityLocalDisplaySupport
				, out Secured<int, Value_int> currentLocalDisplaySupport
				, out Secured<int, Value_int> defaultLocalDisplaySupport

				, SQuad cousin
			)
			: base(
				AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, cousin)
		{
			// Builds each feature from the cousin's matching feature instead of from new trackers.
			// The base call receives the cousin as well.
			MultiVPU4 = new MultiVPU4InfoFeature(
						cousin.MultiVPU4
						, out usabilityMultiVPU4Info
						// Read-Write Values
						, out currentSelectedSlaveList, out defaultSelectedSlaveList, out currentMVPUState, out defaultMVPUState
						// Read-Only Values
						, out currentPossibleSalveListList, out currentStatusCode, out usabilityLocalDisplaySupport, out currentLocalDisplaySupport, out defaultLocalDisplaySupport
						);
			MultiVPU4AppProfile = new MultiVPU4AppProfileFeature(cousin.MultiVPU4AppProfile, out usabilityMultiVPU4AppProfile, out currentCFModeNonAppProfileState, out defaultCFModeNonAppProfileState);
			base.Features = new Feature[] { this.MultiVPU4, MultiVPU4AppProfile };
			// Shares the cousin's holder objects rather than creating new ones, so a value set on
			// either instance is seen by both.
			MasterAdapterIndex_ = currentMasterAdapterIndex = cousin.MasterAdapterIndex_;
			SDIState_ = sdiState = cousin.SDIState_;
		}
		public SQuad(
				SQuad old
				// Violates locator standards which include a more robust protocol for inherited children
			) : base(old)
		{
			MultiVPU4 = new MultiVPU4InfoFeature(old.MultiVPU4);
			MultiVPU4AppProfile = new MultiVPU4AppProfileFeature(old.MultiVPU4AppProfile);
			// Fresh holders are used here and values are copied in afterwards, so later changes to
			// old do not reach this copy.
			MasterAdapterIndex_ = new Secured<int, Value_int>();
			SDIState_ = new Secured<bool, Value_bool>();
			base.Features = new Feature[]{MultiVPU4, MultiVPU4AppProfile 
			};
			// Copies the values that old's holders contain at this moment.
			MasterAdapterIndex_.SetValue(old.MasterAdapterIndex_.Value.Value);
			SDIState_.SetValue(old.SDIState_.Value.Value);
		}
		#endregion
	}
	#endregion
}

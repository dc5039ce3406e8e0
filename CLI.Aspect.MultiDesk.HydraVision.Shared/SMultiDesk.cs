using System;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;

//######################################################################################
// S structure class is mainly used to transport data back and forth from storage.  Customers can
// query of the data available and react based on the state of the structure.  
// Each Feature has one public instance object.
// Each Control has one public instance object.
//######################################################################################
namespace VELVIVEX.CLI.Aspect.MultiDesk.HydraVision.Shared
{
    /// <summary>
    /// This object contains all of the state for the MultiDesk Aspect.
    /// </summary>
    [Serializable]
    public sealed class SMultiDesk :SAspect
    {
        // COMMANDS
        public static readonly string AspectName = "MultiDesk";
        /// <summary>
        /// The name passed to RegisterWindowMessage to get the message id stored in
        /// WM_BRALATIA_MULTIVIEW.
        /// </summary>
        public static readonly string APPIANMESSAGESTRING = "WM_BRALATIA_MULTIVIEW";
        /// <summary>
        /// The value stays 0 until the process registers the message. It is static and not
        /// readonly, so every instance in the process shares one id.
        /// </summary>
        public static int WM_BRALATIA_MULTIVIEW = 0; // Stores returned value of RegisterWindowMessage(APPIANMESSAGESTRING);  Process assigns it when first initialized
        /// <summary>
        /// A window class name that windows are matched against.
        /// </summary>
        public static readonly string MDClassName = "wcBralatiaViewPort";
        /// <summary>
        /// The upper limit on how many desktops exist.
        /// </summary>
        public static readonly int MaxDeskCount = 9;
        /// <summary>
        /// A registry path under HKEY_CURRENT_USER, with DeskCount as a value name beneath it.
        /// </summary>
        public static readonly string HKCUMultiDesk = @"Software\PRIRETIA\HydraVision2k\MultiDesk";
        public static readonly string sDeskCount = "DeskCount";

        // defines the Multidesk desktop event numbers
        public enum MultiDesk_Commands
        {
            /// <summary>
            /// The numeric values are command codes passed between processes. They must not be
            /// renumbered, and the gap between 0 and 10 is part of the code set.
            /// </summary>
            MULTIDESK_UPDATEREGISTRY				= 0,
            MULTIDESK_CHANGEDESKTOP					= 10,
            MULTIDESK_SAVECURRENT					= 11,
            MULTIDESK_USER1						    = 12,
            MULTIDESK_SAVEPROFILE					= 13,
            MULTIDESK_RESTOREPROFILE				= 14,
            MULTIDESK_DELETEPROFILE					= 15,
            MULTIDESK_GLUEAPPLICATION				= 16,
            MULTIDESK_UNGLUEAPPLICATION				= 17,
            MULTIDESK_MOVETODESKTOP					= 18,
            MULTIDESK_CLEARTODESKTOP				= 19,
            MULTIDESK_SHOWHIDE						= 20,
            BRALATIA_PARAM_MULTIDESK_PROPERTIES		= 61,

            /// <summary>
            /// Evaluates to 10 + 41 = 51, which sits just below MULTIDESK_UPDATE (52). If
            /// MULTIDESK_CHANGEDESKTOP changes, this code moves with it.
            /// </summary>
            MULTIDESK_SWITCHDESKTOP                 = MULTIDESK_CHANGEDESKTOP + 41,
            MULTIDESK_UPDATE                        = 52,
            MULTIDESK_CLOSE                         = 56
        };

        /// <summary>
        /// These values are stored as plain ints in State_Control, so the numbers matter more than
        /// the names.
        /// </summary>
        public enum Desktop_States
        {
	        DESKTOP_ACTIVE		=	0,
	        DESKTOP_INACTIVE	=	1,
            DESKTOP_DISABLED    =	2,
        };

        // The states as the pages compare them with a State value.
        public const int DESKTOP_ACTIVE = (int)Desktop_States.DESKTOP_ACTIVE;
        public const int DESKTOP_INACTIVE = (int)Desktop_States.DESKTOP_INACTIVE;
        public const int DESKTOP_DISABLED = (int)Desktop_States.DESKTOP_DISABLED;


        /// <summary>
        /// These are hotkey display labels. Text matched against them must equal them exactly, so
        /// editing the wording breaks that match.
        /// </summary>
        public const string HK_NextDesktop="Activate Next Desktop";
        public const string HK_PreviousDesktop="Activate Previous Desktop";
        public const string HK_SwitchToDesktop1="Activate the first desktop";
        public const string HK_MoveAllToDesktop1="Move All applications to the first desktop";

        /// <summary>
        /// 10,000,000 ticks of 100 ns each equal one second, the unit used by TimeSpan and DateTime
        /// ticks.
        /// </summary>
        public const long ONE_SECOND = 10000000L;

        /// <summary>
        /// Contains the Name_Feature object constructed based on the SData 
        /// </summary>
        public readonly Name_Feature NameFeature;
        /// <summary>
        /// Contains the State_Feature object constructed based on the SData 
        /// </summary>
        public readonly State_Feature StateFeature;
        /// <summary>
        /// Contains the ActiveDesktop_Feature object constructed based on the SData 
        /// </summary>
        public readonly ActiveDesktop_Feature ActiveDesktop;

        /// <summary>
        /// SMultiDesk constructor.
        /// </summary>
        /// <param name="iAspect">Interface to the aspect that contains this SAspect.</param>
        /// <param name="usabilityAspect">The usability of this aspect.</param>
        /// <param name="hasChanges">It is used to determine what objects have changes to be applied.</param>
        /// <param name="hasUpdated">It is used to determine what objects have been updated.</param>
        /// <param name="Name_Current">This object contains all of the necessary objects associated with the Writeable's current state including the currently set value of the object.</param>
        /// <param name="Name_Default">This object contains all of the necessary objects associated with the Writeable's default state including the currently set value of the object.</param>
        /// <param name="State_Current">This object contains all of the necessary objects associated with the Writeable's current state including the currently set value of the object.</param>
        /// <param name="State_Default">This object contains all of the necessary objects associated with the Writeable's default state including the currently set value of the object.</param>
        /// <param name="ActiveDesktop_Current">This object contains all of the necessary objects associated with the Writeable's current state including the currently set value of the object.</param>
        /// <param name="ActiveDesktop_Default">This object contains all of the necessary objects associated with the Writeable's default state including the currently set value of the object.</param>
        /// <param name="usabilityName">The Usability value of the this feature object.</param>
        /// <param name="usabilityState">The Usability value of the this feature object.</param>
        /// <param name="usabilityActiveDesktop">The Usability value of the this feature object.</param>
        /// <param name="nulldriver">Normal share memory behavior should pass in false, true prevents any access or forced "clean" for Mock driver systems.</param>
        public SMultiDesk(IAspect iAspect, out Secured<Usability, Value_Usability> usabilityAspect, out Tracking hasChanges, out Tracking hasUpdated, out Secured<string, Value_string> Name_Current, out Secured<string, Value_string> Name_Default, out Secured<int, Value_int> State_Current, out Secured<int, Value_int> State_Default, out Secured<int, Value_int> ActiveDesktop_Current, out Secured<int, Value_int> ActiveDesktop_Default, out Secured<Usability, Value_Usability> usabilityName, out Secured<Usability, Value_Usability> usabilityState, out Secured<Usability, Value_Usability> usabilityActiveDesktop, bool nulldriver) : base( AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, ProfileControllingOptions.Engineering, nulldriver)
        {
            // Each feature gets the Tracking objects that the base constructor has just assigned.
            // That is why the features are built only after the base call.
            NameFeature = new Name_Feature(hasChanges, hasUpdated, out usabilityName, out Name_Current, out Name_Default);
            StateFeature = new State_Feature(hasChanges, hasUpdated, out usabilityState, out State_Current, out State_Default);
            ActiveDesktop = new ActiveDesktop_Feature(hasChanges, hasUpdated, out usabilityActiveDesktop, out ActiveDesktop_Current, out ActiveDesktop_Default);
           
            // The order here sets the order in which the base class sees the features. Any feature
            // left out of this array is left out of that handling.
            Features = new Feature[] { NameFeature, StateFeature, ActiveDesktop};
        }

        /// <summary>
        /// Used during CloneClass function to duplicate objects with all of their settings based on the CloneClassTo function
        /// </summary>
        /// <param name="old">old is the object to be duplicated.</param>
        public SMultiDesk(SMultiDesk old) : base(old)
        {
            // Each feature is copied through its copy constructor, so the clone has no shared
            // Feature or Control instances with old.
            NameFeature = new Name_Feature(old.NameFeature);
            StateFeature = new State_Feature(old.StateFeature);
            ActiveDesktop = new ActiveDesktop_Feature(old.ActiveDesktop);
            
              
            // Rebuilt from the new features, so the array refers to the clone's own objects and
            // not to old's.
            Features = new Feature[] { NameFeature, StateFeature, ActiveDesktop};
          
        }
    }

    /// <summary>
    /// Contains all settings of an Aspect's public elements
    /// </summary>
    public interface IMultiDesk : IAspect
    {
        /// <summary>
        /// The parameter is a desktop index. Nothing in these types checks it against MaxDeskCount
        /// or Desktop_States.
        /// </summary>
        void SetActiveDesktop(int desktop);
    }
}

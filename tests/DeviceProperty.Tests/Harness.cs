/*
 * Builds the pieces the page tests share: a Page that gives a property form a faked dashboard tree
 * and aspect, and a Panel that builds the flat panel's state and its four property controllers on
 * display 0 of the simulated device. A form's change reaches the Page's aspect, whose Put runs
 * Panel.Put and from there each controller's Put. Panel.Apply then applies, and Parse reads the
 * card back and resets the requested values to what was read. Page.Notify closes the loop by
 * handing the form a fresh copy from Panel.Client. The simulated device is static and shared, so
 * every Panel clears it and the assembly turns off parallel tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using SimulatedDevice;
using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Runtime;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.OS;
using VELVIVEX.Tests;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VELVIVEX.DeviceProperty.Tests
{
    /// <summary>
    /// A page of the dashboard as a device aspect's page holds it: its dashboard aspect keeps the
    /// last state it was told of and tells the page's form of newer ones.
    /// </summary>
    internal sealed class Page
    {
        /// <summary>
        /// The state the page's aspect hands out; a call to the aspect's SAspect setter replaces it
        /// here.
        /// </summary>
        internal SAspect SAspect;
        /// <summary>
        /// The handlers forms subscribed through the aspect's ValueChanges event; null while none
        /// are subscribed.
        /// </summary>
        private NotifyCCAA valueChanges;
        internal readonly IDBAspect IDBAspect;
        internal readonly IDBTreePage IDBTreePage;
        internal readonly IDBTreeNodeLeaf Leaf;

        /// <summary>
        /// Runs once, before the first Page is made, so DBUI has a form set before any page is
        /// shown.
        /// </summary>
        static Page()
        {
            new DBUI(null, "DBUI").SetIDBForm(new Fake<IDBForm>().Object);
        }

        internal Page(SAspect state)
        {
            SAspect = state;
            // The aspect's SAspect and ValueChanges members are wired to the field and delegate
            // above, so what a form reads and subscribes to lives in this Page.
            IDBAspect = new Fake<IDBAspect>()
                .On("get_SAspect", a => SAspect).On("set_SAspect", a => SAspect = (SAspect)a[0])
                .On("add_ValueChanges", a => valueChanges += (NotifyCCAA)a[0])
                .On("remove_ValueChanges", a => valueChanges -= (NotifyCCAA)a[0]).Object;
            // The tree page and the root return the same aspect, and the leaf reaches it through
            // its root, so a form shown on the page or on the leaf meets the one aspect.
            IDBTreePage = new Fake<IDBTreePage>().On("get_IDBAspect", a => IDBAspect).Object;
            IDBTreeNodeRoot root = new Fake<IDBTreeNodeRoot>().On("get_IDBAspect", a => IDBAspect).Object;
            Leaf = new Fake<IDBTreeNodeLeaf>().On("get_Root", a => root).Object;
        }

        internal void Notify(SCCAA newState)
        {
            // Nothing happens when no form has subscribed; otherwise every handler gets the new
            // state with a null sender.
            if (valueChanges != null)
            {
                valueChanges(null, newState);
            }
        }

        /// <summary>A control of the form by name, as the user finds it on the page.</summary>
        internal static T Find<T>(Control form, string name) where T : Control
        {
            // Searches all nested controls; Single throws if no control, or more than one, carries
            // the name.
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>Raises one of a control's events as the user's click, key or mouse does.</summary>
        internal static void Raise(Control control, string onEvent, EventArgs args)
        {
            // Looks up the non-public instance method taking the arguments' exact runtime type, so
            // a MouseEventArgs finds OnMouseUp(MouseEventArgs) and EventArgs.Empty finds
            // OnClick(EventArgs); a name with no such method makes GetMethod return null and the
            // call fail.
            control.GetType().GetMethod(onEvent, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { args.GetType() }, null)
                .Invoke(control, new object[] { args });
        }

        /// <summary>
        /// A single left click at 0,0 with no wheel movement, shared by every raised mouse-up.
        /// </summary>
        internal static readonly MouseEventArgs MouseUp = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
    }

    /// <summary>
    /// The digital flat panel of the simulated card as its runtime device aspect holds it: its state
    /// (SDeviceDFP) and the device property controllers over the driver-settings and display library
    /// stand-ins. A client's Put reaches the controllers' Put; Apply applies and reads back.
    /// </summary>
    internal sealed class Panel
    {
        /// <summary>
        /// The state the controllers read and write; clients only get copies of it made by
        /// Client().
        /// </summary>
        internal readonly SDeviceDFP S;
        /// <summary>
        /// Every constructor argument of S by parameter name, including the Secured values the
        /// constructor handed back through its out parameters.
        /// </summary>
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        internal readonly DevicePropertyDisplayScalingController DisplayScaling;
        internal readonly DevicePropertyColourCorrectionController ColourCorrection;
        internal readonly DevicePropertyLcdOverdriveController LcdOverdrive;
        internal readonly DevicePropertySplitDisplayController SplitDisplay;
        /// <summary>
        /// Every split display report the adapter fake receives, in the order received.
        /// </summary>
        internal readonly List<DisplaySplitDisplay> SplitReports = new List<DisplaySplitDisplay>();

        /// <summary>
        /// Display 0 of the simulated device, the one all four controllers work on.
        /// </summary>
        internal static Display Display { get { return Device.FindDisplay(0); } }

        internal Panel()
        {
            // The simulated device is cleared first so one test's values never reach the next; the
            // overdrive key lives in the device-wide settings, so it is removed there.
            Display.Settings.Clear();
            Device.Settings.Remove("DEM.Video.13");
            ATIDEMOS dem = new ATIDEMOS();
            // The aspect's Put goes to this Panel's Put, which is how a client's changes reach the
            // controllers.
            IAspect aspect = new Fake<IAspect>().On("Put", a => { Put((SCCAA)a[0]); return null; }).Object;
            // The constructor used is the one whose last parameter is a DeviceInfo; its long list
            // of arguments is filled by reflection rather than written out.
            ConstructorInfo ctor = typeof(SDeviceDFP).GetConstructors().Single(c => c.GetParameters().Last().ParameterType == typeof(DeviceInfo));
            ParameterInfo[] parameters = ctor.GetParameters();
            object[] args = new object[parameters.Length];
            // Only the aspect and the last three arguments are given; every other slot starts null
            // and holds, for an out parameter, what the constructor wrote.
            args[0] = aspect;
            args[parameters.Length - 3] = ProfileControllingOptions.None;
            args[parameters.Length - 2] = false;
            args[parameters.Length - 1] = new DeviceInfo { DisplayIndex = 0, ControllerIndex = 0, ActualAdapterIndex = 0, DisplayState = DevicePropertyState.Enabled };
            // ConstructorInfo.Invoke writes out and ref results back into args, so after this call
            // the array holds the values S created.
            S = (SDeviceDFP)ctor.Invoke(args);
            for (int i = 0; i < parameters.Length; i++)
            {
                // Each value is recorded by name so the controllers below can be given the very
                // instances S holds.
                values[parameters[i].Name] = args[i];
                if (parameters[i].Name.StartsWith("usability"))
                {
                    // As the runtime finds them on the simulated card: supported, available, for everyone.
                    V<Secured<Usability, Value_Usability>>(parameters[i].Name).SetValue(new Usability(true));
                }
            }

            // Each controller gets the Secured values S holds, so what it writes through them
            // shows in S; every name must match a constructor parameter of S exactly, or the
            // lookup throws.
            DisplayScaling = new DevicePropertyDisplayScalingController(0, dem, dem,
                V<Secured<UnderscanScaling, Value_UnderscanScaling>>("underscanScaling_CurrentValue"), V<Secured<UnderscanScaling, Value_UnderscanScaling>>("underscanScaling_DefaultValue"),
                V<Secured<Usability, Value_Usability>>("usabilityUnderscanScaling"), V<Secured<bool, Value_bool>>("customizedSettings_CurrentValue"),
                V<Secured<bool, Value_bool>>("customizedSettings_DefaultValue"), V<Secured<Usability, Value_Usability>>("usabilityCustomizedSettings"), false);
            // The colour controller's arguments go by position: four dem, then for each of hue,
            // saturation, brightness, contrast and temperature six values in the order current,
            // default, max, min, step, adjustable, then seven named values and a final false, 4 +
            // 30 + 7 + 1 = 42 in all.
            object[] colour = new object[] { dem, dem, dem, dem }
                .Concat(new[] { "hue", "saturation", "brightness", "contrast", "temperature" }.SelectMany(c =>
                    new[] { "_CurrentValue", "_DefaultValue", "_MaxValue", "_MinValue", "_Step", "_Adjustable" }.Select(p => values[c + p])))
                .Concat(new[] { "temperatureState_CurrentValue", "temperatureState_DefaultValue", "temperatureSupported", "edidSupported", "userSupported",
                    "usabilityColourCorrection", "usabilityColorAdjustments" }.Select(n => values[n]))
                .Concat(new object[] { false }).ToArray();
            // Activator.CreateInstance picks the constructor matching the arguments' runtime
            // types, so the order built above has to follow that constructor.
            ColourCorrection = (DevicePropertyColourCorrectionController)Activator.CreateInstance(typeof(DevicePropertyColourCorrectionController), colour);
            // The adapter fake answers true to every Supported call.
            IGraphicsAdapter adapter = new Fake<IGraphicsAdapter>().On("Supported", a => true).Object;
            LcdOverdrive = new DevicePropertyLcdOverdriveController(adapter, dem,
                V<Secured<bool, Value_bool>>("lcdoEnabled_CurrentValue"), V<Secured<bool, Value_bool>>("lcdoEnabled_DefaultValue"),
                V<Secured<int, Value_int>>("lcdoCalibration_CurrentValue"), V<Secured<int, Value_int>>("lcdoCalibration_DefaultValue"),
                V<Secured<int, Value_int>>("lcdoCalibration_MaxValue"), V<Secured<int, Value_int>>("lcdoCalibration_MinValue"),
                V<Secured<int, Value_int>>("lcdoCalibration_Step"), V<Secured<Usability, Value_Usability>>("usabilityLcdOverdrive"), false);
            // Records the report passed as the second argument of UpdateSplitDisplaySettings and
            // returns nothing.
            IRTGraphicsAdapter rtAdapter = new Fake<IRTGraphicsAdapter>().On("UpdateSplitDisplaySettings", a => { SplitReports.Add((DisplaySplitDisplay)a[1]); return null; }).Object;
            SplitDisplay = new DevicePropertySplitDisplayController(rtAdapter,
                V<Secured<bool, Value_bool>>("splitDisplayState_CurrentValue"), V<Secured<bool, Value_bool>>("splitDisplayState_DefaultValue"),
                V<Secured<SplitDisplayMode, Value_SplitDisplayMode>>("splitDisplayMode_CurrentValue"), V<Secured<SplitDisplayMode, Value_SplitDisplayMode>>("splitDisplayMode_DefaultValue"),
                V<Secured<SplitDisplayModeListStruct, Value_SplitDisplayModeList>>("splitDisplayModeList_CurrentValue"),
                V<Secured<SplitDisplayType, Value_SplitDisplayType>>("splitDisplayType_CurrentValue"),
                V<Secured<SplitDisplaySiblingListStruct, Value_SplitDisplaySiblingList>>("splitDisplaySiblingList_CurrentValue"),
                V<Secured<Usability, Value_Usability>>("usabilitySplitDisplay"), false);
            // Reading the card at once makes the current and requested values agree before any
            // test changes them.
            Parse();
        }

        /// <summary>
        /// Casts the named constructor argument; a wrong name throws KeyNotFoundException and a
        /// wrong type InvalidCastException.
        /// </summary>
        internal T V<T>(string name)
        {
            return (T)values[name];
        }

        private void Put(SCCAA client)
        {
            // The client's copy is cast back to SDeviceDFP, and each controller's Put gets both S
            // and that copy, in this fixed order.
            SDeviceDFP c = (SDeviceDFP)client;
            DisplayScaling.Put(S, c);
            ColourCorrection.Put(S, c);
            LcdOverdrive.Put(S, c);
            SplitDisplay.Put(S, c);
        }

        /// <summary>Reads the card, and the values read become the requested ones, as on a refresh.</summary>
        internal void Parse()
        {
            // For every controller Parse comes before Reset, so the reset works from the values
            // just read.
            DisplayScaling.Parse(S);
            ColourCorrection.Parse(S);
            LcdOverdrive.Parse(S);
            SplitDisplay.Parse(S);
            DisplayScaling.Reset(S);
            ColourCorrection.Reset(S);
            LcdOverdrive.Reset(S);
            SplitDisplay.Reset(S);
        }

        /// <summary>Applies what the clients put, as the Runtime's Apply does, and reads the card back.</summary>
        internal void Apply()
        {
            DisplayScaling.Apply(S);
            ColourCorrection.Apply(S);
            LcdOverdrive.Apply(S);
            // Split display is applied through GraphicsCastePostApply with a null first argument
            // rather than through an Apply call.
            SplitDisplay.GraphicsCastePostApply(null, S);
            // Parsing afterwards makes the next Client() copy carry what the card now holds.
            Parse();
        }

        /// <summary>A newer copy of the state, as the Runtime hands it to its clients.</summary>
        internal SDeviceDFP Client()
        {
            // The change is noted on S before the copy is made, so the copy carries it.
            S.NoteChange();
            return new SDeviceDFP(S);
        }

        internal static T Kept<T>(string key, T fallback)
        {
            // Reads display 0's settings only, never the device-wide ones where the overdrive
            // record is kept.
            return Device.Get(Display.Settings, key, fallback);
        }
    }
}

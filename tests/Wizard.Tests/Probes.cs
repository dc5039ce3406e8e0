/*
 * Minimal wizard and client types for the wizard tests, built from the library's base classes with
 * no Runtime behind them. Pairs that differ only in being a wizard or not (PlainComponent and
 * WizardComponent, ProbeAdapter and PlainAdapter) let tests check how wizard code tells the two
 * apart. ProbeCaste records each form passed to DerivedOnNewerWinform, and ProbeAspect fills or
 * empties its task lists on demand. First and Last add their names to WizardTests.Cleaned from a
 * static Cleanup_WZ, while Mute declares none, so tests can see which aspect types were cleaned.
 * ProbeSAdapter, Page, Job and WizardWindow supply the adapter state, steps, task and form the
 * wizard code takes.
 */
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.Wizard.Tests
{
    /// <summary>
    /// A client component that is not a wizard.
    /// </summary>
    internal class PlainComponent : ClientNonUIComponent
    {
        /// <summary>
        /// The base gets the name "Plain", no arguments, a new object and an unsignalled event.
        /// DerivedRun returns false, and the other overrides do nothing.
        /// </summary>
        public PlainComponent() : base("Plain", new string[0], new object(), new AutoResetEvent(false)) { }
        protected override bool DerivedRun() { return false; }
        public override void Cleanup() { }
        public override void PleaseExit() { }
        public override void Show(string[] args) { }
        public override void ShowMinimize() { }
        public override void ShowNormal() { }
    }

    /// <summary>
    /// A wizard component with no Runtime behind it.
    /// </summary>
    internal sealed class WizardComponent : PlainComponent, IWZ
    {
        /// <summary>
        /// Every IWZ member answers null or false or does nothing; the events are declared only to
        /// satisfy the interface, and nothing here raises them.
        /// </summary>
        public IComponent IRuntime { get { return null; } }
        public bool SessionEnding { get { return false; } }
        public void RestartClientWhenClosed() { }
        public Flesh Skin { get { return null; } }
        public Tongue[] Languages { get { return null; } }
        public Tongue Language { get { return null; } }
        public event NotifyComponentVoid ComponentExiting;
        public event NotifyComponent ComponentChanges;
        public event NotifyComponent ComponentUpdated;
        public event NotifyLanguage LanguageChanged;
        public event NotifySkin SkinMolting;
        public void NotifyeeComponentChanges(SComponent newSComponent) { }
        public void NotifyeeComponentExiting() { }
        public void NotifyeeComponentUpdated(SComponent newSComponent) { }
        public void NotifyeeLanguageChanged(Tongue newTranslation) { }
        public void NotifyeeSkinMolting(Flesh newSkin) { }
    }

    /// <summary>
    /// A wizard caste that notes the windows its notices were moved to.
    /// </summary>
    internal sealed class ProbeCaste : WZCaste
    {
        /// <summary>
        /// Holds the forms in the order DerivedOnNewerWinform receives them.
        /// </summary>
        public readonly List<Form> NewerForms = new List<Form>();
        public ProbeCaste(HComponent hComponent) : base("Probe", hComponent) { }
        public override bool Initialize() { return true; }
        public override void Cleanup() { }
        protected override void DerivedOnNewerWinform(Form existingForm) { NewerForms.Add(existingForm); }
        /// <summary>
        /// Exposes the protected CheckNewerForm so tests can start the check themselves.
        /// </summary>
        public void Subscribe() { CheckNewerForm(); }
    }

    internal sealed class ProbeAdapter : WZAdapter
    {
        public ProbeAdapter(HCaste hCaste) : base("ProbeAdapter", hCaste) { }
        /// <summary>
        /// Answers true for every aspect name.
        /// </summary>
        public override bool Supports(string aspectName) { return true; }
        public override void Destroy() { }
    }

    /// <summary>
    /// An adapter of a client caste that is not a wizard adapter.
    /// </summary>
    internal sealed class PlainAdapter : ClientAdapter
    {
        /// <summary>
        /// Derives from ClientAdapter, not WZAdapter, so it is a client adapter that is no wizard
        /// adapter.
        /// </summary>
        public PlainAdapter(HCaste hCaste) : base("PlainAdapter", hCaste, new object()) { }
        public override bool Supports(string aspectName) { return true; }
        public override void Destroy() { }
    }

    internal abstract class ProbeAspectBase : WZAspect
    {
        protected ProbeAspectBase(HAdapter hAdapter) : base("ProbeAspect", hAdapter, "Probe") { }
        public override void Initialize_Client(Panel plugInPanel) { }
        public override void Destroy() { }
    }

    internal sealed class ProbeAspect : ProbeAspectBase
    {
        public ProbeAspect(HAdapter hAdapter) : base(hAdapter) { }
        /// <summary>
        /// The same one-element array goes into the quick, easy and exported task lists.
        /// </summary>
        public void Give(ITask task) { QuickTasks_ = EasyTasks_ = ExportedTasks_ = new[] { task }; }
        /// <summary>
        /// Empties the lists through the base SetTasksToZeroTasks.
        /// </summary>
        public void Drop() { SetTasksToZeroTasks(); }
    }

    /// <summary>
    /// Aspect types as the manifest names them; WZCaste cleans them up by their static Cleanup_WZ.
    /// </summary>
    internal sealed class FirstAspect : ProbeAspectBase
    {
        public FirstAspect(HAdapter hAdapter) : base(hAdapter) { }
        /// <summary>
        /// The static new hides any inherited Cleanup_WZ, and calling it adds "First" to
        /// WizardTests.Cleaned.
        /// </summary>
        public static new void Cleanup_WZ() { WizardTests.Cleaned.Add("First"); }
    }

    internal sealed class MuteAspect : ProbeAspectBase
    {
        /// <summary>
        /// Declares no Cleanup_WZ of its own, so nothing of it lands in Cleaned.
        /// </summary>
        public MuteAspect(HAdapter hAdapter) : base(hAdapter) { }
    }

    internal sealed class LastAspect : ProbeAspectBase
    {
        public LastAspect(HAdapter hAdapter) : base(hAdapter) { }
        public static new void Cleanup_WZ() { WizardTests.Cleaned.Add("Last"); }
    }

    /// <summary>
    /// An adapter's state whose runtime adapter names the given aspects.
    /// </summary>
    internal sealed class ProbeSAdapter : SAdapter
    {
        /// <summary>
        /// The fake IAdapter answers GetAspectsNames with the names given here, whatever it is
        /// asked; the out values are discarded.
        /// </summary>
        public ProbeSAdapter(params string[] aspectNames)
            : base("ProbeSAdapter", 0, "", new VELVIVEX.Tests.Fake<IAdapter>().On("GetAspectsNames", args => aspectNames).Object,
                  out _, out _, ProfileControllingOptions.None, false, out _, out _, out _, out _) { }
    }

    internal sealed class Page : Step
    {
        public Page(string name) : base(name) { }
        /// <summary>
        /// Hands the back and forward steps to InitializeSteps.
        /// </summary>
        public void Link(IStep back, IStep fore) { InitializeSteps(back, fore); }
        /// <summary>
        /// Clears NextStepIsAvailable_, so the step reports that there is no next step.
        /// </summary>
        public void Block() { NextStepIsAvailable_ = false; }
        public override void ShowStep(ITask iTask) { }
        public override void HideStep(ITask iTask, bool movingForward) { }
    }

    internal sealed class Job : Task
    {
        /// <summary>
        /// Sets FirstStep_ directly to the given step.
        /// </summary>
        public Job(IStep first) : base("Job") { FirstStep_ = first; }
        public override void PrepareTask() { }
        public override void DiscontinueTask() { }
    }

    internal sealed class WizardWindow : Form, IWZForm
    {
        /// <summary>
        /// The explicit IForm.Form returns the window itself; the IWZForm members do nothing.
        /// </summary>
        Form IForm.Form { get { return this; } }
        public void StartOver() { }
        public void UpdateTask() { }
        public void UpdateStep() { }
        public void AddToolTip(Control control_, string tip_) { }
        public void ReSkinPictureBox(PictureBox pictureBox_) { }
        public void FixUnicodeTextOnControl(Control control_) { }
        public void Run(WorkerThread run_, WorkerThread cleanUp_) { }
    }
}

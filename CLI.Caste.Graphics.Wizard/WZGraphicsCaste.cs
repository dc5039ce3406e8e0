using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Wizard.Shared;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Caste.Graphics.Wizard
{
    /// <summary>
    /// Holds localised texts in label controls. The caste reads the labels' Text values for its
    /// warning dialog and does not show this control.
    /// </summary>
    internal sealed class StringHolder2 : UserControl
    {
        internal StringHolder2()
        {

            InitializeComponent();
            ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
        }

        #region String Localisation Keys

        /// <summary>
        /// Verbatim string, so it is two characters: a backslash followed by n. Resource texts
        /// carry line breaks in this escaped form.
        /// </summary>
        internal const String BSlash_BSlash_n = @"\n";
        /// <summary>
        /// A single real newline character that replaces the escaped form above.
        /// </summary>
        internal const String BSlash_n = "\n";
        internal const String Percent_s = "%s";


        #endregion String Localisation Keys

        private System.ComponentModel.Container components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder2));

            this.lblWarningMessage_noWMISupported = new System.Windows.Forms.Label();
            this.lblWarningMessage_nonPRIRETIASpecific = new System.Windows.Forms.Label();
            this.lblWarningMessage_noPRIRETIADriver = new System.Windows.Forms.Label();
            this.lblGraphics = new System.Windows.Forms.Label();
            this.lblDisplaysManager = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblWarningMessage_noWMISupported
            // 
            resources.ApplyResources(this.lblWarningMessage_noWMISupported, "lblWarningMessage_noWMISupported");
            this.lblWarningMessage_noWMISupported.Name = "lblWarningMessage_noWMISupported";
            // 
            // lblWarningMessage_nonPRIRETIASpecific
            // 
            resources.ApplyResources(this.lblWarningMessage_nonPRIRETIASpecific, "lblWarningMessage_nonPRIRETIASpecific");
            this.lblWarningMessage_nonPRIRETIASpecific.Name = "lblWarningMessage_nonPRIRETIASpecific";
            // 
            // lblWarningMessage_noPRIRETIADriver
            // 
            resources.ApplyResources(this.lblWarningMessage_noPRIRETIADriver, "lblWarningMessage_noPRIRETIADriver");
            this.lblWarningMessage_noPRIRETIADriver.Name = "lblWarningMessage_noPRIRETIADriver";
            // 
            // lblGraphics
            // 
            resources.ApplyResources(this.lblGraphics, "lblGraphics");
            this.lblGraphics.Name = "lblGraphics";
            // 
            // lblDisplaysManager
            // 
            resources.ApplyResources(this.lblDisplaysManager, "lblDisplaysManager");
            this.lblDisplaysManager.Name = "lblDisplaysManager";
            // 
            // StringHolder2
            // 
            this.Controls.Add(this.lblDisplaysManager);
            this.Controls.Add(this.lblGraphics);
            this.Controls.Add(this.lblWarningMessage_noWMISupported);
            this.Controls.Add(this.lblWarningMessage_nonPRIRETIASpecific);
            this.Controls.Add(this.lblWarningMessage_noPRIRETIADriver);
            resources.ApplyResources(this, "$this");
            this.Name = "StringHolder2";
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// These labels are internal so that WZ_GraphicsCaste can read their localised Text.
        /// </summary>
        internal Label lblWarningMessage_noWMISupported;
        internal Label lblWarningMessage_nonPRIRETIASpecific;
        internal Label lblWarningMessage_noPRIRETIADriver;
        internal Label lblGraphics;
        internal Label lblDisplaysManager;

    }


    //*******************************************************************************************
    //*
    //* Class name:  WZ_GraphicsAdapter
    //*     Inherits: WZAdapter
    //* Purpose:
    //*     This class is the adapter class for an adapter within the class        
    //*              
    //*
    //*******************************************************************************************
    internal sealed class WZ_GraphicsAdapter : WZAdapter
    {
        //*******************************************************************************************
        //*  Private data members of the class
        //*******************************************************************************************
        private Int32 AdapterIndex = 0;

        /// <summary>
        /// Kept so that Destroy_Client removes the same delegate that Initialize_Client added to
        /// ValueUpdated.
        /// </summary>
        private NotifyCCAA NotifyAdapterValueUpdated = null;

        /// <summary>
        /// Set in ValueUpdatedPreProcessEvent and read in ValueUpdatedPostProcessEvent. The post
        /// step therefore relies on the pre step having run for the same update.
        /// </summary>
        private bool NewState = false;

        /// <summary>
        /// A null list means "unknown", and Supports then answers true for every aspect.
        /// </summary>
        private String[] AllAspectsNamesList = null;

        //*******************************************************************************************
        //*  Public constructors and destructors of the class
        //*******************************************************************************************

        internal WZ_GraphicsAdapter(
            String inName
        ,   Int32 inIndex
        ,   HCaste inCaste
        )
            : base(inName, inCaste)
        {
            // Position of this adapter in the caste's adapter list. Initialize uses it to fetch
            // the adapter again.
            AdapterIndex = inIndex;
        }
        //*******************************************************************************************
        //*  Public and private methods in alphabetical order
        //*******************************************************************************************
        internal Boolean Initialize()
        {
            // Returns true as soon as the adapter is found, even if it has no IAdapter and so no
            // aspect names. Exceptions are logged and give false.
            Boolean retVal = false; // Default to false

            try
            {
                AllAspectsNamesList = null;

                // An adapter that is missing or is not an SGraphicsAdapter comes back as null, so
                // Initialize reports failure.
                SAdapter = Caste.SCaste.ICaste.GetSAdapter(AdapterIndex) as SGraphicsAdapter;
                if (SAdapter != null)
                {
                    retVal = true;

                    if (SAdapter.IAdapter != null)
                    {
                        AllAspectsNamesList = SAdapter.IAdapter.GetAspectsNames();
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return retVal;
        }

        //*******************************************************************************************
        public override void Destroy()
        {
        }

        //*******************************************************************************************
        public sealed override void Cleanup()
        {
        }

        //*******************************************************************************************
        /// <summary>
        /// Supports - Query the adpater for support of a particular aspect
        /// </summary>
        /// <param name="">String aspectName, the name of the aspect whose support is to be queried</param>
        /// <returns>Boolean value; True if specified aspect is supported, else false</returns>
        public override bool Supports(String aspectName)
        {
            // With no names list, or an empty one, every aspect counts as supported. Only a
            // non-empty list restricts the answer.
            Boolean retVal = true;
            if ((AllAspectsNamesList != null) && (0 < AllAspectsNamesList.Length))
            {
                retVal = false;

                String[] list = AllAspectsNamesList;

                foreach (String name in list)
                {
                    // This is a substring match, not equality. For example, names { "ColorDepth" }
                    // support both "Color" and "Depth".
                    if ((name != null) && (0 <= name.IndexOf(aspectName)))
                    {
                        retVal = true;
                        break;
                    }
                }
            }
            return retVal;
        }

        //*******************************************************************************************
        /// <summary>
        /// Re-Implements the common portion of the Initialize() interface
        ///             Registers callbacks for every event delegate belonging to this instance
        /// </summary>
        /// <param name=""></param>
        /// <returns>Nothing.</returns>
        public sealed override void Initialize_Client()
        {
            // Pairs with Destroy_Client, which removes this delegate and clears the field.
            NotifyAdapterValueUpdated = new NotifyCCAA(myNotifyAdapterValueUpdated);
            ValueUpdated += NotifyAdapterValueUpdated;

        }

        //*******************************************************************************************
        /// <summary>
        /// Re-Implements the common portion of the Destroy() interface
        ///             UnRegisters callbacks for all events for this instance
        /// </summary>
        /// <param name=""></param>
        /// <returns>Nothing.</returns>
        public sealed override void Destroy_Client()
        {
            ValueUpdated -= NotifyAdapterValueUpdated;
            NotifyAdapterValueUpdated = null;
        }

        //*******************************************************************************************
        /// <summary>
        /// myNotifyAdapterValueUpdated()
        /// 
        /// Handler for NotifyAdapterValueUpdated events
        /// </summary>
        /// <param name="">
        /// SCCAA newSCCAA, standardised Adapter object containing info for this PCI Device
        /// </param>
        /// <returns></returns>
        private void myNotifyAdapterValueUpdated(INamed sender, SCCAA newSCCAA)
        {
        }

        /// <summary>
        /// Handles the activation half of an update. Deactivation is left to
        /// ValueUpdatedPostProcessEvent.
        /// </summary>
        protected override void ValueUpdatedPreProcessEvent(SCCAA newSCCAA)
        {
            lock (this.LockCCAA)
            {
                SAdapter newAdapter = newSCCAA as SAdapter;

                // Only a newer update replaces the stored adapter and its aspect names. Older or
                // equal updates leave both as they are and clear NewState.
                if (newAdapter.IsNewerThan(SAdapter))
                {
                    AllAspectsNamesList = null;

                    // True only when the Active flag flips. For example, stored inactive and
                    // incoming active gives true, so aspects are processed here. Stored active and
                    // incoming inactive gives true, so the post step destroys them. An unchanged
                    // flag gives false.
                    NewState = !(newAdapter.Active == SAdapter.Active);

                    SAdapter = newAdapter;

                    if (SAdapter.IAdapter != null)
                    {
                        AllAspectsNamesList = SAdapter.IAdapter.GetAspectsNames();
                    }
                }
                else
                {
                    NewState = false;
                }
            }

            // This runs after the lock is released, so SAdapter is read again outside it.
            try
            {
                // Loads the aspects only on a flip to active. A flip to inactive is handled after
                // the event in the post step.
                if (NewState && SAdapter.Active)
                {
                    (this.Caste as WZ_GraphicsCaste).AdapterProcessAspects(SAdapter.Index);
                }
            }
            catch (Exception e)
            {
                LogMessages.ReportExceptionAndThrowException(e);
            }
        }

        /// <summary>
        /// Handles the deactivation half of an update, using the NewState set in the pre step.
        /// </summary>
        protected override void ValueUpdatedPostProcessEvent(SCCAA newSCCAA)
        {
            try
            {
                // Tears down only on a flip to inactive. The aspects are destroyed by index before
                // the local list and names are dropped.
                if (NewState && !SAdapter.Active)
                {
                    (this.Caste as WZ_GraphicsCaste).AdapterDestroyAspects(SAdapter.Index);

                    AspectList.Clear();

                    // With the names gone, Supports again answers true for every aspect until a
                    // newer active update refills the list.
                    AllAspectsNamesList = null;
                }
            }
            catch (Exception e)
            {
                LogMessages.ReportExceptionAndThrowException(e);
            }
        }
    }

    //*******************************************************************************************
    //*
    //* Class name:  WZ_GraphicsCaste
    //*     Inherits: WZCaste,IWZGraphicsCaste,IObserveGraphicsCasteValueChanges,IObserveGraphicsCasteValueUpdated
    //* Purpose:
    //*     This class is the client caste class for the Graphics Caste that provides methods
    //*     to retrieve information on the Display Adapters present on the system.
    //*
    //*******************************************************************************************
    public sealed class WZ_GraphicsCaste
        :   WZCaste
            ,   IWZGraphicsCaste
            ,   IObserveGraphicsCasteValueChanges
            ,   IObserveGraphicsCasteValueUpdated
    {
        //*******************************************************************************************
        //*  Private data members of the class
        //*******************************************************************************************

        private static ILocalisationKey graphicsKey = null;
        /// <summary>
        /// These keys are static and shared by every instance. They are created by the first
        /// constructor and reset by Cleanup.
        /// </summary>
        private static ILocalisationKey displaysManagerKey = null;

        private Object LockGraphicsCasteValueChanges;
        private Object LockGraphicsCasteValueUpdated;

        private NotifyGraphicsCaste remoteGraphicsCasteValueChanges;
        private NotifyGraphicsCaste remoteGraphicsCasteValueUpdated;

        /// <summary>
        /// These hold this caste's own subscribers. The remote delegates above are what gets
        /// attached to the service-side ICaste.
        /// </summary>
        private Delegate localGraphicsCasteValueChanges;
        private Delegate localGraphicsCasteValueUpdated;

        private StringHolder2 _stringHolder2;

        //*******************************************************************************************
        //*  Events generated by the class
        //*******************************************************************************************
        /// <summary>
        /// GraphicsCasteValueChanges
        /// </summary>
        public event NotifyGraphicsCaste GraphicsCasteValueChanges
        {
            // The first local subscriber attaches this caste to the service event. Later
            // subscribers receive the current adapters straight away.
            add
            {
                // Check if a newer instance of this component is currently connected to service
                CheckNewerForm();

                // A true result starts the single service subscription. It gives the new
                // subscriber no immediate snapshot here.
                if (LogMessages.CombineClient(LockGraphicsCasteValueChanges, ref localGraphicsCasteValueChanges, value, InstanceName, "GraphicsCasteValueChanges"))
                {
                    AddFirstNotifyGraphicsCasteValueChanges();
                }
                else
                {
                    // if this is not the first client registering to us, then we need to notify this new client of our 
                    // current state
                    SAdapter[] newArray = SCaste.ICaste.GetSAdapters();
                    // Only the new subscriber receives this snapshot. Existing subscribers are not
                    // notified again.
                    NotifyGraphicsCasteClient(value, SCaste, newArray);
                }
            }
            remove
            {
                // Removing the last local subscriber detaches this caste from the service event.
                if (LogMessages.RemoveClient(LockGraphicsCasteValueChanges, ref localGraphicsCasteValueChanges, value, InstanceName, "GraphicsCasteValueChanges"))
                {
                    RemoveLastNotifyGraphicsCasteValueChanges();
                }
            }
        }
        /// <summary>
        /// GraphicsCasteValueUpdated
        /// </summary>
        public event NotifyGraphicsCaste GraphicsCasteValueUpdated
        {
            add
            {
                // Check if a newer instance of this component is currently connected to service
                CheckNewerForm();

                // Same rule as GraphicsCasteValueChanges: the first subscriber attaches to the
                // service, and later ones get an immediate snapshot.
                if (LogMessages.CombineClient(LockGraphicsCasteValueUpdated, ref localGraphicsCasteValueUpdated, value, InstanceName, "GraphicsCasteValueUpdated"))
                {
                    AddFirstNotifyGraphicsCasteValueUpdated();
                }
                else
                {
                    // if this is not the first client registering to us, then we need to notify this new client of our 
                    // current state
                    SAdapter[] newArray = SCaste.ICaste.GetSAdapters();
                    NotifyGraphicsCasteClient(value, SCaste, newArray);
                }
            }
            remove
            {
                // The last removal detaches from the service event.
                if (LogMessages.RemoveClient(LockGraphicsCasteValueUpdated, ref localGraphicsCasteValueUpdated, value, InstanceName, "GraphicsCasteValueUpdated"))
                {
                    RemoveLastNotifyGraphicsCasteValueUpdated();
                }
            }
        }

        //*******************************************************************************************
        //*  Private properties of the class
        //*******************************************************************************************
        private StringHolder2 stringHolder2
        {
            // Created on first use. After Destroy_Client sets it to null, the next read creates a
            // new instance.
            get
            {
                if (_stringHolder2 == null)
                {
                    _stringHolder2 = new StringHolder2();
                }
                return _stringHolder2;
            }
            set
            {
                // Assigning null disposes the current instance. Assigning a new instance does not
                // dispose the old one.
                if ((value == null) && (_stringHolder2 != null))
                {
                    _stringHolder2.Dispose();
                }
                _stringHolder2 = value;
            }
        }

        //*******************************************************************************************
        //*  Public constructors and destructors of the class
        //*******************************************************************************************
        public WZ_GraphicsCaste(
            HComponent comp
        )
            : base(SGraphicsCaste.CasteName, comp)
        {
            // Each event has its own lock, so adding or removing subscribers on one event never
            // waits on the other.
            LockGraphicsCasteValueChanges = new Object();

            LockGraphicsCasteValueUpdated = new Object();

            String casteName = SGraphicsCaste.CasteName;
            String Name = SGraphicsCaste.DisplaysManager_Name;

            // Only the first instance creates the keys. Cleanup sets them to null, so the next
            // constructor recreates them.
            if (graphicsKey == null)
                graphicsKey = Localisations.NewILocalisationKey(new String[] { casteName });

            if (displaysManagerKey == null)
                displaysManagerKey = Localisations.NewILocalisationKey(new String[] { casteName, Name });
        }
        //*******************************************************************************************
        //*  Public and private methods in alphabetical order
        //*******************************************************************************************
        /// <summary>
        /// Initialize() - Interface method required by IClientCaste
        /// </summary>
        /// <param name=""></param>
        /// <returns>
        /// Bool retVal which is true if successful false if not.   
        /// </returns>
        public sealed override Boolean Initialize()
        {
            // Starts as true. Only the no-adapters branch sets it to false. Exceptions are logged
            // and leave it unchanged.
            Boolean retVal = true;

            try
            {
                this.SCaste = ((HClientComponent)this.IWZ_).IRuntime.GetSCaste(this.InstanceName);

                if (this.SCaste != null)
                {
                    ICaste caste = this.SCaste.ICaste;

                    if (caste != null)
                    {
                        Int32 numOfAdapters = caste.GetNumberOfAdapters();
                    
                        // Zero adapters means no driver is present. The user gets a modal warning
                        // and Initialize returns false.
                        if (0 < numOfAdapters)
                        {
                            bool isFirstFree = true;
                            bool isFirstPresent = true;

                            // Adapters are addressed by position 0..numOfAdapters-1. That position
                            // becomes the adapter's AdapterIndex.
                            for (Int32 a = 0; a < numOfAdapters; ++a)
                            {
                                SAdapter sAdapter = caste.GetSAdapter(a);

                                if (sAdapter != null)
                                {
                                    SGraphicsAdapter sGraphicsAdapter = sAdapter as SGraphicsAdapter;

                                    if (sGraphicsAdapter != null)
                                    {
                                        String adapterName = sAdapter.InstanceName;
                                        // A null or whitespace-only name gets a placeholder, so
                                        // the adapter is still registered.
                                        if ((adapterName == null) ||
                                            (adapterName.Trim().Length <= 0))
                                        {
                                            adapterName = "fake";
                                        }

                                        if ((adapterName != null) &&
                                            (0 < adapterName.Trim().Length))
                                        {
                                            WZ_GraphicsAdapter newAdapter =
                                                new WZ_GraphicsAdapter(
                                                    adapterName, a, this);

                                            // Only adapters that initialise successfully enter
                                            // AdapterList. Failures are logged and skipped, so the
                                            // list can be shorter than numOfAdapters.
                                            if (newAdapter.Initialize())
                                            {
                                                AdapterList.Add(newAdapter);

                                                if (isFirstFree && sGraphicsAdapter.PRIRETIASpecific && sGraphicsAdapter.Active)
                                                {
                                                    isFirstFree = false;
                                                }

                                                if (isFirstPresent && sGraphicsAdapter.Present)
                                                {
                                                    isFirstPresent = false;
                                                }
                                            }
                                            else
                                            {
                                                LogMessages.LogError("Could not Initialize adapter " + a + " named " + adapterName + " in Caste " + InstanceName);
                                            }
                                        }
                                        else
                                        {
                                            LogMessages.LogError("Adapter " + a + " has no name in Caste " + InstanceName);
                                        }
                                    }
                                    else
                                    {
                                        LogMessages.LogError("Could not get SGraphicsAdpater for adapter " + a + " in Caste " + InstanceName);
                                    }
                                }
                                else
                                {
                                    LogMessages.LogError("Could not get SAdpater for adapter " + a + " in Caste " + InstanceName);
                                }
                            }
                        }
                        else
                        {
                            retVal = false;

                            // No driver installed - Warning Messages
                            String mess = this.stringHolder2.lblWarningMessage_noPRIRETIADriver.Text;
                            // Turns escaped line breaks in the resource text into real ones. For
                            // example, "Line1\nLine2" with a literal backslash becomes two lines.
                            GeneralWarningDlg_OK_STOP generalWarningDlg =
                                new GeneralWarningDlg_OK_STOP(this.stringHolder2.lblGraphics.Text, mess.Replace(StringHolder2.BSlash_BSlash_n, StringHolder2.BSlash_n));
                            // Modal, so Initialize blocks here until the user closes the warning.
                            generalWarningDlg.ShowDialog();

                            LogMessages.LogError("No adapters for Runtime " + InstanceName);
                        }
                    }
                    else
                    {
                        LogMessages.ReportNullObjectAndThrowException("SCaste.ICaste");
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return retVal;
        }

        //*******************************************************************************************
        /// <summary>
        /// Implements the client portion of the Initialize interface
        /// </summary>
        /// <param name=""></param>
        /// <returns>Nothing</returns>
        public override void Initialize_Client()
        {
        }

        //*******************************************************************************************
        /// <summary>
        /// Implements the client portion of the Destroy interface
        ///     Cleans up any resources at the end of their lifetime
        /// </summary>
        /// <param name=""></param>
        /// <returns>Nothing</returns>
        public override void Destroy_Client()
        {
            // Assigning null disposes the string holder through the property setter before the
            // base cleanup runs.
            stringHolder2 = null;
            base.Destroy_Client();
        }


        public sealed override void Cleanup()
        {
            // These keys are shared statics, so calling this on one instance clears them for all
            // instances.
            graphicsKey = null;
            displaysManagerKey = null;
        }

        //*******************************************************************************************
        /// <summary>
        /// When a new form is connected then reinstate any components that
        /// it wants to receive notifications on
        /// </summary>
        /// <param name="existingForm">The form that is connected to the service and will receive events</param>
        /// <returns>Nothing</returns>
        protected sealed override void DerivedOnNewerWinform(Form existingForm)
        {
            // The old remote delegate must be detached before it is replaced. Once the field holds
            // a new delegate, the old one could no longer be removed from the service.
            if (localGraphicsCasteValueChanges != null)
                RemoveLastNotifyGraphicsCasteValueChanges();

            // Create our invocation delegate and insert the form where we need it for correct threading
            remoteGraphicsCasteValueChanges = new global::VELVIVEX.CLI.Caste.Graphics.Shared.GraphicsCasteValueChanges(this, existingForm).NotifyGraphicsCasteValueChanges;

            // Re-attaches only if local subscribers exist. With none, the new delegate just waits
            // for the first subscriber.
            if (localGraphicsCasteValueChanges != null)
                AddFirstNotifyGraphicsCasteValueChanges();

            // Same order as above: detach the old delegate, replace it, then re-attach.
            if (localGraphicsCasteValueUpdated != null)
                RemoveLastNotifyGraphicsCasteValueUpdated();

            // Create our invocation delegate and insert the form where we need it for correct threading
            remoteGraphicsCasteValueUpdated = new global::VELVIVEX.CLI.Caste.Graphics.Shared.GraphicsCasteValueUpdated(this, existingForm).NotifyGraphicsCasteValueUpdated;

            if (localGraphicsCasteValueUpdated != null)
                AddFirstNotifyGraphicsCasteValueUpdated();
        }


        //*******************************************************************************************
        //*  ACE Core Interface
        //*******************************************************************************************
        /// <summary>
        /// NotifyeeGraphicsCasteValueChanges
        /// </summary>
        public void NotifyeeGraphicsCasteValueChanges(SCaste newSCaste, SAdapter[] newSAdapters)
        {
            // Get a copy of our list of subscribers to this notification event because the subscriber list can
            // change during the invokation process - e.g. a subscriber wants to unsubscribe before the whole
            // invokation has completed
            Delegate[] eventSubscribers;

            // Takes a snapshot under the lock and invokes outside it, so subscribers never run
            // while the lock is held.
            if (localGraphicsCasteValueChanges != null)
            {
                lock (LockGraphicsCasteValueChanges)
                {
                    eventSubscribers = localGraphicsCasteValueChanges.GetInvocationList();
                }

                // Each subscriber is called separately, so one that throws is logged and the rest
                // are still notified.
                foreach (Delegate iDelegate in eventSubscribers)
                {
                    NotifyGraphicsCasteClient(iDelegate as NotifyGraphicsCaste, newSCaste, newSAdapters);
                }
            }
        }
        /// <summary>
        /// NotifyeeGraphicsCasteValueUpdated
        /// </summary>
        public void NotifyeeGraphicsCasteValueUpdated(SCaste newSCaste, SAdapter[] newSAdapters)
        {
            // Get a copy of our list of subscribers to this notification event because the subscriber list can
            // change during the invokation process - e.g. a subscriber wants to unsubscribe before the whole
            // invokation has completed
            Delegate[] eventSubscribers;

            // Same snapshot-then-invoke pattern as NotifyeeGraphicsCasteValueChanges.
            if (localGraphicsCasteValueUpdated != null)
            {
                lock (LockGraphicsCasteValueUpdated)
                {
                    eventSubscribers = localGraphicsCasteValueUpdated.GetInvocationList();
                }

                foreach (Delegate iDelegate in eventSubscribers)
                {
                    NotifyGraphicsCasteClient(iDelegate as NotifyGraphicsCaste, newSCaste, newSAdapters);
                }
            }
        }

        //*******************************************************************************************
        //*  Private helpers
        //*******************************************************************************************
        private void AddFirstNotifyGraphicsCasteValueChanges()
        {
            // We have received the first registrant for this event. Therefore we need to be inserted into the
            // consolidated list of observers subscribed to this event
            IGraphicsCaste transmitter = this.SCaste.ICaste as IGraphicsCaste;
            // Every local subscriber shares this one service-side subscription.
            transmitter.GraphicsCasteValueChanges += remoteGraphicsCasteValueChanges;
        }
        private void RemoveLastNotifyGraphicsCasteValueChanges()
        {
            // Skipped when no remote delegate has been created yet, so there is nothing to detach.
            if (remoteGraphicsCasteValueChanges != null)
            {
                // We are the last registrant for this event. Therefore we need to remove ourselves from the 
                // consolidated list of observers subscribed to this event
                IGraphicsCaste transmitter = this.SCaste.ICaste as IGraphicsCaste;
                transmitter.GraphicsCasteValueChanges -= remoteGraphicsCasteValueChanges;
            }
        }

        private void AddFirstNotifyGraphicsCasteValueUpdated()
        {
            // We have received the first registrant for this event. Therefore we need to be inserted into the
            // consolidated list of observers subscribed to this event
            IGraphicsCaste transmitter = this.SCaste.ICaste as IGraphicsCaste;
            transmitter.GraphicsCasteValueUpdated += remoteGraphicsCasteValueUpdated;
        }
        private void RemoveLastNotifyGraphicsCasteValueUpdated()
        {
            if (remoteGraphicsCasteValueUpdated != null)
            {
                // We are the last registrant for this event. Therefore we need to remove ourselves from the 
                // consolidated list of observers subscribed to this event
                IGraphicsCaste transmitter = this.SCaste.ICaste as IGraphicsCaste;
                transmitter.GraphicsCasteValueUpdated -= remoteGraphicsCasteValueUpdated;
            }
        }

        private void NotifyGraphicsCasteClient(NotifyGraphicsCaste client, SCaste newSCaste, SAdapter[] newSAdapters)
        {
            try
            {
                // DynamicInvoke wraps a subscriber's exception in TargetInvocationException. A
                // null client throws here. In both cases the error is logged and not rethrown.
                client.DynamicInvoke(newSCaste, newSAdapters);
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        //*******************************************************************************************
        /// <summary>
        /// AdapterProcessAspects( adapter ) 
        /// This method cycles through all aspects for the given adapter and processes them.
        /// </summary>
        /// <param name="">adapter - adapter index</param>
        /// <returns></returns>
        internal void AdapterProcessAspects(Int32 adapterIndex)
        {
            // Called by WZ_GraphicsAdapter when its adapter becomes active. It reaches the caste's
            // aspect processing by adapter index.
            base.ProcessAspects(adapterIndex);
        }

        //*******************************************************************************************
        /// <summary>
        /// AdapterDestroyAspects( adapter ) 
        /// 
        /// This method cycles through all the aspects for the given adapter 
        /// making sure that they release the interface that they were given.
        /// </summary>
        /// <param name="">adapter - adapter index</param>
        /// <returns></returns>
        internal void AdapterDestroyAspects(Int32 adapterIndex)
        {
            // Called by WZ_GraphicsAdapter when its adapter becomes inactive, before it clears its
            // own aspect list.
            base.DestroyAspects(adapterIndex);
        }
    }
}

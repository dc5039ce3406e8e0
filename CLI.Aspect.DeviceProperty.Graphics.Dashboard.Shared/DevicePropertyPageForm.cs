using System;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared
{
    /// <summary>
    /// What the colour correction, LCD overdrive and split display pages share: they show the state
    /// of their page's device aspect, and each newer state it is told of, and cover their settings
    /// with the disconnected notice while the display is not connected.
    /// </summary>
    public abstract class DevicePropertyPageForm : UserControl, IDBPageForm
    {
        private readonly NotifyCCAA DeviceNotifyAspectValueChanges;
        protected readonly DBPageWinformHostViewModel myViewModel_;
        private IDBAspect iDBAspect;
        protected SCCAA sCCAA;
        protected DeviceInfo deviceInfo;
        private bool NullDriver;
        protected bool showing;
        protected bool populating;
        private bool disposed;

        protected DevicePropertyPageForm(DBPageWinformHostViewModel viewModel_)
        {
            myViewModel_ = viewModel_;
            DeviceNotifyAspectValueChanges = AspectValueChanges;
        }

        /// <summary>Takes the page's features from a state of its device aspect.</summary>
        protected abstract void UpdateCachedValues(SCCAA sCCAA_);

        /// <summary>Lets go of the features.</summary>
        protected abstract void ReleaseCachedValues();

        /// <summary>Shows the features' values on a connected display.</summary>
        protected abstract void PopulateSettings();

        /// <summary>Whether every feature is at its default, for the page's Default button.</summary>
        protected abstract bool AtDefault();

        /// <summary>The settings, and the notice that covers them while the display is not connected.</summary>
        protected abstract GroupBox Settings { get; }
        protected abstract GroupBox Disconnected { get; }

        public abstract void SetDefaults();

        public void Show(IDBTreePage pageToShow)
        {
            if (disposed) { throw new ObjectDisposedException(Name); }
            if (pageToShow == null) { LogMessages.ReportNullArgumentAndThrowException("pageToShow"); }

            iDBAspect = pageToShow.IDBAspect;
            Cache(iDBAspect.SAspect);
            NullDriver = sCCAA.NullDriver;
            Show();
            PopulateUI();
            // Subscribes last, so that no notification comes before the values are shown.
            if (showing)
            {
                LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
            }
            showing = true;
            iDBAspect.ValueChanges += DeviceNotifyAspectValueChanges;
        }

        public void Show(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            Show(pageToShow);
        }

        public void Hide(IDBTreePage pageToHide)
        {
            if (disposed) { throw new ObjectDisposedException(Name); }
            if (pageToHide == null) { LogMessages.ReportNullArgumentAndThrowException("pageToHide"); }
            Reset();
        }

        public void Hide(IDBTreePage pageToHide, IDBTreePage pageToShow)
        {
            Hide(pageToHide);
        }

        public bool ShowDefault()
        {
            return true;
        }

        private void Cache(SCCAA sCCAA_)
        {
            sCCAA = sCCAA_;
            deviceInfo = (sCCAA_ as IDeviceInfo).GetDeviceInfo;
            UpdateCachedValues(sCCAA_);
        }

        protected void PopulateUI()
        {
            if (disposed) { throw new ObjectDisposedException(Name); }
            populating = true;
            try
            {
                bool connected = NullDriver || DevicePropertyState.Enabled == deviceInfo.DisplayState;
                Settings.Visible = connected;
                Disconnected.Location = new Point(0, 0);
                Disconnected.Visible = !connected;
                if (connected)
                {
                    PopulateSettings();
                }
                else
                {
                    Disconnected.BringToFront();
                }
                if (myViewModel_ != null)
                {
                    myViewModel_.Default_Button_IsEnabled = !AtDefault();
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            populating = false;
        }

        /// <summary>
        /// Lets go of the device aspect, as when the page is left.
        /// </summary>
        protected void Reset()
        {
            Hide();
            ReleaseCachedValues();
            deviceInfo = null;
            sCCAA = null;
            IDBAspect holdAspect = iDBAspect;
            iDBAspect = null;
            if (showing)
            {
                showing = false;
                holdAspect.ValueChanges -= DeviceNotifyAspectValueChanges;
            }
        }

        private void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {
            if (disposed) { throw new ObjectDisposedException(Name); }
            if (!(newSCCAA is SAspect)) { LogMessages.ReportNullArgumentAndThrowException("newSAspect"); }

            // Older or repeated states are dropped, so a late notification cannot undo a newer one.
            if (showing && newSCCAA.IsNewerThan(sCCAA))
            {
                Cache(newSCCAA);
                if (iDBAspect != null)
                {
                    iDBAspect.SAspect = newSCCAA as SAspect;
                }
                PopulateUI();
            }
        }

        /// <summary>
        /// Puts the changed state of the page to its device aspect.
        /// </summary>
        protected void Put()
        {
            sCCAA.ICCAA.Put(sCCAA);
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                disposed = true;
                try
                {
                    if (disposing)
                    {
                        Reset();
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }
    }
}

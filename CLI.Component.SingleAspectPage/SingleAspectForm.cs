/*
 * Shows one aspect page of the graphics caste in a standalone dialog. On load, every adapter's
 * client is initialized and wrapped in an AdapterItem, and each aspect in a DBAspectItem that acts
 * as the root of the aspect's advanced-view tree; of the leaves an aspect adds, only the one the
 * component's SubPageName selects keeps its controller, help URL and banner. JumpAdapter then
 * shows the first aspect that got a controller, and adapter state notifications rebuild or tear
 * down one adapter's aspects and may move the page according to the switch policy. OK applies
 * restorable changes and runs the after-apply questions, Cancel cancels, and closing detaches
 * handlers, destroys clients and cancels whatever is still pending. The nested classes reach the
 * form's DisplayedAspect_, IsInitializing_ and component through their Form_ reference.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Controls;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.PCKGHLP.Foundation.Private;
using VELVIVEX.Skin;

namespace VELVIVEX.CLI.Component.SingleAspectPage
{
    #region --- SingleAspectForm ---

    internal class SingleAspectForm : Form, IDBForm, IForm
    {
        #region --- Interop ---

        /// <summary>
        /// Window-style index and popup style bit for GetWindowLong and SetWindowLong in
        /// SetFormToFront. WS_POPUP is the top bit, so its unsigned value is wrapped into a
        /// negative int under unchecked.
        /// </summary>
        const int GWL_STYLE = -16;
        const int WS_POPUP = unchecked((int)0x80000000);

        /// <summary>
        /// Native calls used only by SetFormToFront: it reads the style, ORs in the popup bit,
        /// writes the style back, then raises the window.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);
        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Attach and remove a named property on the window. SetFormToFront stores the window's own
        /// handle under WINGUID, and Form_FormClosing removes it as its first step.
        /// </summary>
        [DllImport("user32", CharSet = CharSet.Auto)]
        private static extern int SetProp(IntPtr hwnd, string lpString, int hData);

        [DllImport("user32", CharSet = CharSet.Auto)]
        private static extern int RemoveProp(IntPtr hwnd, string lpString);
            
        /// <summary>
        /// Name of the window property published in SetFormToFront and removed in Form_FormClosing.
        /// </summary>
        static readonly string WINGUID = "{2F8AEDE1-0CBA-455e-B159-FEBB588CB893}";
        /// <summary>
        /// Package and file of the default window icon loaded in the constructor, before a branding
        /// entry may replace it.
        /// </summary>
        static readonly string BRANDING_ICON_PACKAGE = "Core-Static";
        static readonly string BRANDING_ICON_FILE_NAME = "Branding.ico";

        #endregion

        #region --- AdapterItem class ---

        /// <summary>
        /// Pairs one adapter with the DBAspectItems built for it and handles that adapter's
        /// ValueUpdated notifications. SetupAspectPage or HandleAdapterActivated fill the list,
        /// HandleAdapterDisabled empties it, and Form_FormClosing walks it to detach the handler
        /// and destroy the aspect clients.
        /// </summary>
        sealed class AdapterItem
        {
            #region --- Attributes ---

            IDBAdapter IDBAdapter_;
            List<DBAspectItem> Aspects_;
            /// <summary>
            /// Last adapter state received. It starts null, so the first notification is compared
            /// against null.
            /// </summary>
            SAdapter OldSAdapter_ = null;
            SingleAspectForm Form_;
            /// <summary>
            /// Created once in the constructor, so the instance that SetupAspectPage subscribes is
            /// the same one that Form_FormClosing unsubscribes.
            /// </summary>
            readonly NotifyCCAA MyNotifyAdapter_;

            #endregion

            #region --- Properties ---

            internal List<DBAspectItem> Aspects
            {
                get
                {
                    return Aspects_;
                }
            }

            internal IDBAdapter DBAdapter
            {
                get
                {
                    return IDBAdapter_;
                }
            }

            public NotifyCCAA ValueUpdatedHandler
            {
                get
                {
                    return MyNotifyAdapter_;
                }
            }

            #endregion

            #region --- Methods ---

            internal AdapterItem(IDBAdapter iDBAdapter, SingleAspectForm form)
            {
                MyNotifyAdapter_ = new NotifyCCAA(IDBAdapter_AdapterValueUpdated);

                IDBAdapter_ = iDBAdapter;
                Form_ = form;
                Aspects_ = new List<DBAspectItem>();
            }



            /// <summary>
            /// Synchronized with Switch driver behavior, any change here 
            /// should be synced in SingleAspectPageXaaHandler.AdapterValueChanges
            /// </summary>
            void IDBAdapter_AdapterValueUpdated(INamed sender, SCCAA newSCCAA)
            {
                // Each notification is expected to carry an SAdapter; for any other state the cast
                // gives null.
                SAdapter newSAdapter = newSCCAA as SAdapter;
                SAdapter oldSAdapter = OldSAdapter_;
                // The baseline moves on before the initializing check, so states that arrive
                // during setup still become the reference for the next comparison, and
                // HandleAdapterActivated reads the new state's name from here.
                OldSAdapter_ = newSAdapter;

                if (Form_.IsInitializing_)
                {
                    // ignore this event until we are fully up and running
                    return;
                }

                // Work is done only for a state that is newer than the previous one and that
                // enters a new active state. Its Active flag then picks the branch: for example, a
                // previous Active=false followed by a newer Active=true rebuilds this adapter's
                // aspects.
                if (newSAdapter.IsNewerThan(oldSAdapter) && newSAdapter.IsInNewActiveState(oldSAdapter))
                {
                    if (newSAdapter.Active)
                    {
                        HandleAdapterActivated();
                    }
                    else
                    {
                        HandleAdapterDisabled();
                    }                        
                }
            }



            /// <summary>
            /// When no aspect is displayed at all, this returns at once and leaves this adapter's
            /// aspect list and clients as they are.
            /// </summary>
            void HandleAdapterDisabled()
            {
                if (Form_.DisplayedAspect_ != null)
                {
                    bool switchOutOfThisAdapter = false;

                    // Compares by reference to find out whether the page on screen belongs to this
                    // adapter. The loop keeps going after a match, which does not change the
                    // result.
                    foreach (DBAspectItem aspect in Aspects_)
                    {
                        if (aspect == Form_.DisplayedAspect_)
                        {
                            switchOutOfThisAdapter = true;
                        }
                    }

                    if (switchOutOfThisAdapter)
                    {
                        // Hides the page while its controller still exists, and removes the form's
                        // ValueChanges handler, before the clients below are destroyed.
                        Form_.HideCurrent();
                    }

                    // unregister and destroy aspect clients
                    foreach (DBAspectItem aspect in Aspects_)
                    {
                        aspect.IDBAspect.Destroy_Client();
                    }

                    // An emptied list makes JumpAdapter skip this adapter until
                    // HandleAdapterActivated fills it again.
                    Aspects_.Clear();

                    if (switchOutOfThisAdapter)
                    {
                        // With TRY_CUR_ADAPTER_FIRST set, the first aspect with a controller on
                        // any adapter is shown. Without it, the dialog is left with no page after
                        // its adapter was disabled.
                        if ((Form_.AdapterSwitchPolicy & SinglePageAdapterSwitchOptions.TRY_CUR_ADAPTER_FIRST) == SinglePageAdapterSwitchOptions.TRY_CUR_ADAPTER_FIRST)
                        {
                            Form_.JumpAdapter();
                        }
                    }
                }
            }



            /// <summary>
            /// Looks up the adapter by the name of the state just received, since OldSAdapter_ was
            /// set to it in IDBAdapter_AdapterValueUpdated. GetAdapter returns null when no adapter
            /// of the caste has that name. New items are appended to Aspects_, which
            /// HandleAdapterDisabled has cleared.
            /// </summary>
            void HandleAdapterActivated()
            {
                IDBAdapter iDBAdapter = Form_.GetAdapter(OldSAdapter_.InstanceName);

                foreach (IDBAspect iDBAspect in iDBAdapter.AspectList)
                {
                    {
                        // Each item gets the adapter's state as read now from iDBAdapter, not the
                        // notification's object.
                        DBAspectItem aspectItem = new DBAspectItem(Form_, iDBAspect, iDBAdapter.SAdapter);
                        Aspects_.Add(aspectItem);

                        // Like SetupAspectPage, the item is listed before its pages are built, so
                        // an aspect whose build failed is still counted and listed, but without a
                        // controller.
                        Form_.BuildAspectPages(iDBAspect, aspectItem);
                    }
                }

                // With SWITCH_ADAPTER_WHEN_NEW_ACTIVE set, the current page is replaced by this
                // adapter's first aspect that has a controller. JumpAdapter matches adapters by
                // their Index as a string; for example, Index 2 is passed as "2".
                if ((Form_.AdapterSwitchPolicy & SinglePageAdapterSwitchOptions.SWITCH_ADAPTER_WHEN_NEW_ACTIVE) == SinglePageAdapterSwitchOptions.SWITCH_ADAPTER_WHEN_NEW_ACTIVE)
                {
                    if (Aspects_.Count > 0)
                    {
                        Form_.HideCurrent();
                        Form_.JumpAdapter(iDBAdapter.SAdapter.Index.ToString());
                    }
                }
            }

            #endregion
        }

        #endregion

        #region --- DBAspectItem class ---

        /// <summary>
        /// Stands in as the tree root that an aspect builds its advanced view against. It keeps
        /// only what the chosen leaf brings (controller, help URL, banner) and a visibility flag.
        /// Most other tree members send an error to LogMessages.ReportErrorAndThrowException, so an
        /// aspect that uses them while building ends in the catch of BuildAspectPages.
        /// </summary>
        sealed class DBAspectItem : IDBTreeNodeRoot
        {
            #region --- Attributes ---

            public string BannerText
            {
                get
                {
                    return BannerText_;
                }
            }

            public Image BannerBitmap
            {
                get
                {
                    return BannerBitmap_;
                }
            }

            public Image BannerIcon
            {
              get
              {
                return BannerIcon_;
              }
            }

            /// <summary>
            /// The leaf from the last accepted Add. DisplayAspect and HideCurrent pass it to the
            /// controller; it stays null until a leaf is accepted.
            /// </summary>
            private DBTreeNodeLeaf TreeNodeLeaf_;
            private IDBAspect DBAspect_;
            /// <summary>
            /// Stays null until a leaf is accepted. JumpAdapter reads null as "this aspect has no
            /// page" and skips it.
            /// </summary>
            private IDBControl DBControler_;
            private SAdapter SAdapter_;
            private SingleAspectForm Form_;
            private string HelpUrl_;
            /// <summary>
            /// Set through DBTreeNodeSub.Visible, which forwards its value to its root.
            /// </summary>
            private bool Visible_ = false;
            private Image BannerBitmap_;
            private Image BannerIcon_;
            private string BannerText_;

            #endregion

            #region interface IDBTreeNodeRoot

            public IDBTreeNodeLeaf LastVisitedChild
            {
                get { LogMessages.ReportErrorAndThrowException("The method or operation is not implemented."); return null; }
                set { LogMessages.ReportErrorAndThrowException("The method or operation is not implemented."); }
            }

            public IDBTreeNodeLeaf[] LeafNodes
            {
                get { LogMessages.ReportErrorAndThrowException("The method or operation is not implemented."); return null; }
            }

            public IDBTreeNodeSub[] SubNodes
            {
                get { LogMessages.ReportErrorAndThrowException("The method or operation is not implemented."); return null; }
            }



            public string HelpUrl
            {
                get { return HelpUrl_; }
            }

            public IDBControl DBController
            {
                get { return DBControler_; }
                set { DBControler_ = value; }
            }

            public DBTreeNodeLeaf Leaf
            {
                get { return TreeNodeLeaf_; }
            }

            public IDBAspect IDBAspect
            {
                get { return DBAspect_; }
            }

            public SAdapter SAdapter
            {
                get { return SAdapter_; }
            }

            #endregion

            #region interface IDBTreeNode

            public UserType UserType
            {
                // Every aspect page is offered as in the advanced view.
                get { return UserType.Advanced; }
            }

            public string InstanceName
            {
                get { LogMessages.ReportErrorAndThrowException("The method or operation is not implemented."); return null; }
            }

            public string PersistentID
            {
                get { LogMessages.ReportErrorAndThrowException("The method or operation is not implemented."); return null; }
            }

            public IDBTreeNode[] AllNodes
            {
                get { LogMessages.ReportErrorAndThrowException("The method or operation is not implemented."); return null; }
            }

            public bool HiddenInCustom
            {
                get { LogMessages.ReportErrorAndThrowException("The method or operation is not implemented."); return false; }
            }

            public bool HideableInCustom
            {
                get { LogMessages.ReportErrorAndThrowException("The method or operation is not implemented."); return false; }
            }

            public IDBTreeNodeRoot Root
            {
                get { LogMessages.ReportErrorAndThrowException("The method or operation is not implemented."); return null; }
            }

            public bool Showable
            {
                get { LogMessages.ReportErrorAndThrowException("The method or operation is not implemented."); return false; }
            }

            public HideFromUI HiddenFromUI
            {
                get { LogMessages.ReportErrorAndThrowException("The method or operation is not implemented."); return HideFromUI.NO; }
            }

            public bool Suppressed
            {
                get { LogMessages.ReportErrorAndThrowException("The method or operation is not implemented."); return false; }
            }

            public bool Visible
            {
                get { return Visible_; }
                set { Visible_ = value; }
            }

            public string name
            {
                get { LogMessages.ReportErrorAndThrowException("The method or operation is not implemented."); return null; }
            }

            public string Title
            {
                get { LogMessages.ReportErrorAndThrowException("The method or operation is not implemented."); return null; }
            }

            public string Description
            {
                get { LogMessages.ReportErrorAndThrowException("The method or operation is not implemented."); return null; }
            }

            public NodePersistentData PersistentData
            {
                get { LogMessages.ReportErrorAndThrowException("The method or operation is not implemented."); return null; }
            }

            public void ChangeIdentity(string title, string description)
            {
                LogMessages.ReportErrorAndThrowException("The method or operation is not implemented.");
            }

            public TreeImpact Depends(TreeNodeChange changedNodeData)
            {
                LogMessages.ReportErrorAndThrowException("The method or operation is not implemented."); return TreeImpact.None;
            }

            // The page's tree never changes, so these are never raised.
            public event EventHandler<TreeNodeEventArgs> TreeNodeEvent;
            public event EventHandler<TreePageEventArgs> TreePageEvent;

            public void UpdateTransaction(INamed client, TransactionUpdater updater, object[] updaterArgs)
            {
                LogMessages.ReportErrorAndThrowException("The method or operation is not implemented.");
            }

            public void RemoveAdapter(HAdapter hAdapter)
            {
                LogMessages.ReportErrorAndThrowException("The method or operation is not implemented.");
            }

            public IDBTreeNode[] ChildNodes
            {
                get { LogMessages.ReportErrorAndThrowException("The method or operation is not implemented."); return null; }
            }

            public IDBTreeNodeLeaf[] AllFavourites
            {
                get { LogMessages.ReportErrorAndThrowException("The method or operation is not implemented."); return null; }
            }

            public IDBTreeNodeSub Add(string instanceName)
            {
                LogMessages.ReportErrorAndThrowException("The method or operation is not implemented."); return null;
            }

            public IDBTreePage Add(string instanceName, IDBAspect iDBAspect, IDBAspectViewModelController IDBAspectViewModelController, string helpRelativeURL)
            {
                LogMessages.ReportErrorAndThrowException("The method or operation is not implemented."); return null;
            }

            public IDBTreePage Add(string instanceName, IDBAspect iDBAspect, IDBAspectViewModelController IDBAspectViewModelController, string helpRelativeURL, string afterLeafInstanceName)
            {
                LogMessages.ReportErrorAndThrowException("The method or operation is not implemented."); return null;
            }

            public IDBTreeNodeSub FindSub(string instanceName, bool goDeep)
            {
                LogMessages.ReportErrorAndThrowException("The method or operation is not implemented."); return null;
            }

            public IDBTreeNodeLeaf FindLeaf(string instanceName, bool goDeep)
            {
                LogMessages.ReportErrorAndThrowException("The method or operation is not implemented."); return null;
            }

            #endregion

            #region --- Methods ---

            /// <summary>
            /// Controller, help URL, banner and leaf stay null until Add accepts a leaf.
            /// </summary>
            public DBAspectItem(SingleAspectForm form, IDBAspect aspect, SAdapter adapter)
            {
                DBAspect_ = aspect;
                SAdapter_ = adapter;
                Form_ = form;
            }



            /// <summary>
            /// Each call overwrites the controller, help URL and banner, so the last leaf added
            /// directly to the root wins. When the component names a sub page, only the leaf of that
            /// name is taken, as through DBTreeNodeSub; others get a detached node.
            /// </summary>
            public IDBTreeNodeLeaf Add(
                string name,
                bool hideableInCustom,
                HideFromUI hideFromUI,
                string treeText,
                Icon treeIcon,
                string selection,
                bool showDefaultsButton,
                IDBControl iDBControl,
                string bannerText,
                Image bannerBitmap,
                Image bannerIcon,
                string helpRelativeURL,
                bool hideAdapterList)
            {
                // Names are compared case-insensitively under the invariant culture, so a
                // SubPageName of "Display" accepts a leaf named "display". When SubPageName is
                // null every leaf added here directly is accepted, each one replacing the previous
                // one.
                string subPageName = Form_.SingleAspectComponent_.SubPageName;
                if (subPageName != null && !subPageName.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                {
                    // A rejected leaf still gets a node with this root, but it never becomes
                    // TreeNodeLeaf_, so no controller is ever asked to show it.
                    return new DBTreeNodeLeaf(Form_, this);
                }
                DBControler_ = iDBControl;
                HelpUrl_ = helpRelativeURL;
                BannerBitmap_ = bannerBitmap;
                BannerIcon_ = bannerIcon;
                BannerText_ = bannerText;

                // Stores the accepted leaf and returns it in one expression.
                return TreeNodeLeaf_ = new DBTreeNodeLeaf(Form_, this);
            }



            /// <summary>
            /// The sub node passes back only the leaf that SubPageName names; every other leaf
            /// under it is detached.
            /// </summary>
            public IDBTreeNodeSub Add(string name, bool hideableInCustom, HideFromUI hideFromUI, string treeText, Icon treeIcon)
            {
                return new DBTreeNodeSub(Form_, this);
            }

            #endregion
        }

        #endregion

        #region --- DBTreeNodeLeaf class ---

        /// <summary>
        /// The leaf handle given back to aspects. Only Root, Selection, HelpRelativeURL and Visible
        /// return values of their own; Visible always reads true and ignores writes.
        /// </summary>
        sealed class DBTreeNodeLeaf : IDBTreeNodeLeaf
        {
            #region --- Attributes ---

            public Image BannerBitmap
            {
                get
                {
                    LogMessages.ReportErrorAndThrowException("The method or operation is not implemented.");
                    return null;
                }
            }

            public Image BannerIcon
            {
              get
              {
                LogMessages.ReportErrorAndThrowException("The method or operation is not implemented.");
                return null;
              }
            }

            public string BannerText
            {
                get
                {
                    LogMessages.ReportErrorAndThrowException("The method or operation is not implemented.");
                    return null;
                }
            }

            public void ChangeIdentity(string treeText, string selection)
            {
                LogMessages.ReportErrorAndThrowException("The method or operation is not implemented.");
            }

            /// <summary>
            /// Starts empty and changes only through its setter. The help button reads the aspect
            /// item's HelpUrl, not this one.
            /// </summary>
            private string HelpUrl_ = string.Empty;
            public string HelpRelativeURL
            {
                get
                {
                    return HelpUrl_;
                }
                set
                {
                    HelpUrl_ = value;
                }
            }

            public bool HideAdapterList
            {
                get
                {
                    LogMessages.ReportErrorAndThrowException("The method or operation is not implemented.");
                    return true;
                }
            }

            public IDBControl IDBControl
            {
                get
                {
                    LogMessages.ReportErrorAndThrowException("The method or operation is not implemented.");
                    return null;
                }
            }

            public bool Selected
            {
                get
                {
                    LogMessages.ReportErrorAndThrowException("The method or operation is not implemented.");
                    return false;
                }
            }

            public string Selection
            {
                // Returns the component's SubPageName, not the selection string that was passed to
                // Add.
                get { return Form_.SingleAspectComponent_.SubPageName; }
            }

            public bool ShowDefaultsButton
            {
                get
                {
                    LogMessages.ReportErrorAndThrowException("The method or operation is not implemented.");
                    return false;
                }

                set
                {
                    LogMessages.ReportErrorAndThrowException("The method or operation is not implemented.");
                }
            }

            public IDBTreeNodeParent Parent
            {
                get
                {
                    LogMessages.ReportErrorAndThrowException("The method or operation is not implemented.");
                    return null;
                }
            }

            public Icon TreeIcon
            {
                get
                {
                    LogMessages.ReportErrorAndThrowException("The method or operation is not implemented.");
                    return null;
                }
            }

            public string TreeText
            {
                get
                {
                    LogMessages.ReportErrorAndThrowException("The method or operation is not implemented.");
                    return null;
                }
            }

            public bool HiddenInCustom
            {
                get
                {
                    LogMessages.ReportErrorAndThrowException("The method or operation is not implemented.");
                    return false;
                }
            }

            public bool HideableInCustom
            {
                get
                {
                    LogMessages.ReportErrorAndThrowException("The method or operation is not implemented.");
                    return false;
                }
            }

            public HideFromUI HiddenFromUI
            {
                get
                {
                    LogMessages.ReportErrorAndThrowException("The method or operation is not implemented.");
                    return HideFromUI.NO;
                }
            }

            public IDBTreeNodeRoot Root
            {
                get { return Root_; }
            }

            public bool Showable
            {
                get
                {
                    LogMessages.ReportErrorAndThrowException("The method or operation is not implemented.");
                    return false;
                }
            }

            public bool Suppressed
            {
                get
                {
                    LogMessages.ReportErrorAndThrowException("The method or operation is not implemented.");
                    return false;
                }
            }

            public bool Visible
            {
                get { return true; }
                set { }
            }

            public string name
            {
                get { LogMessages.ReportErrorAndThrowException("The method or operation is not implemented."); return null; }
            }

            public string Title
            {
                get { LogMessages.ReportErrorAndThrowException("The method or operation is not implemented."); return null; }
            }

            public string Description
            {
                get { LogMessages.ReportErrorAndThrowException("The method or operation is not implemented."); return null; }
            }

            public NodePersistentData PersistentData
            {
                get { LogMessages.ReportErrorAndThrowException("The method or operation is not implemented."); return null; }
            }

            public TreeImpact Depends(TreeNodeChange changedNodeData)
            {
                LogMessages.ReportErrorAndThrowException("The method or operation is not implemented."); return TreeImpact.None;
            }

            public IDBTreePage[] IDBTreePages
            {
                get { LogMessages.ReportErrorAndThrowException("The method or operation is not implemented."); return null; }
            }

            public bool Favourite
            {
                get { LogMessages.ReportErrorAndThrowException("The method or operation is not implemented."); return false; }
                set { LogMessages.ReportErrorAndThrowException("The method or operation is not implemented."); }
            }

            IDBTreeNodeRoot Root_;
            SingleAspectForm Form_;

            #endregion

            #region interface IDBTreeNodePiece

            public string InstanceName
            {
                get { LogMessages.ReportErrorAndThrowException("The method or operation is not implemented."); return null; }
            }

            public string PersistentID
            {
                get { LogMessages.ReportErrorAndThrowException("The method or operation is not implemented."); return null; }
            }

            #endregion

            #region --- Methods ---

            public DBTreeNodeLeaf(SingleAspectForm form, IDBTreeNodeRoot root)
            {
                Root_ = root;
                Form_ = form;
            }



            public void Delete()
            {
                LogMessages.ReportErrorAndThrowException("The method or operation is not implemented.");
            }

            #endregion
        }

        #endregion

        #region --- DBTreeNodeSub class ---

        /// <summary>
        /// The sub node that DBAspectItem.Add returns. It passes the leaf that SubPageName names on
        /// to its root and forwards visibility to it. Most of its members throw Exception directly,
        /// while HiddenFromUI goes through LogMessages.
        /// </summary>
        sealed class DBTreeNodeSub : IDBTreeNodeSub
        {
            IDBTreeNodeRoot Root_;
            SingleAspectForm Form_;

            #region interface IDBTreeNodeSub

            public IDBTreeNode[] AllNodes
            {
                get { throw new Exception("The method or operation is not implemented."); }
            }

            public IDBTreeNodeLeaf LastVisitedChild
            {
                get { throw new Exception("The method or operation is not implemented."); }
                set { throw new Exception("The method or operation is not implemented."); }
            }

            public IDBTreeNodeLeaf[] LeafNodes
            {
                get { throw new Exception("The method or operation is not implemented."); }
            }

            public IDBTreeNodeSub[] SubNodes
            {
                get { throw new Exception("The method or operation is not implemented."); }
            }

            #endregion

            #region interface IDBTreeNode

            public bool HiddenInCustom
            {
                get { throw new Exception("The method or operation is not implemented."); }
            }

            public bool HideableInCustom
            {
                get { throw new Exception("The method or operation is not implemented."); }
            }

            public IDBTreeNodeRoot Root
            {
                get { throw new Exception("The method or operation is not implemented."); }
            }

            public bool Showable
            {
                get { throw new Exception("The method or operation is not implemented."); }
            }

            public HideFromUI HiddenFromUI
            {
                get { LogMessages.ReportErrorAndThrowException("The method or operation is not implemented."); return HideFromUI.NO; }
            }

            public bool Suppressed
            {
                get { throw new Exception("The method or operation is not implemented."); }
            }

            bool Visible_ = true;

            public bool Visible
            {
                get { return Visible_; }

                set 
                { 
                    Visible_ = value; 
                    // Visibility also goes to the root, so hiding any sub node of an aspect marks
                    // the whole aspect item as hidden.
                    Root_.Visible = value; 
                }
            }

            #endregion

            #region interface IDBTreeNodeSub

            public IDBTreeNodeParent Parent
            {
                get { throw new Exception("The method or operation is not implemented."); }
            }

            public Icon TreeIcon
            {
                get { throw new Exception("The method or operation is not implemented."); }
            }

            public string TreeText
            {
                get { throw new Exception("The method or operation is not implemented."); }
            }

            #endregion

            #region interface IDBTreeNodeRoot

            public string InstanceName
            {
                get { throw new Exception("The method or operation is not implemented."); }
            }

            public string PersistentID
            {
                get { throw new Exception("The method or operation is not implemented."); }
            }

            #endregion

            #region --- Methods ---

            internal DBTreeNodeSub(SingleAspectForm form, IDBTreeNodeRoot root)
            {
                Root_ = root;
                Form_ = form;
            }

            public IDBTreeNode[] ChildNodes
            {
                get { throw new Exception("The method or operation is not implemented."); }
            }

            public IDBTreeNodeLeaf[] AllFavourites
            {
                get { throw new Exception("The method or operation is not implemented."); }
            }

            public IDBTreeNodeSub Add(string instanceName)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            public IDBTreePage Add(string instanceName, IDBAspect iDBAspect, IDBAspectViewModelController IDBAspectViewModelController, string helpRelativeURL)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            public IDBTreePage Add(string instanceName, IDBAspect iDBAspect, IDBAspectViewModelController IDBAspectViewModelController, string helpRelativeURL, string afterLeafInstanceName)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            public IDBTreeNodeSub FindSub(string instanceName, bool goDeep)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            public IDBTreeNodeLeaf FindLeaf(string instanceName, bool goDeep)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            public string name
            {
                get { throw new Exception("The method or operation is not implemented."); }
            }

            public string Title
            {
                get { throw new Exception("The method or operation is not implemented."); }
            }

            public string Description
            {
                get { throw new Exception("The method or operation is not implemented."); }
            }

            public NodePersistentData PersistentData
            {
                get { throw new Exception("The method or operation is not implemented."); }
            }

            public void ChangeIdentity(string title, string description)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            public TreeImpact Depends(TreeNodeChange changedNodeData)
            {
                throw new Exception("The method or operation is not implemented.");
            }



            public IDBTreeNodeSub Add(string name, bool hideableInCustom, HideFromUI hideFromUI, string treeText, Icon treeIcon)
            {
                throw new Exception("The method or operation is not implemented.");
            }



            public IDBTreeNodeLeaf Add(
                string name, 
                bool hideableInCustom, 
                HideFromUI hideFromUI, 
                string treeText, 
                Icon treeIcon, 
                string selection, 
                bool showDefaultsButton, 
                IDBControl iDBControl, 
                string bannerText,
                Image bannerBitmap,
                Image bannerIcon,
                string helpRelativeURL,
                bool hideAdapterList)
            {
                string subPageName = Form_.SingleAspectComponent_.SubPageName;
                // Unlike the root's own Add, a null SubPageName forwards nothing here, so every
                // leaf under a sub node is detached. For example, with SubPageName "Color", a leaf
                // named "color" is forwarded, and the root's Add repeats the same check and
                // accepts it.
                if (subPageName != null && subPageName.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                {
                    return Root_.Add(
                        name, 
                        hideableInCustom, 
                        hideFromUI, 
                        treeText, 
                        treeIcon, 
                        selection, 
                        showDefaultsButton, 
                        iDBControl, 
                        bannerText,
                        bannerBitmap,
                        bannerIcon,
                        helpRelativeURL,
                        hideAdapterList);
                }
                // A leaf that was not named is detached and never reaches the root's fields.
                return new DBTreeNodeLeaf(Form_, Root_);
            }



            public void Delete()
            {
                throw new Exception("The method or operation is not implemented.");
            }

            #endregion
        }

        #endregion

        #region --- Attributes ---

        BallonToolTip ToolTip_ = new BallonToolTip();
        /// <summary>
        /// One item per adapter, in the caste's adapter order, which is also the order JumpAdapter
        /// searches.
        /// </summary>
        List<AdapterItem> AdapterItems_;
        /// <summary>
        /// The page on screen, or null. Only DisplayAspect sets it and only HideCurrent clears it;
        /// while it is set and its SAspect is not null, AspectValueChanges is subscribed to its
        /// ValueChanges.
        /// </summary>
        DBAspectItem DisplayedAspect_;
        /// <summary>
        /// Stays true until SetupAspectPage has shown the first page, so adapter notifications
        /// received before then are ignored.
        /// </summary>
        bool IsInitializing_ = true;
        SingleAspectPage SingleAspectComponent_;
        StringHolder StringHolder_;
        /// <summary>
        /// One instance, so the subscription in Form_Load and the unsubscription in
        /// Form_FormClosing refer to the same delegate.
        /// </summary>
        readonly NotifyComponent MyNotifyComponentUpdated_;
        /// <summary>
        /// Zero means the policy has not been read yet; see AdapterSwitchPolicy.
        /// </summary>
        SinglePageAdapterSwitchOptions AdapterSwitchPolicy_ = 0;

        #endregion

        #region --- Designer ---

        /// <summary>
        /// Designer-created controls. AspectPagePanel_ is the host that each aspect client receives
        /// in BuildAspectPages.
        /// </summary>
        System.ComponentModel.IContainer components;
        Panel AspectPagePanel_;
        Button HelButton_;
        Button CancelButton_;
        Button OkButton_;
        CCCBannerPictureBox SingleAspectBanner;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout from the form's resources and wires the three button clicks and the
        /// Load and FormClosing handlers. The banner's BeginInit and EndInit enclose its setup.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SingleAspectForm));
            AspectPagePanel_ = new Panel();
            HelButton_ = new Button();
            CancelButton_ = new Button();
            OkButton_ = new Button();
            SingleAspectBanner = new CCCBannerPictureBox();
            ((System.ComponentModel.ISupportInitialize)(SingleAspectBanner)).BeginInit();
            SuspendLayout();
            // 
            // AspectPagePanel_
            // 
            resources.ApplyResources(AspectPagePanel_, "AspectPagePanel_");
            AspectPagePanel_.Name = "AspectPagePanel_";
            // 
            // HelButton_
            // 
            resources.ApplyResources(HelButton_, "HelButton_");
            HelButton_.Name = "HelButton_";
            HelButton_.UseVisualStyleBackColor = true;
            HelButton_.Click += new EventHandler(HelpButton__Click);
            // 
            // CancelButton_
            // 
            resources.ApplyResources(CancelButton_, "CancelButton_");
            CancelButton_.Name = "CancelButton_";
            CancelButton_.UseVisualStyleBackColor = true;
            CancelButton_.Click += new EventHandler(CancelButton_Click);
            // 
            // OkButton_
            // 
            resources.ApplyResources(OkButton_, "OkButton_");
            OkButton_.Name = "OkButton_";
            OkButton_.UseVisualStyleBackColor = true;
            OkButton_.Click += new EventHandler(OkButton__Click);
            // 
            // SingleAspectBanner
            // 
            SingleAspectBanner.BannerText = "";
            resources.ApplyResources(SingleAspectBanner, "SingleAspectBanner");
            SingleAspectBanner.Name = "SingleAspectBanner";
            SingleAspectBanner.TabStop = false;
            // 
            // SingleAspectForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(SingleAspectBanner);
            Controls.Add(OkButton_);
            Controls.Add(CancelButton_);
            Controls.Add(HelButton_);
            Controls.Add(AspectPagePanel_);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SingleAspectForm";
            Load += new EventHandler(Form_Load);
            FormClosing += new FormClosingEventHandler(Form_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(SingleAspectBanner)).EndInit();
            ResumeLayout(false);
        }

        #endregion

        #region --- Events ---

        /// <summary>
        /// Handed to DBFormQuestions.AskAfterApply after OK applies changes; pages subscribe to
        /// them to ask their keep-or-revert and restart questions.
        /// </summary>
        public event RequestRebootDialog RebootAfterComponentUpdated;
        public event RequestRevertDialog RevertAfterComponentUpdated;

        #endregion

        #region --- Properties ---

        /// <summary>
        /// Reads the policy lazily from the first aspect of the first adapter that has aspects. For
        /// example, if adapter A has no aspects and adapter B has aspects x and y, the policy is
        /// x's. Zero is the not-read marker, so a policy of 0, or a caste without aspects, is read
        /// again on every access.
        /// </summary>
        private  SinglePageAdapterSwitchOptions AdapterSwitchPolicy
        {
            get
            {
                if (AdapterSwitchPolicy_ == 0)
                {  // not read yet
                    foreach (IDBAdapter dba in SingleAspectComponent_.GraphicsCaste.AdapterList)
                    {
                        foreach (IDBAspect aspect in dba.AspectList)
                        {
                            AdapterSwitchPolicy_ = aspect.SinglePageAdapterSwitchPolicy;
                            return AdapterSwitchPolicy_;
                        }
                    }
                }
                return AdapterSwitchPolicy_;
            }
        }
        #endregion

        #region --- Methods ---

        /// <summary>
        /// Sets up the controls and resources only. Pages and subscriptions wait for Form_Load, so
        /// nothing here depends on the window handle.
        /// </summary>
        internal SingleAspectForm(SingleAspectPage component)
        {
            //--design
            InitializeComponent();

            //--model
            SingleAspectComponent_ = component;
            StringHolder_ = new StringHolder();
            AdapterItems_ = new List<AdapterItem>();

            ResourceManager.ApplyResources(this);

            // Default icon from the branding package; the next step may replace it.
            Icon = Brandings.GetIcon(BRANDING_ICON_PACKAGE, BRANDING_ICON_FILE_NAME);

            MyNotifyComponentUpdated_ = new NotifyComponent(ComponentUpdatedHandle);

            //Override Icon if there is an entry in Branding.ini called sapFormIcon
            Icon SingleAspectFormIcon = null;

            // A branding entry "sapFormIcon", if present, replaces the default icon.
            if (Brandings.TryGetIcon(out SingleAspectFormIcon,"sapFormIcon"))
            {
                Icon = SingleAspectFormIcon;
            }
        }

        /// <summary>
        /// Empty while no page is displayed; otherwise the name of the displayed aspect's adapter
        /// state.
        /// </summary>
        public string AdapterName
        {
            get 
            {
                string adapterName = string.Empty;
                
                if (DisplayedAspect_ != null)
                {
                    adapterName = DisplayedAspect_.SAdapter.InstanceName;
                }

                return adapterName;
            }
        }

        public string AspectName
        {
            get
            {
                string aspectName = string.Empty;

                if (DisplayedAspect_ != null)
                {
                    aspectName = DisplayedAspect_.IDBAspect.InstanceName;
                }

                return aspectName;
            }
        }

        public UserType UserType
        {
            // As the page's tree: the advanced view.
            get { return UserType.Advanced; }
        }

        /// <summary>
        /// Always the graphics caste's name, whichever page is shown.
        /// </summary>
        public string CasteName
        {
            get
            {
                return SGraphicsCaste.CasteName;
            }
        }

        /// <summary>
        /// This dialog has one leaf per aspect, so the leaf name is the aspect's name.
        /// </summary>
        public string LeafName
        {
            get
            {
                return AspectName;
            }
        }

        public void SelectCurrentView(UserType user, string newCasteName, string newAdapterName, string newAspectName, string newLeafName)
        {
            // Acts only when the requested aspect is the one on screen; the user, caste and leaf
            // arguments are not used. The page is hidden and the adapter whose Index as a string
            // equals newAdapterName is shown; if none matches, the dialog is left without a page.
            // The aspect name comparison is case-sensitive.
            if (DisplayedAspect_ != null && DisplayedAspect_.IDBAspect.InstanceName.Equals(newAspectName, StringComparison.InvariantCulture))
            {
                // our current page, start over
                HideCurrent();
                JumpAdapter(newAdapterName);
            }
        }

        /// <summary>
        /// Accepts the entry and does nothing with it.
        /// </summary>
        public void AddLocalisation(ILocalisationKey key, string entry)
        {
        }

        /// <summary>
        /// Shared balloon tooltip for controls that aspect pages create.
        /// </summary>
        public void AddToolTip(Control control, string tip)
        {
            ToolTip_.SetToolTip(control, tip);
        }

        public void FixUnicodeTextOnControl(Control control)
        {
            LogMessages.ReportErrorAndThrowException("The method or operation is not implemented.");
        }

        public string GetLocalisation(ILocalisationKey key)
        {
            LogMessages.ReportErrorAndThrowException("The method or operation is not implemented."); 
            return null;
        }

        /// <summary>
        /// Screen device names may carry a NUL and trailing characters, so each name is cut at its
        /// first NUL before the exact comparison. The result is true only when the form's centre
        /// lies inside that screen; for example, Location (100,50) with size 400x300 tests the
        /// point (300,200).
        /// </summary>
        public bool IsFormOnThisDevice(string targetDeviceName)
        {
            if (targetDeviceName == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("targetDeviceName");
            }

            bool result = false;

            foreach (Screen screen in Screen.AllScreens)
            {
                int index = screen.DeviceName.IndexOf('\0');
                string deviceName = index < 0 ? screen.DeviceName : screen.DeviceName.Remove(index);

                if (deviceName == targetDeviceName)
                {
                    if (screen.Bounds.Contains(Location.X + this.Width / 2, Location.Y + this.Height / 2))
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Aspect pages fill the host panel.
        /// </summary>
        public DockStyle AspectUIDockStyle
        {
            get
            {
                return DockStyle.Fill;
            }
        }

        /// <summary>
        /// Always reports non-modal.
        /// </summary>
        public bool ModalState
        {
            get
            {
                return false;
            }

            set
            {
                LogMessages.ReportErrorAndThrowException("The method or operation is not implemented.");
            }
        }

        /// <summary>
        /// Centres the form on the named screen, or aligns it to the screen's left or top edge when
        /// the form is at least as wide or tall. For example, a screen at X=1920 with width 1920
        /// and a form 800 wide gives X = 1920 + 560 = 2480. If no screen matches, the form stays
        /// where it is.
        /// </summary>
        public void MoveForm(string targetDeviceName)
        {
            if (targetDeviceName == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("targetDeviceName");
            }

            foreach (Screen screen in Screen.AllScreens)
            {
                int index = screen.DeviceName.IndexOf('\0');
                string deviceName = index < 0 ? screen.DeviceName : screen.DeviceName.Remove(index);

                if (deviceName == targetDeviceName)
                {
                    // Although named width and height, these two hold the new X and Y coordinates.
                    int width;
                    if (screen.Bounds.Width <= Width)
                    {
                        width = screen.Bounds.X;
                    }
                    else
                    {
                        width = screen.Bounds.X + (screen.Bounds.Width - Width) / 2;
                    }

                    int height;
                    if (screen.Bounds.Height <= Height)
                    {
                        height = screen.Bounds.Y;
                    }
                    else
                    {
                        height = screen.Bounds.Y + (screen.Bounds.Height - Height) / 2;
                    }

                    Location = new Point(width, height);
                    return;
                }
            }
        }

        /// <summary>
        /// Skinning is skipped entirely until the skinner is initialized.
        /// </summary>
        public void ReSkinPictureBox(PictureBox pictureBox)
        {
            if (Skinner.Initialized)
            {
                Skinner.PassPictureBoxForSkinning(pictureBox);
            }
        }

        public void ShowHelp(IDBTreeNodeLeaf leafNode)
        {
            LogMessages.ReportErrorAndThrowException("The method or operation is not implemented.");
        }

        public void LaunchHotkeyManager(string groupName, string subGroupName)
        {
            LogMessages.ReportErrorAndThrowException("The method or operation is not implemented.");
        }

        public Form Form
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Closing runs the Form_FormClosing teardown, including the cancel of pending changes.
        /// </summary>
        public void ForceExit()
        {
            Close();
        }

        /// <summary>
        /// Force show function; only sets this form as front.
        /// </summary>
        internal void ForceShow()
        {
            // Calls from another thread are marshalled onto the UI thread, and Invoke waits until
            // the window has been raised there.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(ForceShow));
                return;
            }

            SetFormToFront();
        }

        /// <summary>
        /// Every component update is accepted at once, unless a page's keep-or-revert question is open: the Runtime's
        /// Accept keeps every caste, which would drop the snapshot that the question's No restores.
        /// </summary>
        void ComponentUpdatedHandle(SComponent newSComponent)
        {
            if (!RevertAsked_)
            {
                SingleAspectComponent_.IRuntime.Accept();
            }
        }

        /// <summary>A page's RevertAfterComponentUpdated started its keep-or-revert question (it keeps or restores the change itself).</summary>
        bool RevertAsked_;

        void HelpButton__Click(object sender, EventArgs e)
        {
            try
            {
                // show the help
                if (SingleAspectComponent_ != null && SingleAspectComponent_.IRuntime != null)
                {
                    // Uses the runtime's current language code together with the displayed
                    // aspect's help URL; any failure is logged and the dialog stays open.
                    string language = SingleAspectComponent_.IRuntime.Language.Code;
                    PckgWorker.ShowHelp(DisplayedAspect_.HelpUrl, language, true, this);
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        void OkButton__Click(object sender, EventArgs e)
        {
            try
            {
                // Cancel is enabled only while the displayed aspect reports unapplied values
                // (AspectValueChanges), so when nothing is pending OK only closes.
                if (SingleAspectComponent_ != null && SingleAspectComponent_.IRuntime != null)
                {
                    if (CancelButton_.Enabled)
                    {
                        SingleAspectComponent_.IRuntime.Apply(ApplyType.Restorable);
                        // nothing is left pending, so closing cancels nothing (the Runtime's notice of it comes later, on this thread)
                        CancelButton_.Enabled = false;
                        // Cancel is disabled before the questions run, so Form_FormClosing sees
                        // nothing pending and does not undo an apply that the user is being asked
                        // to keep or revert.
                        AskAfterApply();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }

            // The dialog closes in every case, including after a logged failure in the apply.
            Close();
        }

        /// <summary>
        /// After an apply, each page may have its change kept or reverted, and each page whose change takes effect only
        /// at the next start asks whether to restart now (DBFormQuestions); once a page asked to keep or revert, this
        /// window accepts no component update.
        /// </summary>
        void AskAfterApply()
        {
            // The callback sets RevertAsked_, after which ComponentUpdatedHandle stops calling
            // Accept; no code in this form clears the flag again.
            DBFormQuestions.AskAfterApply(RevertAfterComponentUpdated, RebootAfterComponentUpdated, "SingleAspectPage", () => RevertAsked_ = true);
        }

        void CancelButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (SingleAspectComponent_ != null && SingleAspectComponent_.IRuntime != null)
                {
                    // Undoes pending changes before closing; any failure is logged and the dialog
                    // still closes.
                    SingleAspectComponent_.IRuntime.Cancel();
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }

            Close();
        }

        /// <summary>
        /// Tracks the displayed aspect only: Cancel is enabled exactly while the newest state
        /// reports unapplied values, and both OK and closing read it.
        /// </summary>
        void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {
            CancelButton_.Enabled = newSCCAA.UnApplied();
        }

        /// <summary>
        /// Teardown order matters. The window property is removed first. Each adapter's
        /// notifications are detached before its aspect clients are destroyed, so no adapter event
        /// can rebuild aspects during teardown. Any other exception is logged, and the remaining
        /// steps are then skipped.
        /// </summary>
        void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any exception here is logged by the outer catch, and the steps after it are skipped.
            try
            {
                RemoveProp(this.Handle, WINGUID);

                foreach (AdapterItem adapter in AdapterItems_)
                {
                    adapter.DBAdapter.ValueUpdated -= adapter.ValueUpdatedHandler;
                    foreach (DBAspectItem aspect in adapter.Aspects)
                    {
                        // Only the displayed aspect carries the subscription from DisplayAspect.
                        // Removing a new delegate for the same method and target removes it,
                        // because delegates with equal method and target compare equal.
                        if (aspect == DisplayedAspect_ && aspect.IDBAspect.SAspect != null)
                        {
                            aspect.IDBAspect.ValueChanges -= new NotifyCCAA(AspectValueChanges);
                        }
                        // An aspect whose client can't be destroyed here (DB_Radeon3D's page controllers rest on
                        // WPF, which Mono lacks) is logged and leaves the rest of the teardown to run: the
                        // displayed aspect's Cleanup_DB comes before the window disposes the pages.
                        try
                        {
                            aspect.IDBAspect.Destroy_Client();
                        }
                        catch (Exception ex)
                        {
                            LogMessages.Exception(ex, "SingleAspectPage: the client of " + aspect.IDBAspect.InstanceName + " can't be destroyed");
                        }
                    }
                }

                if (DisplayedAspect_ != null)
                {
                    // Calls a public static Cleanup_DB with no arguments on the displayed aspect's
                    // runtime type through reflection. If that type has no such method,
                    // InvokeMember throws, and the outer catch logs the error and skips the steps
                    // below.
                    DisplayedAspect_.IDBAspect.GetType().InvokeMember("Cleanup_DB", BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod, null, null, null);
                }

                // Detached after the clients are gone, so an update that arrives during the
                // clients' teardown can still be accepted.
                SingleAspectComponent_.ComponentUpdated -= MyNotifyComponentUpdated_;

                // Runs only while Cancel is still enabled, meaning the aspect reported unapplied
                // values and OK did not apply them.
                if (CancelButton_.Enabled && SingleAspectComponent_ != null && SingleAspectComponent_.IRuntime != null)
                {
                    // cancel any changes
                    System.Threading.Thread.Sleep(500);
                    // Discards the changes that are still pending when the dialog closes.
                    SingleAspectComponent_.IRuntime.Cancel();
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        void Form_Load(object sender, EventArgs e)
        {
            try
            {
                // Pages are built and shown before component updates are subscribed, so no update
                // is accepted before setup ends; if setup throws, the subscription is skipped and
                // the error is logged.
                SetupAspectPage();
                SetFormToFront();

                SingleAspectComponent_.ComponentUpdated += MyNotifyComponentUpdated_;
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Builds every adapter's aspects, not only those of the page to show, then shows the first
        /// available page and ends the initializing state.
        /// </summary>
        void SetupAspectPage()
        {
            // instantiate ALL aspects, since many rely on "utility" aspects in other adapters
            foreach (IDBAdapter iDBAdapter in SingleAspectComponent_.GraphicsCaste.AdapterList)
            {
                // Initializes each adapter's client before any of its aspects initializes its own.
                iDBAdapter.Initialize_Client();     // XAA drivers may need this to discover current hw config prior to medium aspect
                AdapterItem adapterItem = new AdapterItem(iDBAdapter, this);
                AdapterItems_.Add(adapterItem);

                foreach (IDBAspect iDBAspect in iDBAdapter.AspectList)
                {
                    {
                        DBAspectItem aspectItem = new DBAspectItem(this, iDBAspect, iDBAdapter.SAdapter);
                        // The item is added before its pages are built, so an aspect whose build
                        // fails stays listed without a controller and is then skipped by
                        // JumpAdapter.
                        adapterItem.Aspects.Add(aspectItem);

                        BuildAspectPages(iDBAspect, aspectItem);
                    }
                }

                // subscribe to adapter instantiated/initialized/state change event 
                iDBAdapter.ValueUpdated += adapterItem.ValueUpdatedHandler;
            }

            // The first page is chosen while IsInitializing_ is still true, so no adapter
            // notification can run alongside this choice.
            JumpAdapter();
            IsInitializing_ = false;
        }

        /// <summary>
        /// An aspect whose pages can't be built here (a page controller on WPF, which Mono lacks) is
        /// logged and leaves the other aspects' pages standing.
        /// </summary>
        void BuildAspectPages(IDBAspect iDBAspect, DBAspectItem aspectItem)
        {
            // The client receives the host panel before the tree is built.
            // BuildTreeForAdvancedView calls back into aspectItem's Add methods, which decide
            // whether the aspect gets a controller.
            try
            {
                iDBAspect.Initialize_Client(AspectPagePanel_);
                iDBAspect.BuildTreeForAdvancedView(aspectItem);
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex, "SingleAspectPage: the pages of " + iDBAspect.InstanceName + " can't be built");
            }
        }

        /// <summary>
        /// Restores a minimized window, adds the popup style, raises the window and publishes its
        /// handle under WINGUID. Any failure is logged, so Form_Load and ForceShow carry on.
        /// </summary>
        void SetFormToFront()
        {
            try
            {
                // move to front and show
                if (WindowState == FormWindowState.Minimized)
                {
                    // un-minimize
                    WindowState = FormWindowState.Normal;
                }

                // make sure that the window has a popup style, so that SetForegroundWindow will always succeed
                int l = GetWindowLong(Handle, GWL_STYLE);
                // ORs in the popup bit and keeps every other style bit.
                l = l | WS_POPUP;
                SetWindowLong(Handle, GWL_STYLE, l);

                //bring form to front
                SetForegroundWindow(this.Handle);

                // The published value is the window's own handle, cast to int.
                SetProp(this.Handle, WINGUID, (int)Handle);
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Calling it with no displayed aspect does nothing. Callers run it before showing another
        /// page, because DisplayAspect itself hides nothing.
        /// </summary>
        void HideCurrent()
        {
            if (DisplayedAspect_ != null)
            {
                DisplayedAspect_.DBController.Hide(DisplayedAspect_.Leaf);
                if (DisplayedAspect_.IDBAspect.SAspect != null)
                {
                    // Mirrors the condition in DisplayAspect, so the handler is removed only when
                    // it was added.
                    DisplayedAspect_.IDBAspect.ValueChanges -= new NotifyCCAA(AspectValueChanges);
                }

                DisplayedAspect_ = null;
            }
        }

        /// <summary>
        /// Shows the first aspect with a page of the first adapter that has one. Adapters emptied when disabled
        /// are skipped, and when every list is empty nothing is shown.
        /// </summary>
        void JumpAdapter()
        {
            // display the first aspect
            foreach (AdapterItem ai in AdapterItems_)
            {
                // An aspect with a null controller, because no leaf was accepted or its build
                // failed, is skipped.
                foreach (DBAspectItem da in ai.Aspects)
                {
                    if (da.DBController != null)
                    {
                        DisplayAspect(da);
                        break; // first one only
                    }
                }
                // The inner break ends only the aspect loop, so this check stops the search over
                // adapters.
                if (DisplayedAspect_ != null)
                {
                    break;
                }
            }
        }

        void JumpAdapter(string adapterName)
        {
            // display the first aspect of the adapter with surpplied adapter name
            foreach (AdapterItem ai in AdapterItems_)
            {
                // Adapters are matched by their Index written as a decimal string, for example 0
                // as "0", not by instance name; if none matches, or the match has no aspect with a
                // controller, nothing is shown.
                int adapterIndex = ai.DBAdapter.SAdapter.Index;
                if (adapterIndex.ToString() != adapterName)
                {
                    continue;
                }
                foreach (DBAspectItem da in ai.Aspects)
                {
                    if (da.DBController != null)
                    {
                        DisplayAspect(da);
                        break; // first one only
                    }
                }
                if (DisplayedAspect_ != null)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Expects the previous page to be hidden already. It subscribes to value changes, asks the
        /// controller to show the leaf, then updates the title and banner. The banner image, icon
        /// and text are replaced only when the new values are non-null or non-empty, so otherwise
        /// the previous page's banner stays.
        /// </summary>
        void DisplayAspect(DBAspectItem aspect)
        {
            DisplayedAspect_ = aspect;
            if (aspect.IDBAspect.SAspect != null)
            {
                aspect.IDBAspect.ValueChanges += new NotifyCCAA(AspectValueChanges);
            }

            aspect.DBController.Show(aspect.Leaf);
            // The window title is set even when the banner text is null or empty.
            this.Text = aspect.BannerText;
            if (aspect.BannerBitmap != null)
            {
                SingleAspectBanner.Image = aspect.BannerBitmap;
            }
            if (aspect.BannerIcon != null)
            {
                Image bannerIconImage = aspect.BannerIcon;
                Bitmap bannerIconBitmap = new Bitmap(bannerIconImage);
                // Builds a bitmap from the banner image and turns it into an icon through a native
                // icon handle, because the banner control takes an Icon.
                IntPtr intPtr = bannerIconBitmap.GetHicon();
                Icon bannerIcon = Icon.FromHandle(intPtr);

                if (bannerIcon != null)
                {
                    SingleAspectBanner.BannerIcon = bannerIcon;
                }
            }
            if (!string.IsNullOrEmpty(aspect.BannerText))
            {
                SingleAspectBanner.BannerText = aspect.BannerText;
            }
        }

        /// <summary>
        /// Returns the first adapter whose instance name equals adapterName exactly, or null when
        /// none does; HandleAdapterActivated calls it with the name of the adapter state just
        /// received.
        /// </summary>
        IDBAdapter GetAdapter(string adapterName)
        {
            foreach (IDBAdapter dba in SingleAspectComponent_.GraphicsCaste.AdapterList)
            {
                if (((INamed)dba).InstanceName == adapterName)
                {
                    return dba;
                }
            }
            return null;
        }

        #endregion
    }

    #endregion
}

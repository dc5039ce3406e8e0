#region Using directives
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;

#endregion

namespace VELVIVEX.CLI.Component.SingleAspectPage
{
	/// <summary>
	/// Class implements the Single Aspect Page
	/// </summary>
	public sealed class SingleAspectPage : ClientUIComponent, IDB
	{
        private static readonly string SINGLE_ASPECT_PAGE = "SingleAspectPage";

		#region Constructor, Destructor

		/// <summary>
		/// The first argument, when present, names the sub page; further arguments are ignored, and
		/// an empty array leaves SubPageName null.
		/// </summary>
		public SingleAspectPage(string[] args, AutoResetEvent cccContext)
			: base(SINGLE_ASPECT_PAGE, args, new object(), cccContext)
		{
            Dbui_ = new DBUI(IRuntime, SINGLE_ASPECT_PAGE);

            // Derive the sub page from the command line
            if ((args.Length) >= 1)
            {
                SubPage_ = args[0];
            }
		}

		#endregion

		#region Overrides HClientComponent - User Interface
		/// <summary>
		/// Hide the form.
		/// </summary>
		protected override void HideClient()
		{
			// Hiding this page closes the form instead of keeping it for a later show.
			DerivedPleaseExit();
		}

		/// <summary>
		/// Show the form.
		/// </summary>
		/// <param name="args">NONE</param>
		protected override void ShowClient(string[] args)
		{
			if (Form_ != null)
			{			
				Form_.ForceShow();
			}
		}

		#endregion

		#region Overrides HClientComponent
		/// <summary>
		/// Create the application form.
		/// </summary>
		/// <returns>NONE</returns>
		protected override void Create_UI()
		{
			// control and Form_ refer to the same form, so Destroy_UI can still dispose it through
			// control after Form_ is cleared.
			control = Form_ = new SingleAspectForm(this);
            Dbui_.SetIDBForm(Form_);
        }

		/// <summary>
		/// Kill the form.
		/// </summary>
		/// <returns>NONE</returns>
		protected override void DerivedPleaseExit()
		{
			// Kill the form
			if (Form_ != null)
			{
				Form_.ForceExit();
			}
		}

		/// <summary>
		/// Drive the main form.
		/// </summary>
		/// <returns>NONE</returns>
		protected override void DerivedRun()
		{
			// Dbui_ is destroyed after the form has closed or the error is logged; an exception
			// before that step skips it and is only logged.
			try
			{
                if (IsAspectSupported)
                {
                    // Drive the form
                    if (Form_ != null)
                    {
                        // Blocks this thread until the form closes.
                        Application.Run(Form_);
                    }
                }
                else
                {
                    LogMessages.LogError("The aspect is not supported");
                }

                // Tell DBUI to self destruct
                Dbui_.Destroy();
			}
			catch (Exception eError)
			{
				LogMessages.Exception(eError);
			}
		}

		/// <summary>
		/// Called after the base class processing has completed.
		/// </summary>
		/// <returns>NONE</returns>
		protected sealed override void DerivedDetection()
		{
		}

		/// <summary>
		/// Destroy the form.
		/// </summary>
		/// <returns>NONE</returns>
		protected override void Destroy_UI()
		{
			// Clear the app form
			Form_ = null;

            // SAP does not always close properly with AspectPage, force close when SAP becomes redundant, when viewing an aspect not supported in SAP
            // e.g., re-run PX detection
            if (control != null && !control.IsDisposed)
            {
                // control is set to null even if Dispose throws, so a later call does not try to
                // dispose the same form again.
                try
                {
                    control.Dispose();
                }
                catch (Exception eError)
                {
                    LogMessages.Exception(eError);
                }
                finally 
                {
                    control = null;
                }
            }
            
            // Undoes the registration made in Create_UI.
            Dbui_.SetIDBForm(null);
        }


		protected override void PreRun()
		{
		}

		#endregion

        #region Overrides IDB

        public DBComponentType DBComponentType
        {
            get { return DBComponentType.SingleAspectPage; }
        }

        internal IDBCaste GraphicsCaste
        {
            get
            {
                IDBCaste oGCaste = null;

                // Scan the CasteList for the graphics
                for (int i = 0, iCount = CasteList.Count; i < iCount; i++)
                {
                    XCasteBase oCaste = CasteList.Get(i);

                    if (oCaste != null)
                    {
                        // Is the caste a graphics type?
                        IDBCaste oXCaste = oCaste.RefCaste as IDBCaste;
                        // Takes the first caste matching the graphics caste name, compared
                        // case-sensitively under the invariant culture; null entries are skipped.
                        if ((oXCaste != null) && (oXCaste.InstanceName.Equals(SGraphicsCaste.CasteName, StringComparison.InvariantCulture)))
                        {
                            oGCaste = oXCaste;
                            break;
                        }
                    }
                }

                return oGCaste;
            }
        } // GraphicsCaste


        internal string AspectName
        {
            get
            {
                string sResult = null;

                // Yields the first aspect of the first adapter that lists one, or null when no
                // adapter lists any.
                foreach (IDBAdapter iAdapter in GraphicsCaste.AdapterList)
                {
                    foreach (IDBAspect iAspect in iAdapter.AspectList)
                    {
                        // Only single aspect detected
                        sResult = iAspect.InstanceName;
                        break;
                    }

                    // The inner break only leaves the aspect loop; this check ends the adapter
                    // loop.
                    if (sResult != null)
                        break;
                }

                return sResult;
            }
        } // AspectName


        internal string SubPageName
        {
            get
            {
                return SubPage_;
            }
        } // SubPageName


        #endregion

        #region Internal Methods

        // Is aspect supported?
        private bool IsAspectSupported
        {
            get
            {
                return !(AspectName == null);
            }
        }

        #endregion

        private DBUI Dbui_;
        private SingleAspectForm Form_;
        private string SubPage_ = null;
    }
}

/*
 * Runs a hidden window that receives hot-key and custom window messages. It owns the
 * HotKeyCollection, which registers hot keys against this form's handle, so WM_HOTKEY arrives in
 * WndProc; there wParam is matched against each hot key's atom ids and HotKeyPressed is raised.
 * Other messages are looked up in htWinMsg and raised through WindowsMessage, unless paused by
 * 0x8484 until 0x8485 arrives. Closing clears the collection, which unregisters each hot key.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.AEM.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Component.Runtime.Shared;
using VELVIVEX.CLI.Foundation;

// Caste
using VELVIVEX.CLI.Caste.Graphics.Shared;


namespace VELVIVEX.CLI.Component.Runtime.HotKeyManager
{
	/// <summary>
	/// Summary description for HotKeyForm.
	/// </summary>
	internal sealed class HotKeyForm : Form
	{
        private static readonly string PROP_NAME = "{83AD98F4-227C-4c36-B9F8-0C7D8515E567}";
        private bool WindowsMessagesPaused_;

		private HotKeyCollection hotKeys;

		internal IRTComponent iRuntime;

		public event HotKeyPressedEventHandler HotKeyPressed;
		public event WindowsMessageEventHandler WindowsMessage;

		public HotKeyCollection HotKeys
		{
			get { return hotKeys; }
		}

		internal Hashtable htWinMsg = new Hashtable();

		public HotKeyForm()
		{
			// The collection keeps this form, and later reads its Handle when registering hot
			// keys.
			hotKeys = new HotKeyCollection(this);

			InitializeComponent();

			// Together with zero size and opacity, this keeps the window out of sight while it
			// still has a handle for messages.
			DesktopLocation = new Point(-10000, -10000);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// HotKeyForm
			// 
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CausesValidation = false;
			this.ClientSize = new System.Drawing.Size(0, 0);
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "HotKeyForm";
			this.Opacity = 0D;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(Form_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(Form_Closing);
			this.ResumeLayout(false);
		}
		#endregion

		protected sealed override void WndProc(ref Message m)
		{
			try
			{
				// The next if is not an else, so this message also goes on to the htWinMsg lookup
				// below.
				if (0x0011 == m.Msg) // WM_QUERYENDSESSION
				{
					iRuntime.OnExit();
					m.Result = new IntPtr(1);
				}

				// If either static flag is off, WM_HOTKEY falls through to the htWinMsg lookup
				// like any other message.
				if (m.Msg == UnmanagedMethods.WM_HOTKEY &&
					RT_HotKeyManager.fHotKeysDetected &&
					RT_HotKeyManager.fHotKeysEnabled)
				{
					HotKeyPressedEventArgs hotKeyPressedEventArgs = null;

					lock (hotKeys)
					{
						foreach (HotKey hotKey in hotKeys)
						{
							// wParam holds the atom id given to RegisterHotKey; AtomId2 is the
							// numpad twin, so Alt+NumPad1 fires the same hot key as Alt+D1.
							if (hotKey.AtomId.Equals(m.WParam) || hotKey.AtomId2.Equals(m.WParam))
							{
								if ((hotKey.Enabled) && (hotKey.Visible) && (HotKeyPressed != null))
								{
									hotKeyPressedEventArgs = new HotKeyPressedEventArgs(hotKey);
									break;
								}
							}
						}
					}

					// The handler runs only after the lock on hotKeys is released.
					if (hotKeyPressedEventArgs != null)
					{
						HotKeyPressed(this, hotKeyPressedEventArgs);
					}
				}

                // if message is stop/start windows messages
                //     then pause/unpause message handling
                else if (m.Msg == 0x8484) 
                {
                    WindowsMessagesPaused_ = true;
                }

                else if (m.Msg == 0x8485)
                {
                    WindowsMessagesPaused_ = false;
                    // Messages arriving while paused were dropped, so the runtime refreshes once
                    // they resume.
                    iRuntime.Refresh();
                }

                else if(!WindowsMessagesPaused_)
				{
					WindowsMessageAction winMsgAction = null;
					WindowsMessageEventArgs eventArgs = null;

					lock (htWinMsg)
					{
						if (htWinMsg.ContainsKey(m.Msg))
						{
							winMsgAction = htWinMsg[m.Msg] as WindowsMessageAction;
							eventArgs = new WindowsMessageEventArgs(m.WParam, m.LParam);
						}
					}

					if (winMsgAction != null)
					{						
						WindowsMessage(winMsgAction, eventArgs);						
					}
				}
			}
			catch (Exception ex)
			{
				LogMessages.Exception(ex);
			}
			finally
			{
				// Every message still gets default handling, even after a handled hot key or a
				// logged exception.
				base.WndProc(ref m);
			}
		}

		protected sealed override void OnClosed(EventArgs e)
		{
			// Clear calls OnClear, which unregisters each hot key and deletes its atoms while the
			// handle still exists.
			hotKeys.Clear();
			base.OnClosed(e);
		}

		private void Form_Load(Object sender, EventArgs e)
		{
			try
			{
				// Tags the window with its own handle under PROP_NAME; Form_Closing removes the
				// property again.
				UnmanagedMethods.SetProp(this.Handle, PROP_NAME, (int)this.Handle);
			}
			catch (Exception ex)
			{
				LogMessages.Exception(ex);
			}
		}

		private void Form_Closing(Object sender, FormClosingEventArgs e)
		{
			try
			{
				UnmanagedMethods.RemoveProp(this.Handle, PROP_NAME);
			}
			catch (Exception ex)
			{
				LogMessages.Exception(ex);
			}
		}
	}
}

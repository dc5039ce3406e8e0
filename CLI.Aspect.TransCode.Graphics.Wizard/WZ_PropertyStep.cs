/*
 * Wizard step that shows the shared WZ_Properties control and, on a forward move, checks the
 * source and destination paths and then runs the encoding in a modal EncodingProgress dialog.
 * HideStep chooses where the wizard goes next. It stays on this step when the user declines to
 * overwrite or cancels the encoding. It goes back to the task's first step when validation fails.
 * Otherwise it moves to the forward step, which ShowStep restores each time. ValidateUserInputData
 * reports every problem it finds as combined FileError flags.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using VELVIVEX.CLI.Aspect.TransCode.Graphics.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using WZUI = VELVIVEX.CLI.Component.Wizard.Shared.Private.WZUI;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Component.Client.Shared;

namespace VELVIVEX.CLI.Aspect.TransCode.Graphics.Wizard
{
	/// <summary>
	/// Summary description for WZ_PropertyStep.
	/// </summary>
	internal sealed class WZ_PropertyStep : Step
	{
		private static WZ_Properties		_Form = null;
		private UC_StringHolder		_StringHolder = null;
		private TC_Component		_TcCom = null;
		/// <summary>
		/// Keeps the forward step, because HideStep may overwrite NextStep_ with this step or with
		/// the task's first step.
		/// </summary>
		private IStep				_NextOwnStep = null;
		
		// Constructor
		internal WZ_PropertyStep(TC_Component tc_Com_, UC_StringHolder stringHolder_) : base("TransCoder")
		{
			_StringHolder = stringHolder_;
			_TcCom = tc_Com_;
			Banner_ = stringHolder_.picBanner.Image;
		}
		internal void Initialize(IStep backStep_, IStep foreStep_)
		{
			Title_ = _StringHolder.lbl_PropertyStep_Title.Text;
			Description_ = new string[] {_StringHolder.lbl_PropertyStep_Description.Text};

			_NextOwnStep = foreStep_;
			InitializeSteps(backStep_, foreStep_);
		}
		internal void EnableNextStep(bool enabled_)
		{
			NextStepIsAvailable_ = enabled_;
			UpdateStep();
		}
		internal static void Cleanup()
		{
			if (_Form != null)
			{
				((IDisposable)_Form).Dispose();
			}
			_Form = null;
		}

		// Public Methods
		// --------------

		public sealed override void ShowStep(ITask iTask_)
		{			
			if (_Form == null)
			{
				_Form = new WZ_Properties();
				_Form.Size = iTask_.IWZAspect.PlugInPanel.ClientSize;
				iTask_.IWZAspect.PlugInPanel.Controls.Add(_Form);
			}
			_Form.Populate(_TcCom, this);
			// Restores the normal forward step that an earlier HideStep may have replaced.
			NextStep_ = _NextOwnStep;
		}
		public sealed override void HideStep(ITask iTask_, bool movingForward_)
		{
			bool bRetry = false;
			if (_Form == null)
			{
				return;
			}
			if (movingForward_ == true)		// Forward
			{
				// The existence check below reads _TcCom.EncodingDestination after PrepareEncoding
				// has run.
				_Form.PrepareEncoding();

				if (File.Exists(_TcCom.EncodingDestination) == true)
				{
					UC_StringHolder holder = new UC_StringHolder();
					using (MessageBox messageBox = new MessageBox(holder.lbl_Warning.Text, holder.lbl_FileExist.Text, MessageBoxType.Yes_No))
					{
						messageBox.ShowDialog(((IWinform)WZUI.IWZForm).Form);
						// Answering No to the overwrite question keeps the user on this step; Yes
						// goes on to validation.
						if (messageBox.DialogResult == DialogResult.No)
						{
							bRetry = true;
						}
					}
				}
				if (bRetry == false)
				{
					FileError	errCode = ValidateUserInputData();
					if (errCode == FileError.SUCCESS)
					{
						// Encoding runs only after validation returns SUCCESS; cancelling the
						// progress dialog also keeps the user on this step.
						if (new EncodingProgress(_TcCom).ShowDialog(_Form == null ? null : _Form.Parent) == DialogResult.Cancel)
						{
							bRetry = true;
						}
					}
					else
					{
						// Flags combine: NO_SOURCE_FILE | DESTINATION_FILE_READONLY (1 | 4 = 5)
						// clears both paths, while NO_SOURCE_FILE alone (1) clears only the
						// source.
						if ((errCode & FileError.NO_SOURCE_FILE) == FileError.NO_SOURCE_FILE)
						{
							_TcCom.EncodingSource = string.Empty;
						}
						if (errCode != FileError.NO_SOURCE_FILE)
						{
							_TcCom.EncodingDestination = string.Empty;
						}
						// Without a first step, NextStep_ keeps the forward value that ShowStep
						// set.
						if( iTask_ != null && iTask_.FirstStep != null )
						{
							// errCode is not equal to SUCCESS
							bRetry = false;
							NextStep_ = iTask_.FirstStep;
						}
					}
				}
			}
			if (bRetry == true)
			{
				// Pointing NextStep_ at this step keeps the wizard here, after UpdateStatus has
				// refreshed the control.
				NextStep_ = this;
				_Form.UpdateStatus();
			}
			_Form.Hide();
		}
		
		// Private Methods
		// ---------------
		
		private enum FileError
		{
			SUCCESS = 0,
			NO_SOURCE_FILE = 1,
			NO_DESTINATION_FOLDER = 2,
			DESTINATION_FILE_READONLY = 4,
			DESTINATION_FILE_IS_IN_USE = 8,
			INVALID_NAME = 16,
			INACCESSIBLE_FOLDER = 32,
			MISC = 64
		}
		
		/// <summary>
		/// Checks the paths in _TcCom and ORs in a flag for each problem; only a result with no
		/// flag set is SUCCESS (0). It creates a missing destination folder, and it creates or
		/// opens the output file to test access, so an empty output file can be left on disk.
		/// </summary>
		private FileError ValidateUserInputData()
		{
			FileError	error = FileError.SUCCESS;
			try 
			{
				FileInfo fileInfo = new FileInfo(_TcCom.EncodingSource);
				if (File.Exists(_TcCom.EncodingSource) == false)
				{
					error |= FileError.NO_SOURCE_FILE;
				}
				string directory = Path.GetDirectoryName(_TcCom.EncodingDestination);
				DirectoryInfo dirInfo = new DirectoryInfo(directory);
				if (dirInfo.Exists == false)
				{
					try
					{
						// A failed create is logged and flagged, and dirInfo still reports that
						// the folder does not exist, so the file checks are skipped.
						dirInfo = Directory.CreateDirectory(directory);
					}
					catch (Exception exception)
					{
						LogMessages.Exception(exception, "Unable to create target directory");
						error |= FileError.NO_DESTINATION_FOLDER;
					}
				}
				if (dirInfo.Exists == true)
				{
					FileInfo outInfo = new FileInfo(_TcCom.EncodingDestination);
					if (outInfo.Exists == true)		// file exist
					{
						if (outInfo.IsReadOnly == true)
						{
							error |= FileError.DESTINATION_FILE_READONLY;
						}
						else
						{
							try
							{
								// Opening for write tests whether another process holds the file;
								// an IOException is treated as in use.
								using (FileStream fStream = outInfo.OpenWrite())
								{
									// check to see if file is openable by others...
									if (fStream == null)
									{
										error |= FileError.DESTINATION_FILE_IS_IN_USE;
									}
								}
							}
							catch (IOException ioexp)
							{
                                LogMessages.Exception(ioexp);
								error |= FileError.DESTINATION_FILE_IS_IN_USE;
							}
						}
					}
					else	// need to create it, check to see if it is able to create
					{
						try
						{
							using (FileStream fStream = outInfo.Create())
							{
								if (fStream == null)
									error |= FileError.INACCESSIBLE_FOLDER;
							}
						}
						catch (UnauthorizedAccessException uaexp)
						{
							LogMessages.Exception(uaexp);
							error |= FileError.INACCESSIBLE_FOLDER;
						}
					}
				}
			}
			catch (PathTooLongException pexp)
			{
				LogMessages.Exception(pexp);
				error |= FileError.INVALID_NAME;
			}
			catch (Exception exception)
			{
				LogMessages.Exception(exception);
				error |= FileError.MISC;
			}
			return error;
		}
	}
}

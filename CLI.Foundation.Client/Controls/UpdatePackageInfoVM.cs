/*
 * Holds the data behind a package update view: a per-request holder with a byte buffer, a text
 * accumulator and a UTF-8 decoder; a view model whose setters each store a value and raise a
 * change notification under the property's own name so bound controls refresh; and an enum of
 * update choices. The view model has no logic beyond storing and notifying, so callers fill it in
 * and read it back.
 */
using VELVIVEX.CLI.Component.Client.Shared.Private;
using System;
using System.Text;
using System.Windows;
using System.Windows.Input;
using VELVIVEX.CLI.Foundation.Client;

namespace VELVIVEX.CLI.Foundation.Client.Controls
{
	internal class RequestState
	{
		// This class stores the state of the request.
		const int BufferSize = 1024;
		/// <summary>
		/// Decoded text is meant to be appended here, and it starts as an empty builder rather than
		/// null, so appending can begin at once.
		/// </summary>
		public StringBuilder RequestData;
		/// <summary>
		/// Allocated once in the constructor at BufferSize, which is 1024 bytes.
		/// </summary>
		public byte[] BufferRead;
		public System.Net.WebRequest Request;
		public System.IO.Stream ResponseStream;
		// Create Decoder for appropriate enconding type.
		public Decoder StreamDecode = System.Text.Encoding.UTF8.GetDecoder();

		public RequestState()
		{
			BufferRead = new byte[BufferSize];
			RequestData = new StringBuilder(String.Empty);
			// Request and ResponseStream start null and have to be assigned before they are used.
			Request = null;
			ResponseStream = null;
		}
	}

	public class UpdatePackageInfoVM : BaseViewModel
	{
		/// <summary>
		/// Each property passes its exact name to OnPropertyChanged, and WPF bindings match on that
		/// string, so renaming a property without changing the string stops its binding from
		/// refreshing.
		/// </summary>
		string PackageType_;
		public string PackageType
		{
			get { return PackageType_; }
			set { PackageType_ = value; OnPropertyChanged("PackageType"); }
		}

		string PackageTypeKey_;
		public string PackageTypeKey
		{
			get { return PackageTypeKey_; }
			set { PackageTypeKey_ = value; OnPropertyChanged("PackageTypeKey"); }
		}

		string PackageCurrentVersionToShow_;
		public string PackageCurrentVersionToShow
		{
			get { return PackageCurrentVersionToShow_; }
			set { PackageCurrentVersionToShow_ = value; OnPropertyChanged("PackageCurrentVersionToShow"); }
		}
		string PackageCurrentVersion_;
		public string PackageCurrentVersion
		{
			get { return PackageCurrentVersion_; }
			set { PackageCurrentVersion_ = value; OnPropertyChanged("PackageCurrentVersion"); }
		}
		string PackageAvailableVersion_;
		public string PackageAvailableVersion
		{
			get { return PackageAvailableVersion_; }
			set { PackageAvailableVersion_ = value; OnPropertyChanged("PackageAvailableVersion"); }
		}
		string PackageDownloadLink_;
		public string PackageDownloadLink
		{
			get { return PackageDownloadLink_; }
			set { PackageDownloadLink_ = value; OnPropertyChanged("PackageDownloadLink"); }
		}
		string PackageReleaseNotes_;
		public string PackageReleaseNotes
		{
			get { return PackageReleaseNotes_; }
			set { PackageReleaseNotes_ = value; OnPropertyChanged("PackageReleaseNotes"); }
		}

		bool PackageAutoUpdateSelected_;
		public bool PackageAutoUpdateSelected
		{
			get { return PackageAutoUpdateSelected_; }
			set { PackageAutoUpdateSelected_ = value; OnPropertyChanged("PackageAutoUpdateSelected"); }
		}
		bool PackageSelected_;
		public bool PackageSelected
		{
			get { return PackageSelected_; }
			set { PackageSelected_ = value; OnPropertyChanged("PackageSelected"); }
		}
		Visibility PackageVisibility_;
		public Visibility PackageVisibility
		{
			get { return PackageVisibility_; }
			set { PackageVisibility_ = value; OnPropertyChanged("PackageVisibility"); }
		}
		/// <summary>
		/// The command is assigned from outside and raises a notification like the data properties,
		/// so a binding picks up a replacement command.
		/// </summary>
		ICommand PackageAutoUpdateSelected_Command_;
		public ICommand PackageAutoUpdateSelected_Command
		{
			get { return PackageAutoUpdateSelected_Command_; }
			set { PackageAutoUpdateSelected_Command_ = value; OnPropertyChanged("PackageAutoUpdateSelected_Command"); }
		}

		/// <summary>
		/// The name goes unchanged to BaseViewModel and no property is set here, so the strings
		/// start null, the booleans false and PackageVisibility as Visible, which is the enum's
		/// zero value.
		/// </summary>
		public UpdatePackageInfoVM(String name)
			: base(name)
		{
		}

		public override void Destroy()
		{

		}
	}

	/// <summary>
	/// No value has an explicit number, so they take 0 to 9 in declaration order, and reordering or
	/// inserting members changes their integer values.
	/// </summary>
	public enum UpdateAction
	{
		RemindMe,
		Skip,
		DownloadNow,
		VisitDownloadLink,
		FailToCheck,
		// What the update notification dialog's buttons answer (RT_UpdateNotification acts on them).
		ResetReminder,
		Download,
		Ignore,
		Close,
		UserLink
	}
}

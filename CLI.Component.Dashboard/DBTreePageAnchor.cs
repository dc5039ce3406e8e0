using System;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.Localization.Foundation.Private;
using VELVIVEX.LOG.Foundation;
namespace VELVIVEX.CLI.Component.Dashboard {
	/// <summary>
	/// This object is used to represent an anchor in the navigation external
	/// components.
	/// </summary>
	internal sealed class DBTreePageAnchor : NamedO, IDBTreePageAnchor {
		private readonly IDBTreePage _TreePage;
		private string _Title;
		private string _Description;
		private int _Priority = int.MaxValue;

		/// <summary>
		/// Creates a new anchor with the given values assigned.
		/// </summary>
		/// <param name="instanceName"><see cref="INamed.PersistentID"/></param>
		/// <param name="treePage"><see cref="TreePage"/></param>
		/// <param name="priority"><see cref="Priority"/></param>
		internal DBTreePageAnchor(string instanceName, IDBTreePage treePage, int priority) : base(instanceName) {
			if (treePage == null) { LogMessages.ReportNullArgumentAndThrowException("treePage"); }
			_TreePage = treePage;
			_Priority = priority;
		}
		#region "Properties"
		/// <summary>
		/// This object Title is localized using the PersistentID + the suffix "_Title"
		/// </summary>
		public string Title {
			get {
				if (_Title == null) {
					// The raw key is stored before localizing, so if the lookup throws, the key
					// itself becomes the title. The result is cached, so a failure is logged only
					// once.
					_Title = PersistentID + "_Title";
					// first see if the title can be localized
					try {
						_Title = Localization.Foundation.Private.Localization.GetLocalizedString(typeof(Localization.Foundation.Private.Navigation), _Title);
					}
					catch (Exception e) {
						#pragma warning disable 4014
						LogMessages.Exception(e);
						#pragma warning restore 4014
						// there was a problem localizing the thing so we will make the object with he base name
					}
				}
				return _Title;
			}
		}

		/// <summary>
		/// This object Description is localized using the PersistentID + the suffix "_Desc"
		/// </summary>
		public string Description {
			get {
				if (_Description == null) {
					// As with Title, the unlocalized key stays as the description when the lookup
					// fails.
					_Description = PersistentID + "_Desc";
					// first see if the description can be localized
					try {
						_Description = Localization.Foundation.Private.Localization.GetLocalizedString(typeof(Localization.Foundation.Private.Navigation), _Description);
					}
					catch (Exception e) {
						#pragma warning disable 4014
						LogMessages.Exception(e);
						#pragma warning restore 4014
						// there was a problem localizing the thing so we will make the object with he base name
					}
				}
				return _Description;
			}
		}
		public IDBTreePage TreePage { get { return _TreePage; } }
		public int Priority { get { return _Priority; } }
		#endregion "Properties"

		#region "IDBTreePageAnchor"
		public void ChangeIdentity(string title, string description) {
			// Null values here set the fields back to null, which makes the next read localize
			// from the PersistentID again.
			_Title = title;
			_Description = description;
			// inform our parents
			(_TreePage.Root as DBTreeNodeRoot).FireEvent(_TreePage, TreeChangeType.AnchorsChanged);
		}
		#endregion "IDBTreePageAnchor"
	}
}

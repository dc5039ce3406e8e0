using System;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;


namespace VELVIVEX.CLI.Aspect.SmartGart.Graphics.Dashboard
{
	/// <summary>
	/// Controls the SmartGart panel that is shown when the
	/// SmartGart category is selected.
	/// </summary>
	internal class DB_SmartGartControl : DBControls
	{
		readonly private StringHolder stringHolder;
		readonly private System.Windows.Forms.Panel DrawArea; 
		readonly private IDBAspect iDBAspect;

		private GUI_SmartGart MainForm = null;

		public DB_SmartGartControl(
			string name_,
			StringHolder stringHolder_,
			System.Windows.Forms.Panel drawArea_, 
			IDBAspect iDBAspect_)    
			: base(name_)
		{
			// All three are needed, because Show uses stringHolder, iDBAspect and DrawArea to
			// create and host the form.
			if ((stringHolder_ == null) ||
				(drawArea_ == null) ||
				(iDBAspect_ == null))
			{
				LogMessages.LogError("Null Parameters: ");
				throw new ArgumentNullException("Null Parameters: ");
			}

			this.stringHolder = stringHolder_;
			this.DrawArea = drawArea_;
			this.iDBAspect = iDBAspect_;
		}

		public void Destroy_DB()
		{
			// Nulling the form after disposal lets the next Show create and attach a fresh one.
			if (MainForm != null)
			{
				MainForm.Dispose();
				MainForm = null;
			}
		}

		internal static void Cleanup_DB()
		{
		}

		/// <summary>
		/// Show is called when we want to show the SmartGart Panel.
		/// </summary>
		public override void Show(IDBTreeNodeLeaf nodeToShow_)
		{
			// The form is created and added to DrawArea only on the first Show, and later calls
			// reuse it.
			if (MainForm == null)
			{
				MainForm = new GUI_SmartGart(stringHolder, iDBAspect);
				DrawArea.Controls.Add(MainForm);
			}
			MainForm.Show(nodeToShow_);
		}

		/// <summary>
		/// Hide is called when we want to hide the SmartGart Panel.
		/// </summary>
		public override void Hide(IDBTreeNodeLeaf nodeToHide_)
		{
			// Hide before any Show does nothing.
			if (MainForm != null)
			{
				MainForm.Hide(nodeToHide_);
			}
		}

		/// <summary>
		/// SetDefaults is called when we want to reset back to the default settings
		/// </summary>
		public override void SetDefaults(IDBTreeNodeLeaf n_)
		{
			if (MainForm != null)
			{
				MainForm.SetDefaults();
			}
		}
	}
}

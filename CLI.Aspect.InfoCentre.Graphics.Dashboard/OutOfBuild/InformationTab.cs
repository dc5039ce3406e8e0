/*
 * Plain holder for a tab caption, an ArrayList of entries and a shared InfoData. It starts with an
 * empty caption and an empty list, while SharedInfoCentre stays null until assigned.
 */
using System.Collections;


namespace VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Dashboard
{
	/// <summary>
	/// Information Tab
	/// </summary>
	internal class InformationTab
	{
		private string				_Text;
		private ArrayList			_InfoList;
		private InfoData			_infoData;

		public string Text
		{
			get
			{
				return _Text;
			}
			set
			{
				_Text = value;
			}
		}

		public ArrayList InfoList
		{
			get
			{
				return _InfoList;
			}
			set
			{
				_InfoList = value;
			}
		}

		public InfoData SharedInfoCentre
		{
			get
			{
				return _infoData;
			}
			set
			{
				_infoData = value;
			}
		}
		
		public InformationTab()
		{
			_Text = "";
			_InfoList = new ArrayList();
		}
	}
}

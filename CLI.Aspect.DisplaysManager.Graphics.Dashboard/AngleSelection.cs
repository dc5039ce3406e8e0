using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
	/// <summary>
	/// This class is used to store data for "action" buttons, such as Rotate or Scale. It stores angle, whether the option is supported
	/// and whether it was requested.
	/// </summary>
	public class AngleSelection : BaseViewModel
	{
		public Angle CurrentAngle { get; set; }
		public Angle Angle { get; set; }

		/// <summary>
		/// Difference between angle and current angle
		/// </summary>
		public Angle AngleToCurrent
		{
			get
			{
				// Rotation from CurrentAngle to Angle, kept non-negative. For example, Angle 90
				// and CurrentAngle 270 give -180, which becomes 180.
				int diff = (int)Angle - (int)CurrentAngle;

				if (diff < 0)
					diff = diff + 360;

				// A sum that matches no Angle member still casts without error, so consumers must
				// cope with unnamed values.
				return (Angle)diff;
			}
		}

		public bool IsRequested { get; set; }
		public bool IsSupported { get; set; }
		public string AutomationIdSuffix { get; set; }

		public AngleSelection(Angle origin, Angle angle, bool isRequested, bool isSupported, string automationIdSuffix)
			: base("AngleSelection")
		{
			CurrentAngle = origin;
			Angle = angle;
			IsRequested = isRequested;
			IsSupported = isSupported;
			AutomationIdSuffix = automationIdSuffix;
		}

		/// <summary>
		/// The property setters raise no notifications, so call this after changing any of them to
		/// refresh every binding at once.
		/// </summary>
		public void OnPropertyChanged()
		{
			OnPropertyChanged("CurrentAngle");
			OnPropertyChanged("Angle");
			OnPropertyChanged("AngleToCurrent");
			OnPropertyChanged("IsRequested");
			OnPropertyChanged("IsSupported");
			OnPropertyChanged("AutomationIdSuffix");
		}

		public override void Destroy()
		{

		}
	}
}

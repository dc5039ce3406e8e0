/*
 * Pairs an info-centre aspect reference with a graphics adapter reference and can swap in a
 * freshly refreshed info-centre object. RefreshInformation reaches the refresh logic through the
 * aspect's iAspect member, which must implement IInformationCentre.
 */
namespace VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Dashboard
{	
	internal class InfoData
	{
		private VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Shared.SInfoCentre		_sInfoCentre;
		private VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter	_sGraphicsAdapter;		

		#region Operators

		public VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Shared.SInfoCentre sInfoCentre
		{
			get
			{
				return _sInfoCentre;
			}
			set
			{
				_sInfoCentre		= value;
			}
		}

		public VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter sGraphicsAdapter
		{
			get
			{
				return _sGraphicsAdapter;
			}
			set
			{
				_sGraphicsAdapter	= value;
			}
		}
		#endregion // Operators

		public InfoData(VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Shared.SInfoCentre sInfo, VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter sGraphics)
		{			
			sInfoCentre = sInfo;
			sGraphicsAdapter = sGraphics;
		}

		public void RefreshInformation()
		{
			if (sInfoCentre != null)
			{
				// A null sInfoCentre makes this a no-op. If iAspect does not implement the
				// interface, the error is logged and the stored reference is kept. Otherwise the
				// returned object replaces the stored reference.
				VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Shared.IInformationCentre	interfaceInformationCentre					= sInfoCentre.iAspect as VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Shared.IInformationCentre;

				if( interfaceInformationCentre != null )
					sInfoCentre = interfaceInformationCentre.RefreshInformation();
				else
					VELVIVEX.LOG.Foundation.Services.LogError("Unable to obtain a reference to an \"IInformationCentre\" object");
			}
		}
	}
}

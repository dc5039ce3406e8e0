/*
 * Applies TrackBar moves to the Model. handleEvent switches on the slider's Name, with each plain
 * name and its "_NP" twin sharing a case. Each case reads the current position from npForm, writes
 * it into the matching Model property, and sets that feature's changed flag and ChangedFeature
 * code. For texture, mipmap, TruForm and VSync, it also refreshes the form's label text. The
 * sender must be a TrackBar, and unlisted names change nothing.
 */
using System;

namespace VELVIVEX.CLI.Aspect.Radeon3DLegacy.Graphics.Dashboard
{
	/// <summary>
	/// Summary description for TrackbarController.
	/// </summary>
	public class TrackbarController : Controller
	{
		public override void  handleEvent(Object sender, EventArgs i_event)
		{
            const String trackBarAASamples = "trackBarAASamples";
            const String trackBarAASamples_NP = "trackBarAASamples_NP";
            const String trackBarAFSamples = "trackBarAFSamples";
            const String trackBarAFSamples_NP = "trackBarAFSamples_NP";
            const String trackbarTexture = "trackbarTexture";
            const String trackbarTexture_NP = "trackbarTexture_NP";
            const String trackbarMipmap = "trackbarMipmap";
            const String trackbarMipmap_NP = "trackbarMipmap_NP";
            const String trackbarTruformOn = "trackbarTruformOn";
            const String trackbarTruformOn_NP = "trackbarTruformOn_NP";
            const String trackBarVS = "trackBarVS";
            const String trackBarVS_NP = "trackBarVS_NP";

            String sendername = ((System.Windows.Forms.TrackBar)sender).Name;
            switch (sendername)
			{
				case trackBarAASamples: 
				case trackBarAASamples_NP: // for trackbar
					// A zero reading leaves the stored sample count untouched, yet the AA flag is
					// still set and ArrangeAA still runs; the AF case below likewise keeps its old
					// count on zero.
					if (npForm.AASamples != 0)
					{
                        _model.AntialiasingSamples = npForm.AASamples;
					}
                    _model.ChangedFeature = "AA";
                    _model.IsAAChanged = true;
                    npForm.ArrangeAA();
					break;

                case trackBarAFSamples: 
                case trackBarAFSamples_NP: // for trackbar
                    if (npForm.AFSamples != 0)
                    {
                        _model.AnisotropicSamples = npForm.AFSamples;
                    }
                    _model.IsAFChanged = true;
                    _model.ChangedFeature = "AF";
                    // AF mode is reset to 0 on every AF slider move, matching the checkbox path in
                    // ButtonController.
                    _model.AnisotropicMode = 0;                    
                    break;

                case trackbarTexture:
                case trackbarTexture_NP: // for trackbar
                    // The stored level runs opposite to the slider: position 0 stores 3 and
                    // position 3 stores 0. The label is looked up with the raw position, so
                    // strPerformanceLevel needs an entry for every slider position.
                    _model.TexTure = (3 - npForm.TOSamples);
                    npForm.TOText = DB_Radeon3DLegacy.strPerformanceLevel[npForm.TOSamples];
                    _model.ChangedFeature = "TO";
                    _model.IsTOChanged = true;
                    break;

                case trackbarMipmap:
                case trackbarMipmap_NP: // for trackbar
                    _model.MipMap = (3 - npForm.TLSamples);
                    npForm.TLText = DB_Radeon3DLegacy.strPerformanceLevel[npForm.TLSamples];
                    _model.ChangedFeature = "TL";
                    _model.IsTLChanged = true;
                    break;

                case trackbarTruformOn:
                case trackbarTruformOn_NP: // for trackbar
                    // TruForm is not reversed; the position is stored and used as the
                    // strTruformLevel index as it is.
                    _model.TruForm = npForm.TMSamples;
                    npForm.TMText = DB_Radeon3DLegacy.strTruformLevel[npForm.TMSamples];
                    _model.ChangedFeature = "TM";
                    _model.IsTMChanged = true;
                    break;

                case trackBarVS:
                case trackBarVS_NP: // for trackbar
                    _model.VSyncOGL = npForm.VSync;
                    // The label value here is the VSync position itself, not a table lookup.
                    npForm.VSyncText = (npForm.VSync);
                    _model.ChangedFeature = "VS";
                    _model.IsVSChanged = true;
                    break;
            }// end switch
		}// end handleEvent()
	}
}

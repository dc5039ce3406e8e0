/*
 * Keeps red, green and blue gamma, brightness and contrast controls for one graphics adapter,
 * separately for the desktop and for full-screen 3D, turns them into 256-entry 16-bit ramps, and
 * sends those ramps to the driver. Check builds the aspect: it fetches the driver interfaces
 * unless the aspect runs on a null driver, then Make names six feature settings, GetDefaults has
 * the driver fill them and parses D values from them, and DoFactory resets the controls before the
 * aspect joins the adapter's list. Hot keys, SetAllChannel, Access and DoPut write T values into
 * the shared state s. Previews push the ramp built from T, DoApply copies T into C and pushes the
 * C ramp, and DoCancel copies C back into T. The four ramp fields keep the last table built for
 * each screen and kind, which GetTable and GetCurvePoints read back.
 */
using System;
using System.Drawing;

using System.Collections.Generic;
using VELVIVEX.AEM.Actions.CCAA.Shared;
using VELVIVEX.DEM.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;

namespace VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Runtime
{
	#region

	/// <summary>
	/// Instances come only from Check, since the constructor is private. The hot-key methods,
	/// SetAllChannel and both Access overloads take LockCCAA before they touch s.
	/// </summary>
	internal sealed class RT_DisplaysColour : RT_GraphicsAspect, IAspect_DisplaysColour, IAccess
	{
		#region IAspect_DisplaysColour

		#region Construction

		/// <summary>
		/// Stores the driver interfaces and the null-driver flag for later calls. Under a null
		/// driver Check never fetches iDEM, iDEM_ds or iDEM_cs, so those arrive here as null. aL
		/// gets its single slot here, but only Make fills it, so Make must run before GetDefaults
		/// or Parse.
		/// </summary>
		private RT_DisplaysColour( HAdapter adapter, IGraphicsAdapter _iGA, IGraphicsCaste _iGC, IDEM _iDEM, IDEMDriverSettings_0601 _iDEM_ds, IDEMDisplaysColourSettings_0601 _iDEM_cs, bool nd, out bool cousinAspect ) : base( "DisplaysColour", adapter, new object(), SGraphicsCaste.CasteName, _iGC, _iGA, false, true )
		{
			iGA = _iGA;
			iGC = _iGC;
			iDEM = _iDEM;
			iDEM_ds = _iDEM_ds;
			iDEM_cs = _iDEM_cs;

			NullDriver = nd;
			cousinAspect = false;

			// Each control's temporary value is held here, behind this aspect's access gate, for the 3D
			// gamma, brightness and contrast of red, green and blue, then the same for the desktop.
			SProperty_Float[] t = new SProperty_Float[ 18 ];
			for( int i = 0; i < t.Length; i++ )
				t[ i ] = new SProperty_Float( this );
			// Usability, ControlsUsability, HasChanges and HasUpdated come back from the state's
			// constructor through out arguments. That is why they are assigned here rather than
			// where they are declared.
			s = new SDisplaysColour( this, out Usability, out ControlsUsability, out HasChanges, out HasUpdated, ProfileControllingOptions.Default, nd
				, t[ 0 ], t[ 1 ], t[ 2 ], t[ 3 ], t[ 4 ], t[ 5 ], t[ 6 ], t[ 7 ], t[ 8 ]
				, t[ 9 ], t[ 10 ], t[ 11 ], t[ 12 ], t[ 13 ], t[ 14 ], t[ 15 ], t[ 16 ], t[ 17 ] );

			// One AspectSetting only: Make gives it a name and six feature settings, and
			// GetDefaults hands the whole array to the driver to fill in.
			aL = new AspectSetting[ 1 ] ;
		}

		/// <summary>
		/// Check compares this count with the length of s.SFeatures and does not register the
		/// aspect when the two differ.
		/// </summary>
		private static readonly int nFeatures = 2;

		/// <summary>
		/// Whether the controls, as the state's one feature of the newer model, count: they do while the aspect is usable.
		/// </summary>
		private Secured<Usability, Value_Usability> ControlsUsability;

		/// <summary>
		/// Kept from Check. iDEM_ds is read once in GetDefaults, and iDEM_cs receives every ramp in
		/// SetGamma.
		/// </summary>
		private IGraphicsAdapter iGA = null ;
		private IGraphicsCaste iGC = null ;
		private IDEM iDEM = null ;
		private IDEMDriverSettings_0601 iDEM_ds = null ;
		private IDEMDisplaysColourSettings_0601 iDEM_cs = null ;

		#endregion

		#region runtime

		/// <summary>
		/// Shared control state. The Parse_* methods write D and L into it, the edit paths write T,
		/// DoApply writes C, and DoGet and DoPreNotify hand out new SDisplaysColour objects built
		/// from it.
		/// </summary>
		readonly private SDisplaysColour s = null ;
		readonly private AspectSetting[] aL = null ;
		/// <summary>
		/// The _C ramps are built from C values and the _T ramps from T values, both by SetTable.
		/// Each is replaced whole by the next SetTable call for its screen and kind.
		/// </summary>
		ControllerGamma16Data GammaTable_Desktop_C;
		ControllerGamma16Data GammaTable_Desktop_T ;
		ControllerGamma16Data GammaTable_3D_C ;
		ControllerGamma16Data GammaTable_3D_T ;

		private bool _Preview = false;
		/// <summary>
		/// Backing fields for PreviewDesktop and Preview3D. The property setters also push a ramp
		/// to the driver, so writing these fields directly would skip that step.
		/// </summary>
		private bool _PreviewDesktop = false;
		private bool _Preview3D = false;

		#endregion

		#region HotKey Actions
		#region 3D
		/// <summary>
		/// Raises all three 3D gamma channels by 0.05 each, one channel at a time, so from 1.0 each
		/// channel goes to 1.05. A channel whose bound refuses the new L keeps its value while the
		/// other two still move.
		/// </summary>
		[HotKeyAction( "Increase 3D Gamma" )]
		public void Action_Inc3DGamma( object source, EventArgs eventArgs )
		{
			lock( LockCCAA )
			{
				// Seeding L with T first is what makes the later comparison work. If the bounded
				// write that follows is refused, L still equals T and the channel is left alone.
				s.FullScreen3D.GammaRedControl.L = s.FullScreen3D.GammaRedControl.T;
				s.FullScreen3D.GammaRedControl.L = (float)(s.FullScreen3D.GammaRedControl.T + 0.05); // L won't be changed if not within proper limits

				// T is written only when the bounded step took effect, so a press at the limit
				// leaves the channel and MadeChanges untouched.
				if( s.FullScreen3D.GammaRedControl.T != s.FullScreen3D.GammaRedControl.L )
					s.FullScreen3D.GammaRedControl.T = s.FullScreen3D.GammaRedControl.L;

				s.FullScreen3D.GammaGreenControl.L = s.FullScreen3D.GammaGreenControl.T;
				s.FullScreen3D.GammaGreenControl.L = (float)(s.FullScreen3D.GammaGreenControl.T + 0.05); // L won't be changed if not within proper limits

				if( s.FullScreen3D.GammaGreenControl.T != s.FullScreen3D.GammaGreenControl.L )
					s.FullScreen3D.GammaGreenControl.T = s.FullScreen3D.GammaGreenControl.L;

				s.FullScreen3D.GammaBlueControl.L = s.FullScreen3D.GammaBlueControl.T;
				s.FullScreen3D.GammaBlueControl.L = (float)(s.FullScreen3D.GammaBlueControl.T + 0.05); // L won't be changed if not within proper limits

				if( s.FullScreen3D.GammaBlueControl.T != s.FullScreen3D.GammaBlueControl.L )
					s.FullScreen3D.GammaBlueControl.T = s.FullScreen3D.GammaBlueControl.L;

				// The apply goes through the component rather than calling DoApply directly. It is
				// skipped when MadeChanges is false, so a press that moved no channel sends
				// nothing to the driver.
				if( MadeChanges )
					IRTComponent.Apply();
			}
		}
		/// <summary>
		/// Mirror of the increase action with a step of minus 0.05: from 1.0 each channel goes to
		/// 0.95, unless its own bound refuses the new L.
		/// </summary>
		[HotKeyAction( "Decrease 3D Gamma" )]
		public void Action_Dec3DGamma( object source, EventArgs eventArgs )
		{
			lock( LockCCAA )
			{
				s.FullScreen3D.GammaRedControl.L = s.FullScreen3D.GammaRedControl.T;
				s.FullScreen3D.GammaRedControl.L = (float)(s.FullScreen3D.GammaRedControl.T - 0.05); // L won't be changed if not within proper limits

				if( s.FullScreen3D.GammaRedControl.T != s.FullScreen3D.GammaRedControl.L )
					s.FullScreen3D.GammaRedControl.T = s.FullScreen3D.GammaRedControl.L;

				s.FullScreen3D.GammaGreenControl.L = s.FullScreen3D.GammaGreenControl.T;
				s.FullScreen3D.GammaGreenControl.L = (float)(s.FullScreen3D.GammaGreenControl.T - 0.05); // L won't be changed if not within proper limits

				if( s.FullScreen3D.GammaGreenControl.T != s.FullScreen3D.GammaGreenControl.L )
					s.FullScreen3D.GammaGreenControl.T = s.FullScreen3D.GammaGreenControl.L;

				s.FullScreen3D.GammaBlueControl.L = s.FullScreen3D.GammaBlueControl.T;
				s.FullScreen3D.GammaBlueControl.L = (float)(s.FullScreen3D.GammaBlueControl.T - 0.05); // L won't be changed if not within proper limits

				if( s.FullScreen3D.GammaBlueControl.T != s.FullScreen3D.GammaBlueControl.L )
					s.FullScreen3D.GammaBlueControl.T = s.FullScreen3D.GammaBlueControl.L;
				
				if( MadeChanges )
					IRTComponent.Apply();
			}
		}
		/// <summary>
		/// Brightness moves by a whole 1.0 per press. The comparison here is written as L against
		/// T, which has the same effect as in the gamma actions.
		/// </summary>
		[HotKeyAction( "Increase 3D Brightness" )]
		public void Action_Inc3DBrightness( object source, EventArgs eventArgs )
		{
			lock( LockCCAA )
			{
				s.FullScreen3D.BrightnessRedControl.L = s.FullScreen3D.BrightnessRedControl.T;
				s.FullScreen3D.BrightnessRedControl.L = (float)(s.FullScreen3D.BrightnessRedControl.T + 1.0); // L won't be changed if not within proper limits

				if( s.FullScreen3D.BrightnessRedControl.L != s.FullScreen3D.BrightnessRedControl.T )
					s.FullScreen3D.BrightnessRedControl.T = s.FullScreen3D.BrightnessRedControl.L;

				s.FullScreen3D.BrightnessGreenControl.L = s.FullScreen3D.BrightnessGreenControl.T;
				s.FullScreen3D.BrightnessGreenControl.L = (float)(s.FullScreen3D.BrightnessGreenControl.T + 1.0); // L won't be changed if not within proper limits

				if( s.FullScreen3D.BrightnessGreenControl.L != s.FullScreen3D.BrightnessGreenControl.T )
					s.FullScreen3D.BrightnessGreenControl.T = s.FullScreen3D.BrightnessGreenControl.L;

				s.FullScreen3D.BrightnessBlueControl.L = s.FullScreen3D.BrightnessBlueControl.T;
				s.FullScreen3D.BrightnessBlueControl.L = (float)(s.FullScreen3D.BrightnessBlueControl.T + 1.0); // L won't be changed if not within proper limits

				if( s.FullScreen3D.BrightnessBlueControl.L != s.FullScreen3D.BrightnessBlueControl.T )
					s.FullScreen3D.BrightnessBlueControl.T = s.FullScreen3D.BrightnessBlueControl.L;

				if( MadeChanges )
					IRTComponent.Apply();
			}
		}
		/// <summary>
		/// Lowers each 3D brightness channel by 1.0, for example from 0 to -1. GetGammaData turns
		/// that into an offset of -0.002 of full scale, about 131 steps.
		/// </summary>
		[HotKeyAction( "Decrease 3D Brightness" )]
		public void Action_Dec3DBrightness( object source, EventArgs eventArgs )
		{
			lock( LockCCAA )
			{
				s.FullScreen3D.BrightnessRedControl.L = s.FullScreen3D.BrightnessRedControl.T;
				s.FullScreen3D.BrightnessRedControl.L = (float)(s.FullScreen3D.BrightnessRedControl.T - 1.0); // L won't be changed if not within proper limits

				if( s.FullScreen3D.BrightnessRedControl.L != s.FullScreen3D.BrightnessRedControl.T )
					s.FullScreen3D.BrightnessRedControl.T = s.FullScreen3D.BrightnessRedControl.L;

				s.FullScreen3D.BrightnessGreenControl.L = s.FullScreen3D.BrightnessGreenControl.T;
				s.FullScreen3D.BrightnessGreenControl.L = (float)(s.FullScreen3D.BrightnessGreenControl.T - 1.0); // L won't be changed if not within proper limits

				if( s.FullScreen3D.BrightnessGreenControl.L != s.FullScreen3D.BrightnessGreenControl.T )
					s.FullScreen3D.BrightnessGreenControl.T = s.FullScreen3D.BrightnessGreenControl.L;

				s.FullScreen3D.BrightnessBlueControl.L = s.FullScreen3D.BrightnessBlueControl.T;
				s.FullScreen3D.BrightnessBlueControl.L = (float)(s.FullScreen3D.BrightnessBlueControl.T - 1.0); // L won't be changed if not within proper limits

				if( s.FullScreen3D.BrightnessBlueControl.L != s.FullScreen3D.BrightnessBlueControl.T )
					s.FullScreen3D.BrightnessBlueControl.T = s.FullScreen3D.BrightnessBlueControl.L;

				if( MadeChanges )
					IRTComponent.Apply();
			}
		}
		/// <summary>
		/// Contrast also moves by 1.0 per press. GetGammaData scales contrast by 0.005, so going
		/// from 100 to 101 changes the ramp factor from 1.0 to 1.005.
		/// </summary>
		[HotKeyAction( "Increase 3D Contrast" )]
		public void Action_Inc3DContrast( object source, EventArgs eventArgs )
		{
			lock( LockCCAA )
			{
				s.FullScreen3D.ContrastRedControl.L = s.FullScreen3D.ContrastRedControl.T;
				s.FullScreen3D.ContrastRedControl.L = (float)(s.FullScreen3D.ContrastRedControl.T + 1.0); // L won't be changed if not within proper limits

				if( s.FullScreen3D.ContrastRedControl.L != s.FullScreen3D.ContrastRedControl.T )
					s.FullScreen3D.ContrastRedControl.T = s.FullScreen3D.ContrastRedControl.L;

				s.FullScreen3D.ContrastGreenControl.L = s.FullScreen3D.ContrastGreenControl.T;
				s.FullScreen3D.ContrastGreenControl.L = (float)(s.FullScreen3D.ContrastGreenControl.T + 1.0); // L won't be changed if not within proper limits

				if( s.FullScreen3D.ContrastGreenControl.L != s.FullScreen3D.ContrastGreenControl.T )
					s.FullScreen3D.ContrastGreenControl.T = s.FullScreen3D.ContrastGreenControl.L;

				s.FullScreen3D.ContrastBlueControl.L = s.FullScreen3D.ContrastBlueControl.T;
				s.FullScreen3D.ContrastBlueControl.L = (float)(s.FullScreen3D.ContrastBlueControl.T + 1.0); // L won't be changed if not within proper limits

				if( s.FullScreen3D.ContrastBlueControl.L != s.FullScreen3D.ContrastBlueControl.T )
					s.FullScreen3D.ContrastBlueControl.T = s.FullScreen3D.ContrastBlueControl.L;

				if( MadeChanges )
					IRTComponent.Apply();
			}
		}
		/// <summary>
		/// Lowers 3D contrast by 1.0 per channel. 100 becomes 99, which GetGammaData turns into a
		/// factor of 0.995.
		/// </summary>
		[HotKeyAction( "Decrease 3D Contrast" )]
		public void Action_Dec3DContrast( object source, EventArgs eventArgs )
		{
			lock( LockCCAA )
			{
				s.FullScreen3D.ContrastRedControl.L = s.FullScreen3D.ContrastRedControl.T;
				s.FullScreen3D.ContrastRedControl.L = (float)(s.FullScreen3D.ContrastRedControl.T - 1.0); // L won't be changed if not within proper limits

				if( s.FullScreen3D.ContrastRedControl.L != s.FullScreen3D.ContrastRedControl.T )
					s.FullScreen3D.ContrastRedControl.T = s.FullScreen3D.ContrastRedControl.L;

				s.FullScreen3D.ContrastGreenControl.L = s.FullScreen3D.ContrastGreenControl.T;
				s.FullScreen3D.ContrastGreenControl.L = (float)(s.FullScreen3D.ContrastGreenControl.T - 1.0); // L won't be changed if not within proper limits

				if( s.FullScreen3D.ContrastGreenControl.L != s.FullScreen3D.ContrastGreenControl.T )
					s.FullScreen3D.ContrastGreenControl.T = s.FullScreen3D.ContrastGreenControl.L;

				s.FullScreen3D.ContrastBlueControl.L = s.FullScreen3D.ContrastBlueControl.T;
				s.FullScreen3D.ContrastBlueControl.L = (float)(s.FullScreen3D.ContrastBlueControl.T - 1.0); // L won't be changed if not within proper limits

				if( s.FullScreen3D.ContrastBlueControl.L != s.FullScreen3D.ContrastBlueControl.T )
					s.FullScreen3D.ContrastBlueControl.T = s.FullScreen3D.ContrastBlueControl.L;

				if( MadeChanges )
					IRTComponent.Apply();
			}
		}
		/// <summary>
		/// Resets only the nine 3D controls to D and leaves the desktop controls as they are,
		/// unlike DoFactory, which resets both screens.
		/// </summary>
		[HotKeyAction( "Restore 3D Color Defaults" )]
		public void Action_Restore3DDefaults( object source, EventArgs eventArgs )
		{
			lock( LockCCAA )
			{
				// Only channels that differ from their default are written, so MadeChanges stays
				// false when everything is already at default and no apply follows.
				if( !s.FullScreen3D.GammaRedControl.AtDefault() )
					s.FullScreen3D.GammaRedControl.T = s.FullScreen3D.GammaRedControl.D;
				if( !s.FullScreen3D.GammaGreenControl.AtDefault() )
					s.FullScreen3D.GammaGreenControl.T = s.FullScreen3D.GammaGreenControl.D;
				if( !s.FullScreen3D.GammaBlueControl.AtDefault() )
					s.FullScreen3D.GammaBlueControl.T = s.FullScreen3D.GammaBlueControl.D;

				if( !s.FullScreen3D.BrightnessRedControl.AtDefault() )
					s.FullScreen3D.BrightnessRedControl.T = s.FullScreen3D.BrightnessRedControl.D;
				if( !s.FullScreen3D.BrightnessGreenControl.AtDefault() )
					s.FullScreen3D.BrightnessGreenControl.T = s.FullScreen3D.BrightnessGreenControl.D;
				if( !s.FullScreen3D.BrightnessBlueControl.AtDefault() )
					s.FullScreen3D.BrightnessBlueControl.T = s.FullScreen3D.BrightnessBlueControl.D;

				if( !s.FullScreen3D.ContrastRedControl.AtDefault() )
					s.FullScreen3D.ContrastRedControl.T = s.FullScreen3D.ContrastRedControl.D;
				if( !s.FullScreen3D.ContrastGreenControl.AtDefault() )
					s.FullScreen3D.ContrastGreenControl.T = s.FullScreen3D.ContrastGreenControl.D;
				if( !s.FullScreen3D.ContrastBlueControl.AtDefault() )
					s.FullScreen3D.ContrastBlueControl.T = s.FullScreen3D.ContrastBlueControl.D;

				if( MadeChanges )
					IRTComponent.Apply();
			}
		}
		#endregion
		#endregion

		#region Testing

		/// <summary>
		/// Returns 256 window points for one channel of one ramp. The ramp is picked by selection
		/// (Desktop, otherwise 3D) and by type (Temporary gives the _T table, any other type the _C
		/// table).
		/// </summary>
		public Point[] GetCurvePoints( DisplaysColourSelection selection, TypeSettings type, ColourMode colourMode, Rectangle rcBound )
		{
			Point[] gamma = new Point[ 256 ];
            ControllerGamma16Data table ;

			if( selection == DisplaysColourSelection.Desktop )
			{
				if( TypeSettings.Temporary == type )
					table = GammaTable_Desktop_T;
				else
					table = GammaTable_Desktop_C;
			}
			else
			{
				if( TypeSettings.Temporary == type )
					table = GammaTable_3D_T;
				else
					table = GammaTable_3D_C;
			}

			// Any exception raised while reading the table or mapping the points is reported and
			// rethrown, so the caller gets no partial array.
			try
			{
				for(long i = 0; i < 256; i++)
				{
					PointF pf;
					// With a null driver no table is read: y is 257 times x, the straight line
					// from (0,0) to (255,65535). For example, x of 128 gives y of 32896.
					if( NullDriver )
					{
						pf = new PointF( i, 256 * i + i ) ;
					}
					else
					{
						switch( colourMode )
						{
							// Allchannels draws the red column, and so does any mode not listed
							// below.
							case ColourMode.Allchannels:
							case ColourMode.Red:
								pf = new PointF( i, table.TriGamma16[ i ].RgbtRed );
								break;
							case ColourMode.Green:
								pf = new PointF( i, table.TriGamma16[ i ].RgbtGreen );
								break;
							case ColourMode.Blue:
								pf = new PointF( i, table.TriGamma16[ i ].RgbtBlue );
								break;
							default:
								pf = new PointF( i, table.TriGamma16[ i ].RgbtRed );
								break;
						}
					}
					gamma[ i] = MapOnWindow( pf, rcBound );
				}
			}
			catch( Exception e )
			{ Services.ReportExceptionAndThrowException( e ); }
			
			return gamma;
		}

		/// <summary>
		/// Sets red, green and blue of one control group ("Gamma", "Brightness" or "Contrast") to the same
		/// value. Any other name changes nothing but still notifies.
		/// </summary>
		public void SetAllChannel( DisplaysColourSelection Selection, string Property, float Value )
		{
			// Any Selection other than Desktop is treated as 3D. Each T write is a property write,
			// and ChangeAndNotify runs only after the lock has been released.
			lock( LockCCAA )
			{
				if( Selection == DisplaysColourSelection.Desktop )
				{
					switch( Property )
					{
						case "Gamma":
							s.Desktop.GammaRedControl.T = Value;
							s.Desktop.GammaGreenControl.T = Value;
							s.Desktop.GammaBlueControl.T = Value;
							break;
						case "Brightness":
							s.Desktop.BrightnessRedControl.T = Value;
							s.Desktop.BrightnessGreenControl.T = Value;
							s.Desktop.BrightnessBlueControl.T = Value;
							break;
						case "Contrast":
							s.Desktop.ContrastRedControl.T = Value;
							s.Desktop.ContrastGreenControl.T = Value;
							s.Desktop.ContrastBlueControl.T = Value;
							break;
					}
				}
				else // 3D
				{
					switch( Property )
					{
						case "Gamma":
							s.FullScreen3D.GammaRedControl.T = Value;
							s.FullScreen3D.GammaGreenControl.T = Value;
							s.FullScreen3D.GammaBlueControl.T = Value;
							break;
						case "Brightness":
							s.FullScreen3D.BrightnessRedControl.T = Value;
							s.FullScreen3D.BrightnessGreenControl.T = Value;
							s.FullScreen3D.BrightnessBlueControl.T = Value;
							break;
						case "Contrast":
							s.FullScreen3D.ContrastRedControl.T = Value;
							s.FullScreen3D.ContrastGreenControl.T = Value;
							s.FullScreen3D.ContrastBlueControl.T = Value;
							break;
					}
				}
			}
			ChangeAndNotify();
		}

		/// <summary>
		/// Setting true sends the ramp built from the T values, so edits show before they are
		/// applied; setting false sends the ramp built from the C values. Every set rebuilds the
		/// ramp and sends it again, even when the value does not change.
		/// </summary>
		public bool PreviewDesktop
		{
			get { return _PreviewDesktop; }

			set
			{
				_PreviewDesktop = value;
				if( _PreviewDesktop )
					SetGamma( DisplaysColourSelection.Desktop, TypeSettings.Temporary );
				else
					SetGamma( DisplaysColourSelection.Desktop, TypeSettings.Current );
			}
		}
		/// <summary>
		/// Works like PreviewDesktop but for the full-screen 3D ramp, which SetGamma sends with
		/// UlFlags set to 1.
		/// </summary>
		public bool Preview3D
		{
			get { return _Preview3D; }

			set
			{
				_Preview3D = value;
				if( _Preview3D )
					SetGamma( DisplaysColourSelection.FullScreen3D, TypeSettings.Temporary );
				else
					SetGamma( DisplaysColourSelection.FullScreen3D, TypeSettings.Current );
			}
		}
		#endregion

		#region IAccess

		/// <summary>
		/// The gate of the controls' temporary values: a write (from this aspect, or from a client through the
		/// remoted value holder) runs under the aspect's lock and counts as a change, which the next apply or
		/// notification hands on.
		/// </summary>
		public object Access( AccessCallBack accessCallBack, object Value )
		{
			// The dirty flag is raised after the callback returns, even when the callback only
			// reads. Any call to this overload therefore marks the aspect as changed.
			lock( LockCCAA )
			{
				object result = accessCallBack( Value );
				HasChanges.Dirty = true;
				return result;
			}
		}

		/// <summary>
		/// A read (NotifyClients false) changes nothing; a write that tells the clients notifies them at once.
		/// </summary>
		public object Access( AccessCallBack accessCallBack, object Value, bool NotifyClients )
		{
			// A read skips both the dirty flag and the notification, and only holds the lock while
			// the callback runs.
			if( !NotifyClients )
			{
				lock( LockCCAA )
				{
					return accessCallBack( Value );
				}
			}
			// The locked write and its dirty flag finish first, and the notification then runs
			// outside LockCCAA.
			object result = Access( accessCallBack, Value );
			ChangeAndNotify();
			return result;
		}

		#endregion

		#region Make (static)

		/// <summary>
		/// Registers a DisplaysColour aspect on the adapter when every interface is found and the
		/// driver offers the aspect, or when it runs on a null driver. Each early exit returns
		/// CheckType_Unknown, and only an aspect that was added to the list yields
		/// CheckType_Success.
		/// </summary>
		public static CheckType Check( HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList )
		{
			IGraphicsAdapter iGA = null ;
			IGraphicsCaste iGC = null ;
			IDEM iDEM = null ;
			IDEMDriverSettings_0601 iDEM_ds = null ;
			IDEMDisplaysColourSettings_0601 iDEM_cs = null ;
			CheckType result = CheckType.CheckType_Unknown;

			try
			{
				if( adapter == null )
					return result;

				iGA = adapter as IGraphicsAdapter ;
				if( iGA == null )
					return result;

				if( adapter.Caste == null )
					return result;

				iGC = adapter.Caste as IGraphicsCaste ;
				if( iGC == null )
					return result;

				// With nd true, the three driver-settings interfaces are never looked up, and the
				// Available and Find tests below are passed by nd alone.
				bool nd = CheckForNullDriver( adapter, "DisplaysColour" );

				if( !nd ) {
					iDEM = iGC.GetIDEM();
					if( iDEM == null )
						return result;

					// Each driver interface is looked up by the full name string of its type. A
					// result of the wrong type comes back as null through the as cast, and Check
					// returns Unknown.
					iDEM_ds = iDEM.GetIDEMI( typeof( IDEMDriverSettings_0601 ).ToString() ) as IDEMDriverSettings_0601 ;
					if( iDEM_ds == null )
						return result;

					iDEM_cs = iDEM.GetIDEMI( typeof( IDEMDisplaysColourSettings_0601 ).ToString() ) as IDEMDisplaysColourSettings_0601 ;
					if( iDEM_cs == null )
						return result;
				}

				if( iGA.Available( "DisplaysColour" ) || nd )
				{
					if( iGA.Find( "DisplaysColour" ) || nd ) // NullDriver will return false on Find (bad_csa_path)
					{
						if( adapter.AspectList != null )
						{
							bool	cousinAspect;

							// The cousinAspect value handed back here decides further down whether
							// the new aspect refreshes and notifies, or only pre-notifies.
							RT_DisplaysColour rtAspect = new RT_DisplaysColour( adapter, iGA, iGC, iDEM, iDEM_ds, iDEM_cs, nd, out cousinAspect ) ;
							int	l = rtAspect.s.SFeatures.Length;
							// A feature-count mismatch is only logged. The aspect is dropped and
							// result stays Unknown.
							if( RT_DisplaysColour.nFeatures != l )
							{
								Services.LogError( "Expecting " + RT_DisplaysColour.nFeatures + " features, but got " + l + " instead" );
							}
							else
							{
								// The order matters. Make names the properties in aL, GetDefaults
								// lets the driver fill them and parses D values from them, and
								// DoFactory then needs those D values to reset T and apply.
								rtAspect.Make();
								rtAspect.GetDefaults();
								rtAspect.DoFactory();

								// The aspect is added only after all three setup calls return. If
								// one of them throws, the list is left as it was and the exception
								// reaches the catch below.
								adapter.AspectList.Add( rtAspect );
								result = CheckType.CheckType_Success;

								if( !cousinAspect )
								{
									rtAspect.DoRefresh();
									rtAspect.HasChanges.Dirty = true; // forcing a change to indicate driver caps might have changed
									rtAspect.HasUpdated.Dirty = true;

									// Publishes the refreshed state with both flags raised, so
									// clients pick up the new aspect at once.
									rtAspect.ChangeAndNotify();
								}
								else 
									rtAspect.DoPreNotify(); 
							}
						}
					}
				}
			}
			catch( Exception e )
			{ Services.ReportExceptionAndThrowException( e ); }
			return result;
		}

		#endregion

		#endregion

		#region overrides

		protected override void DoDestroy()
		{
		}

		public static void Cleanup()
		{
		}

		#region command handlers

		/// <summary>
		/// Discards unapplied edits: every control that reports UnApplied gets its C value copied
		/// back into T. The two flags record which screen had an edit, and only those screens are
		/// touched later.
		/// </summary>
		protected override void DoCancel()
		{
			bool tempChanged = false;
			bool tempChanged3D = false;
			if( s.Desktop.GammaRedControl.UnApplied() ) { s.Desktop.GammaRedControl.T = s.Desktop.GammaRedControl.C; tempChanged = true; }
			if( s.Desktop.GammaGreenControl.UnApplied() ) { s.Desktop.GammaGreenControl.T = s.Desktop.GammaGreenControl.C; tempChanged = true; }
			if( s.Desktop.GammaBlueControl.UnApplied() ) { s.Desktop.GammaBlueControl.T = s.Desktop.GammaBlueControl.C; tempChanged = true; }
			if( s.Desktop.BrightnessRedControl.UnApplied() ) { s.Desktop.BrightnessRedControl.T = s.Desktop.BrightnessRedControl.C; tempChanged = true; }
			if( s.Desktop.BrightnessGreenControl.UnApplied() ) { s.Desktop.BrightnessGreenControl.T = s.Desktop.BrightnessGreenControl.C; tempChanged = true; }
			if( s.Desktop.BrightnessBlueControl.UnApplied() ) { s.Desktop.BrightnessBlueControl.T = s.Desktop.BrightnessBlueControl.C; tempChanged = true; }
			if( s.Desktop.ContrastRedControl.UnApplied() ) { s.Desktop.ContrastRedControl.T = s.Desktop.ContrastRedControl.C; tempChanged = true; }
			if( s.Desktop.ContrastGreenControl.UnApplied() ) { s.Desktop.ContrastGreenControl.T = s.Desktop.ContrastGreenControl.C; tempChanged = true; }
			if( s.Desktop.ContrastBlueControl.UnApplied() ) { s.Desktop.ContrastBlueControl.T = s.Desktop.ContrastBlueControl.C; tempChanged = true; }
			if( s.FullScreen3D.GammaRedControl.UnApplied() ) { s.FullScreen3D.GammaRedControl.T = s.FullScreen3D.GammaRedControl.C; tempChanged3D = true; }
			if( s.FullScreen3D.GammaGreenControl.UnApplied() ) { s.FullScreen3D.GammaGreenControl.T = s.FullScreen3D.GammaGreenControl.C; tempChanged3D = true; }
			if( s.FullScreen3D.GammaBlueControl.UnApplied() ) { s.FullScreen3D.GammaBlueControl.T = s.FullScreen3D.GammaBlueControl.C; tempChanged3D = true; }
			if( s.FullScreen3D.BrightnessRedControl.UnApplied() ) { s.FullScreen3D.BrightnessRedControl.T = s.FullScreen3D.BrightnessRedControl.C; tempChanged3D = true; }
			if( s.FullScreen3D.BrightnessGreenControl.UnApplied() ) { s.FullScreen3D.BrightnessGreenControl.T = s.FullScreen3D.BrightnessGreenControl.C; tempChanged3D = true; }
			if( s.FullScreen3D.BrightnessBlueControl.UnApplied() ) { s.FullScreen3D.BrightnessBlueControl.T = s.FullScreen3D.BrightnessBlueControl.C; tempChanged3D = true; }
			if( s.FullScreen3D.ContrastRedControl.UnApplied() ) { s.FullScreen3D.ContrastRedControl.T = s.FullScreen3D.ContrastRedControl.C; tempChanged3D = true; }
			if( s.FullScreen3D.ContrastGreenControl.UnApplied() ) { s.FullScreen3D.ContrastGreenControl.T = s.FullScreen3D.ContrastGreenControl.C; tempChanged3D = true; }
			if( s.FullScreen3D.ContrastBlueControl.UnApplied() ) { s.FullScreen3D.ContrastBlueControl.T = s.FullScreen3D.ContrastBlueControl.C; tempChanged3D = true; }
			// Turning the preview on after the reset sends the ramp built from the restored T
			// values, which now equal C, so the screen drops the edit that was being previewed.
			// The flag stays true until the next DoApply clears it.
			if( MadeChanges ) {
				if( tempChanged )
					PreviewDesktop = true;
				if( tempChanged3D ) 
					Preview3D = true;
			}
		}

		/// <summary>
		/// Returns both screens to driver defaults. DoCancel runs first so any preview is replaced,
		/// then D is copied into each T that differs, and DoApply follows only if that made a
		/// change.
		/// </summary>
		protected override void DoFactory()
		{
			DoCancel(); // to cancel previews

			if( !s.Desktop.GammaRedControl.AtDefault() ) 		s.Desktop.GammaRedControl.T = s.Desktop.GammaRedControl.D;
			if( !s.Desktop.GammaGreenControl.AtDefault() ) 		s.Desktop.GammaGreenControl.T = s.Desktop.GammaGreenControl.D;
			if( !s.Desktop.GammaBlueControl.AtDefault() ) 		s.Desktop.GammaBlueControl.T = s.Desktop.GammaBlueControl.D;
			if( !s.Desktop.BrightnessRedControl.AtDefault() ) 	s.Desktop.BrightnessRedControl.T = s.Desktop.BrightnessRedControl.D;
			if( !s.Desktop.BrightnessGreenControl.AtDefault() ) s.Desktop.BrightnessGreenControl.T = s.Desktop.BrightnessGreenControl.D;
			if( !s.Desktop.BrightnessBlueControl.AtDefault() ) 	s.Desktop.BrightnessBlueControl.T = s.Desktop.BrightnessBlueControl.D;
			if( !s.Desktop.ContrastRedControl.AtDefault() ) 	s.Desktop.ContrastRedControl.T = s.Desktop.ContrastRedControl.D;
			if( !s.Desktop.ContrastGreenControl.AtDefault() ) 	s.Desktop.ContrastGreenControl.T = s.Desktop.ContrastGreenControl.D;
			if( !s.Desktop.ContrastBlueControl.AtDefault() ) 	s.Desktop.ContrastBlueControl.T = s.Desktop.ContrastBlueControl.D;
			if( !s.FullScreen3D.GammaRedControl.AtDefault() ) 		s.FullScreen3D.GammaRedControl.T = s.FullScreen3D.GammaRedControl.D;
			if( !s.FullScreen3D.GammaGreenControl.AtDefault() ) 	s.FullScreen3D.GammaGreenControl.T = s.FullScreen3D.GammaGreenControl.D;
			if( !s.FullScreen3D.GammaBlueControl.AtDefault() ) 		s.FullScreen3D.GammaBlueControl.T = s.FullScreen3D.GammaBlueControl.D;
			if( !s.FullScreen3D.BrightnessRedControl.AtDefault() ) 	s.FullScreen3D.BrightnessRedControl.T = s.FullScreen3D.BrightnessRedControl.D;
			if( !s.FullScreen3D.BrightnessGreenControl.AtDefault() ) s.FullScreen3D.BrightnessGreenControl.T = s.FullScreen3D.BrightnessGreenControl.D;
			if( !s.FullScreen3D.BrightnessBlueControl.AtDefault() ) s.FullScreen3D.BrightnessBlueControl.T = s.FullScreen3D.BrightnessBlueControl.D;
			if( !s.FullScreen3D.ContrastRedControl.AtDefault() ) 	s.FullScreen3D.ContrastRedControl.T = s.FullScreen3D.ContrastRedControl.D;
			if( !s.FullScreen3D.ContrastGreenControl.AtDefault() ) 	s.FullScreen3D.ContrastGreenControl.T = s.FullScreen3D.ContrastGreenControl.D;
			if( !s.FullScreen3D.ContrastBlueControl.AtDefault() ) 	s.FullScreen3D.ContrastBlueControl.T = s.FullScreen3D.ContrastBlueControl.D;
			if( MadeChanges )
				DoApply();
		}

		/// <summary>
		/// Copies T into C for every control that reports UnApplied, tracking desktop and 3D
		/// separately. It then refreshes the ramps of each screen that changed or was being
		/// previewed.
		/// </summary>
		protected override void DoApply()
		{
			bool madeChanged = false;
			bool madeChanged3D = false;
			if( s.Desktop.GammaRedControl.UnApplied() ) { s.Desktop.GammaRedControl.C = s.Desktop.GammaRedControl.T; madeChanged = true; }
			if( s.Desktop.GammaGreenControl.UnApplied() ) { s.Desktop.GammaGreenControl.C = s.Desktop.GammaGreenControl.T; madeChanged = true; }
			if( s.Desktop.GammaBlueControl.UnApplied() ) { s.Desktop.GammaBlueControl.C = s.Desktop.GammaBlueControl.T; madeChanged = true; }
			if( s.Desktop.BrightnessRedControl.UnApplied() ) { s.Desktop.BrightnessRedControl.C = s.Desktop.BrightnessRedControl.T; madeChanged = true; }
			if( s.Desktop.BrightnessGreenControl.UnApplied() ) { s.Desktop.BrightnessGreenControl.C = s.Desktop.BrightnessGreenControl.T; madeChanged = true; }
			if( s.Desktop.BrightnessBlueControl.UnApplied() ) { s.Desktop.BrightnessBlueControl.C = s.Desktop.BrightnessBlueControl.T; madeChanged = true; }
			if( s.Desktop.ContrastRedControl.UnApplied() ) { s.Desktop.ContrastRedControl.C = s.Desktop.ContrastRedControl.T; madeChanged = true; }
			if( s.Desktop.ContrastGreenControl.UnApplied() ) { s.Desktop.ContrastGreenControl.C = s.Desktop.ContrastGreenControl.T; madeChanged = true; }
			if( s.Desktop.ContrastBlueControl.UnApplied() ) { s.Desktop.ContrastBlueControl.C = s.Desktop.ContrastBlueControl.T; madeChanged = true; }
			if( s.FullScreen3D.GammaRedControl.UnApplied() ) { s.FullScreen3D.GammaRedControl.C = s.FullScreen3D.GammaRedControl.T; madeChanged3D = true; }
			if( s.FullScreen3D.GammaGreenControl.UnApplied() ) { s.FullScreen3D.GammaGreenControl.C = s.FullScreen3D.GammaGreenControl.T; madeChanged3D = true; }
			if( s.FullScreen3D.GammaBlueControl.UnApplied() ) { s.FullScreen3D.GammaBlueControl.C = s.FullScreen3D.GammaBlueControl.T; madeChanged3D = true; }
			if( s.FullScreen3D.BrightnessRedControl.UnApplied() ) { s.FullScreen3D.BrightnessRedControl.C = s.FullScreen3D.BrightnessRedControl.T; madeChanged3D = true; }
			if( s.FullScreen3D.BrightnessGreenControl.UnApplied() ) { s.FullScreen3D.BrightnessGreenControl.C = s.FullScreen3D.BrightnessGreenControl.T; madeChanged3D = true; }
			if( s.FullScreen3D.BrightnessBlueControl.UnApplied() ) { s.FullScreen3D.BrightnessBlueControl.C = s.FullScreen3D.BrightnessBlueControl.T; madeChanged3D = true; }
			if( s.FullScreen3D.ContrastRedControl.UnApplied() ) { s.FullScreen3D.ContrastRedControl.C = s.FullScreen3D.ContrastRedControl.T; madeChanged3D = true; }
			if( s.FullScreen3D.ContrastGreenControl.UnApplied() ) { s.FullScreen3D.ContrastGreenControl.C = s.FullScreen3D.ContrastGreenControl.T; madeChanged3D = true; }
			if( s.FullScreen3D.ContrastBlueControl.UnApplied() ) { s.FullScreen3D.ContrastBlueControl.C = s.FullScreen3D.ContrastBlueControl.T; madeChanged3D = true; }

			// The order matters: C already holds the new values here, so setting Preview3D to
			// false pushes a C ramp rebuilt from them. Clearing the preview before the copies
			// above would push the old values.
			if( Preview3D || madeChanged3D ) 
			{
				// The T ramp is rebuilt as well, so after an apply GetTable and GetCurvePoints
				// give matching tables for both kinds.
				SetTable( DisplaysColourSelection.FullScreen3D, TypeSettings.Temporary );
				Preview3D = false;
                HasChanges.Dirty = true;
			}
			if( PreviewDesktop || madeChanged ) 
			{
				SetTable( DisplaysColourSelection.Desktop, TypeSettings.Temporary );
				PreviewDesktop = false;
                HasChanges.Dirty = true;
			}
		}

		/// <summary>
		/// Copies a client's T values into s, writing only those that differ so that unchanged
		/// controls raise no change. Anything that is not an SDisplaysColour is reported and
		/// throws.
		/// </summary>
		protected override void DoPut( SCCAA clientSAspect )
		{
			SDisplaysColour s2 = clientSAspect as SDisplaysColour;
			if( s2 != null )
			{
				if( s.Desktop.GammaRedControl.T != s2.Desktop.GammaRedControl.T ) s.Desktop.GammaRedControl.T = s2.Desktop.GammaRedControl.T;
				if( s.Desktop.GammaGreenControl.T != s2.Desktop.GammaGreenControl.T ) s.Desktop.GammaGreenControl.T = s2.Desktop.GammaGreenControl.T;
				if( s.Desktop.GammaBlueControl.T != s2.Desktop.GammaBlueControl.T ) s.Desktop.GammaBlueControl.T = s2.Desktop.GammaBlueControl.T;
				if( s.Desktop.BrightnessRedControl.T != s2.Desktop.BrightnessRedControl.T ) s.Desktop.BrightnessRedControl.T = s2.Desktop.BrightnessRedControl.T;
				if( s.Desktop.BrightnessGreenControl.T != s2.Desktop.BrightnessGreenControl.T ) s.Desktop.BrightnessGreenControl.T = s2.Desktop.BrightnessGreenControl.T;
				if( s.Desktop.BrightnessBlueControl.T != s2.Desktop.BrightnessBlueControl.T ) s.Desktop.BrightnessBlueControl.T = s2.Desktop.BrightnessBlueControl.T;
				if( s.Desktop.ContrastRedControl.T != s2.Desktop.ContrastRedControl.T ) s.Desktop.ContrastRedControl.T = s2.Desktop.ContrastRedControl.T;
				if( s.Desktop.ContrastGreenControl.T != s2.Desktop.ContrastGreenControl.T ) s.Desktop.ContrastGreenControl.T = s2.Desktop.ContrastGreenControl.T;
				if( s.Desktop.ContrastBlueControl.T != s2.Desktop.ContrastBlueControl.T ) s.Desktop.ContrastBlueControl.T = s2.Desktop.ContrastBlueControl.T;
				if( s.FullScreen3D.GammaRedControl.T != s2.FullScreen3D.GammaRedControl.T ) s.FullScreen3D.GammaRedControl.T = s2.FullScreen3D.GammaRedControl.T;
				if( s.FullScreen3D.GammaGreenControl.T != s2.FullScreen3D.GammaGreenControl.T ) s.FullScreen3D.GammaGreenControl.T = s2.FullScreen3D.GammaGreenControl.T;
				if( s.FullScreen3D.GammaBlueControl.T != s2.FullScreen3D.GammaBlueControl.T ) s.FullScreen3D.GammaBlueControl.T = s2.FullScreen3D.GammaBlueControl.T;
				if( s.FullScreen3D.BrightnessRedControl.T != s2.FullScreen3D.BrightnessRedControl.T ) s.FullScreen3D.BrightnessRedControl.T = s2.FullScreen3D.BrightnessRedControl.T;
				if( s.FullScreen3D.BrightnessGreenControl.T != s2.FullScreen3D.BrightnessGreenControl.T ) s.FullScreen3D.BrightnessGreenControl.T = s2.FullScreen3D.BrightnessGreenControl.T;
				if( s.FullScreen3D.BrightnessBlueControl.T != s2.FullScreen3D.BrightnessBlueControl.T ) s.FullScreen3D.BrightnessBlueControl.T = s2.FullScreen3D.BrightnessBlueControl.T;
				if( s.FullScreen3D.ContrastRedControl.T != s2.FullScreen3D.ContrastRedControl.T ) s.FullScreen3D.ContrastRedControl.T = s2.FullScreen3D.ContrastRedControl.T;
				if( s.FullScreen3D.ContrastGreenControl.T != s2.FullScreen3D.ContrastGreenControl.T ) s.FullScreen3D.ContrastGreenControl.T = s2.FullScreen3D.ContrastGreenControl.T;
				if( s.FullScreen3D.ContrastBlueControl.T != s2.FullScreen3D.ContrastBlueControl.T ) s.FullScreen3D.ContrastBlueControl.T = s2.FullScreen3D.ContrastBlueControl.T;
			}
			else
				Services.ReportNullArgumentAndThrowException( "SAspect is not SDisplaysColour2" );
		}

		protected override void DoRefresh()
		{
			// nothing
		}

		#endregion

		#region notification

		// this must be done prior to the GUI coming asking for a refresh - the
		// opposite order will work, but adds a one update lag...

		protected override void DoPreNotify()
		{
			// NoteChange runs on s before SAspect is rebuilt from it, so the published object
			// already reflects that step.
			s.NoteChange();
			SAspect = new SDisplaysColour( s );
		}

		protected override SCCAA DoGet()
		{
			// Each call builds a new SDisplaysColour from s rather than handing out the field
			// itself.
			return new SDisplaysColour( s );
		}

		/// <summary>
		/// The controls are settings of the older model, which the shared state's features do not list: the aspect
		/// is unapplied while one of them has a temporary value other than its applied one.
		/// </summary>
		public override bool UnApplied()
		{
			// Every property of every feature in s.SFeatures is checked first; the base check runs
			// only when none of them reports unapplied.
			foreach( SFeature feature in s.SFeatures )
				foreach( SProperty property in feature.SProperties )
					if( property.UnApplied() )
						return true;
			return base.UnApplied();
		}
		#endregion

		#endregion

		#region Support

		#region Get/Parse defaults

		/// <summary>
		/// A non-zero code from the driver is only logged. Parse still runs and keeps its built-in
		/// defaults wherever a _DEF value does not split into at least three parts.
		/// </summary>
		private void GetDefaults()
		{
			Int32		rc;

			if( !NullDriver ) {
				rc = iDEM_ds.Get( Adapter.SAdapter.Index, aL );
				if( rc != 0 )
					Services.LogError( "iDEM_ds.Get failed with " + rc ); 
			}

			Parse();
		}
		/// <summary>
		/// Rebuilds one of the four ramps from the C values when type is Current, or from the T
		/// values for any other type. Any selection other than FullScreen3D counts as Desktop.
		/// </summary>
		void SetTable( DisplaysColourSelection selection, TypeSettings type )
		{
			if( selection == DisplaysColourSelection.FullScreen3D )
			{
				if( type == TypeSettings.Current )
				{
					GammaTable_3D_C = GetGammaData( s.FullScreen3D.GammaRedControl.C, s.FullScreen3D.GammaGreenControl.C, s.FullScreen3D.GammaBlueControl.C, s.FullScreen3D.BrightnessRedControl.C, s.FullScreen3D.BrightnessGreenControl.C, s.FullScreen3D.BrightnessBlueControl.C, s.FullScreen3D.ContrastRedControl.C, s.FullScreen3D.ContrastGreenControl.C, s.FullScreen3D.ContrastBlueControl.C );
				}
				else
				{
					GammaTable_3D_T = GetGammaData( s.FullScreen3D.GammaRedControl.T, s.FullScreen3D.GammaGreenControl.T, s.FullScreen3D.GammaBlueControl.T, s.FullScreen3D.BrightnessRedControl.T, s.FullScreen3D.BrightnessGreenControl.T, s.FullScreen3D.BrightnessBlueControl.T, s.FullScreen3D.ContrastRedControl.T, s.FullScreen3D.ContrastGreenControl.T, s.FullScreen3D.ContrastBlueControl.T );
				}
			}
			else
			{
				if( type == TypeSettings.Current )
				{
					GammaTable_Desktop_C = GetGammaData( s.Desktop.GammaRedControl.C, s.Desktop.GammaGreenControl.C, s.Desktop.GammaBlueControl.C, s.Desktop.BrightnessRedControl.C, s.Desktop.BrightnessGreenControl.C, s.Desktop.BrightnessBlueControl.C, s.Desktop.ContrastRedControl.C, s.Desktop.ContrastGreenControl.C, s.Desktop.ContrastBlueControl.C );
				}
				else
				{
					GammaTable_Desktop_T = GetGammaData( s.Desktop.GammaRedControl.T, s.Desktop.GammaGreenControl.T, s.Desktop.GammaBlueControl.T, s.Desktop.BrightnessRedControl.T, s.Desktop.BrightnessGreenControl.T, s.Desktop.BrightnessBlueControl.T, s.Desktop.ContrastRedControl.T, s.Desktop.ContrastGreenControl.T, s.Desktop.ContrastBlueControl.T );
				}
			}
		}
		#endregion

		#region Make defs

		/// <summary>
		/// Names six feature settings in a fixed order that Parse reads back by index: 3D gamma,
		/// brightness and contrast, then desktop gamma, brightness and contrast.
		/// </summary>
		private void Make()
		{
			aL [ 0 ].Name = "DisplaysColour" ;

			FeatureSetting[]
				t = new FeatureSetting[]
				{
					   new FeatureSetting()
					,  new FeatureSetting()
					,  new FeatureSetting()
					,  new FeatureSetting()
					,  new FeatureSetting()
					,  new FeatureSetting()
				};
			aL[ 0 ].FeatureList = t ;

			Make_Gamma3D( out t[ 0 ] ) ;
			Make_Brightness3D( out t[ 1 ] ) ;
			Make_Contrast3D( out t[ 2 ] ) ;
			Make_GammaDesktop( out t[ 3 ] ) ;
			Make_BrightnessDesktop( out t[ 4 ] ) ;
			Make_ContrastDesktop( out t[ 5 ] ) ;

			// A feature left without a property list stops setup with an exception. Check reports
			// it and rethrows, and the aspect is not added.
			for( int i = 0; i < 6; i++ )
			{
				if( t[ i ].PropertyList == null )
				{
					String	s = "Not processing all " + RT_DisplaysColour.nFeatures + " features - stopped at " + i ;
					Services.LogError( s );
					throw new Exception( s );
				}
			}
		}
		/// <summary>
		/// Index i of the feature list must hold the feature Make put there, or a screen's defaults
		/// would be read from another control's value.
		/// </summary>
		private void Parse()
		{
			aL [ 0 ].Name = "DisplaysColour" ;
			FeatureSetting[]  t = aL [ 0 ].FeatureList ;

			Parse_Gamma3D( s ,t[ 0 ] ) ;
			Parse_Brightness3D( s ,t[ 1 ] ) ;
			Parse_Contrast3D( s, t[ 2 ] );

			Parse_GammaDesktop( s, t[ 3 ] );
			Parse_BrightnessDesktop( s, t[ 4 ] );
			Parse_ContrastDesktop( s ,t[ 5 ] );
			// Both usabilities are set true on every parse, so once defaults are read the aspect
			// counts as usable.
			Usability.SetValue( new Usability( true ) );
			ControlsUsability.SetValue( new Usability( true ) );
		}

		/// <summary>
		/// Property 0 carries the writable name, and property 1 carries the same name with _DEF
		/// appended. Only property 1's value is parsed later.
		/// </summary>
		private	void Make_Gamma3D( out FeatureSetting f )
		{
			PropertySetting[]	t = new PropertySetting[ 2 ] ;
			t[ 0 ].WriteRead.PropertyName = "ColourFullscreenGamma" ;
			t[ 1 ].ReadOnly.PropertyName = t[ 0 ].WriteRead.PropertyName + "_DEF" ;
			f.Name = "Gamma3D";
			f.PropertyList = t;
		}
		/// <summary>
		/// Parse passes the field in, so this.s and the parameter s are one object here. The
		/// built-in default of 1 is set first and is replaced only when the _DEF value splits into
		/// three or more comma parts, read as red, green and blue; for example, 1.0,0.9,1.1 gives
		/// 1.0, 0.9 and 1.1.
		/// </summary>
		private void Parse_Gamma3D( SDisplaysColour s, FeatureSetting f )
		{
			PropertySetting[] t ;
			String[]	b ;

			// setting the default
			this.s.FullScreen3D.GammaRedControl.D =
						s.FullScreen3D.GammaRedControl.L = 1f;
			this.s.FullScreen3D.GammaGreenControl.D =
						s.FullScreen3D.GammaGreenControl.L = 1f;
			this.s.FullScreen3D.GammaBlueControl.D =
						s.FullScreen3D.GammaBlueControl.T = 1f;

			// A null driver keeps the built-in defaults, because GetDefaults never asked the
			// driver to fill in values.
			if( !NullDriver )
			{
				try
				{
					t = f.PropertyList ;
					b = null ;
					b = Split( t[ 1 ].ReadOnly.PropertyValue, "," );
					if( ( b != null ) && ( b.Length >= 3 ) )
					{
						this.s.FullScreen3D.GammaRedControl.D = s.FullScreen3D.GammaRedControl.L = float.Parse( b[ 0 ], System.Globalization.CultureInfo.InvariantCulture );
						this.s.FullScreen3D.GammaGreenControl.D = s.FullScreen3D.GammaGreenControl.T = float.Parse( b[ 1 ], System.Globalization.CultureInfo.InvariantCulture );
						this.s.FullScreen3D.GammaBlueControl.D = s.FullScreen3D.GammaBlueControl.L = float.Parse( b[ 2 ], System.Globalization.CultureInfo.InvariantCulture );
					}
				}
				catch( Exception e )
				{ Services.ReportExceptionAndThrowException( e ); }
			}
		}

		/// <summary>
		/// Same shape as Make_Gamma3D, using the desktop gamma property name.
		/// </summary>
		private	void Make_GammaDesktop( out FeatureSetting f )
		{
			PropertySetting[]	t = new PropertySetting[ 2 ] ;
			t[ 0 ].WriteRead.PropertyName = "ColourDesktopGamma" ;
			t[ 1 ].ReadOnly.PropertyName = t[ 0 ].WriteRead.PropertyName + "_DEF" ;
			f.Name = "GammaDesktop";
			f.PropertyList = t;
		}
		/// <summary>
		/// Desktop counterpart of Parse_Gamma3D: a default of 1 for each channel, replaced by the
		/// first three comma parts of the _DEF value. Any parts after the third are ignored.
		/// </summary>
		private void Parse_GammaDesktop( SDisplaysColour s, FeatureSetting f )
		{
			PropertySetting[] t ;
			String[]	b ;

			// setting the default
			this.s.Desktop.GammaRedControl.D =
						s.Desktop.GammaRedControl.L = 1f;
			this.s.Desktop.GammaGreenControl.D =
						s.Desktop.GammaGreenControl.L = 1f;
			this.s.Desktop.GammaBlueControl.D = 
						s.Desktop.GammaBlueControl.L = 1f;

			if( !NullDriver )
			{
				try
				{
					t = f.PropertyList ;
					b = null ;
					b = Split( t[ 1 ].ReadOnly.PropertyValue, "," );
					if( ( b != null ) && ( b.Length >= 3 ) )
					{
						this.s.Desktop.GammaRedControl.D = s.Desktop.GammaRedControl.L = float.Parse( b[ 0 ], System.Globalization.CultureInfo.InvariantCulture );
						this.s.Desktop.GammaGreenControl.D = s.Desktop.GammaGreenControl.L = float.Parse( b[ 1 ], System.Globalization.CultureInfo.InvariantCulture );
						this.s.Desktop.GammaBlueControl.D = s.Desktop.GammaBlueControl.L = float.Parse( b[ 2 ], System.Globalization.CultureInfo.InvariantCulture );
					}
				}
				catch( Exception e )
				{ Services.ReportExceptionAndThrowException( e ); }
			}
		}

		/// <summary>
		/// Same shape as the gamma version, for 3D brightness.
		/// </summary>
		private	void Make_Brightness3D( out FeatureSetting f )
		{
			PropertySetting[]	t = new PropertySetting[ 2 ] ;
			t[ 0 ].WriteRead.PropertyName = "ColourFullscreenBrightness" ;
			t[ 1 ].ReadOnly.PropertyName = t[ 0 ].WriteRead.PropertyName + "_DEF" ;
			f.Name = "Brightness3D";
			f.PropertyList = t;
		}
		/// <summary>
		/// The built-in brightness default is 0, which GetGammaData turns into no offset. A value
		/// that fails to parse is reported and rethrown.
		/// </summary>
		private void Parse_Brightness3D( SDisplaysColour s, FeatureSetting f )
		{
			PropertySetting[] t ;
			String[]	b ;

			// setting the default
			this.s.FullScreen3D.BrightnessRedControl.D =
						s.FullScreen3D.BrightnessRedControl.L = 0f;
			this.s.FullScreen3D.BrightnessGreenControl.D =
						s.FullScreen3D.BrightnessGreenControl.L = 0f;
			this.s.FullScreen3D.BrightnessBlueControl.D = 
						s.FullScreen3D.BrightnessBlueControl.L = 0f;

			if( !NullDriver )
			{
				try
				{
					t = f.PropertyList ;
					b = null ;
					b = Split( t[ 1 ].ReadOnly.PropertyValue, "," );
					if( ( b != null ) && ( b.Length >= 3 ) )
					{
						this.s.FullScreen3D.BrightnessRedControl.D = s.FullScreen3D.BrightnessRedControl.L = float.Parse( b[ 0 ] );
						this.s.FullScreen3D.BrightnessGreenControl.D = s.FullScreen3D.BrightnessGreenControl.L = float.Parse( b[ 1 ] );
						this.s.FullScreen3D.BrightnessBlueControl.D = s.FullScreen3D.BrightnessBlueControl.L = float.Parse( b[ 2 ] );
					}
				}
				catch( Exception e )
				{ Services.ReportExceptionAndThrowException( e ); }
			}
		}
	
		/// <summary>
		/// Same shape as the other Make_* methods, for desktop brightness.
		/// </summary>
		private	void Make_BrightnessDesktop( out FeatureSetting f )
		{
			PropertySetting[]	t = new PropertySetting[ 2 ] ;
			t[ 0 ].WriteRead.PropertyName = "ColourDesktopBrightness" ;
			t[ 1 ].ReadOnly.PropertyName = t[ 0 ].WriteRead.PropertyName + "_DEF" ;
			f.Name = "BrightnessDesktop";
			f.PropertyList = t;
		}
		/// <summary>
		/// Desktop brightness defaults to 0 per channel unless the _DEF value has at least three
		/// comma parts.
		/// </summary>
		private void Parse_BrightnessDesktop( SDisplaysColour s, FeatureSetting f )
		{
			PropertySetting[] t ;
			String[]	b ;

			// setting the default
			this.s.Desktop.BrightnessRedControl.D =
						s.Desktop.BrightnessRedControl.L = 0f;
			this.s.Desktop.BrightnessGreenControl.D =
						s.Desktop.BrightnessGreenControl.L = 0f;
			this.s.Desktop.BrightnessBlueControl.D = 
						s.Desktop.BrightnessBlueControl.L = 0f;

			if( !NullDriver )
			{
				try
				{
					t = f.PropertyList ;
					b = null ;
					b = Split( t[ 1 ].ReadOnly.PropertyValue, "," );
					if( ( b != null ) && ( b.Length >= 3 ) )
					{
						this.s.Desktop.BrightnessRedControl.D = s.Desktop.BrightnessRedControl.L = float.Parse( b[ 0 ] );
						this.s.Desktop.BrightnessGreenControl.D = s.Desktop.BrightnessGreenControl.L = float.Parse( b[ 1 ] );
						this.s.Desktop.BrightnessBlueControl.D = s.Desktop.BrightnessBlueControl.L = float.Parse( b[ 2 ] );
					}
				}
				catch( Exception e )
				{ Services.ReportExceptionAndThrowException( e ); }
			}
		}

		/// <summary>
		/// Same shape as the other Make_* methods, for 3D contrast.
		/// </summary>
		private	void Make_Contrast3D( out FeatureSetting f )
		{
			PropertySetting[]	t = new PropertySetting[ 2 ] ;
			t[ 0 ].WriteRead.PropertyName = "ColourFullscreenContrast" ;
			t[ 1 ].ReadOnly.PropertyName = t[ 0 ].WriteRead.PropertyName + "_DEF" ;
			f.Name = "Contrast3D";
			f.PropertyList = t;
		}
		/// <summary>
		/// The built-in contrast default is 100, which GetGammaData turns into a factor of exactly
		/// 1.0, leaving the gamma curve unscaled.
		/// </summary>
		private void Parse_Contrast3D( SDisplaysColour s, FeatureSetting f )
		{
			PropertySetting[] t ;
			String[]	b ;

			// setting the default
			this.s.FullScreen3D.ContrastRedControl.D =
						s.FullScreen3D.ContrastRedControl.L = 100f;
			this.s.FullScreen3D.ContrastGreenControl.D =
						s.FullScreen3D.ContrastGreenControl.L = 100f;

			this.s.FullScreen3D.ContrastBlueControl.D =
						s.FullScreen3D.ContrastBlueControl.L = 100f;
			if( !NullDriver )
			{
				try
				{
					t = f.PropertyList ;
					b = null ;
					b = Split( t[ 1 ].ReadOnly.PropertyValue, "," );
					if( ( b != null ) && ( b.Length >= 3 ) )
					{
						this.s.FullScreen3D.ContrastRedControl.D = s.FullScreen3D.ContrastRedControl.L = float.Parse( b[ 0 ] );
						this.s.FullScreen3D.ContrastGreenControl.D = s.FullScreen3D.ContrastGreenControl.L = float.Parse( b[ 1 ] );
						this.s.FullScreen3D.ContrastBlueControl.D = s.FullScreen3D.ContrastBlueControl.L = float.Parse( b[ 2 ] );
					}
				}
				catch( Exception e )
				{ Services.ReportExceptionAndThrowException( e ); }
			}
		}

		/// <summary>
		/// Same shape as the other Make_* methods, for desktop contrast.
		/// </summary>
		private	void Make_ContrastDesktop( out FeatureSetting f )
		{
			PropertySetting[]	t = new PropertySetting[ 2 ] ;
			t[ 0 ].WriteRead.PropertyName = "ColourDesktopContrast" ;
			t[ 1 ].ReadOnly.PropertyName = t[ 0 ].WriteRead.PropertyName + "_DEF" ;
			f.Name = "ContrastDesktop";
			f.PropertyList = t;
		}
		/// <summary>
		/// Desktop contrast defaults to 100 per channel unless the _DEF value has at least three
		/// comma parts.
		/// </summary>
		private void Parse_ContrastDesktop( SDisplaysColour s, FeatureSetting f )
		{
			PropertySetting[] t ;
			String[]	b ;

			// setting the default
			this.s.Desktop.ContrastRedControl.D =
						s.Desktop.ContrastRedControl.L = 100f;
			this.s.Desktop.ContrastGreenControl.D =
						s.Desktop.ContrastGreenControl.L = 100f;
			this.s.Desktop.ContrastBlueControl.D =
						s.Desktop.ContrastBlueControl.L = 100f;
			if( !NullDriver )
			{
				try
				{
					t = f.PropertyList ;
					b = null ;
					b = Split( t[ 1 ].ReadOnly.PropertyValue, "," );
					if( ( b != null ) && ( b.Length >= 3 ) )
					{
						this.s.Desktop.ContrastRedControl.D = s.Desktop.ContrastRedControl.L = float.Parse( b[ 0 ] );
						this.s.Desktop.ContrastGreenControl.D = s.Desktop.ContrastGreenControl.L = float.Parse( b[ 1 ] );
						this.s.Desktop.ContrastBlueControl.D = s.Desktop.ContrastBlueControl.L = float.Parse( b[ 2 ] );
					}
				}
				catch( Exception e )
				{ Services.ReportExceptionAndThrowException( e ); }
			}
		}

		/// <summary>
		/// Returns every delimiter-separated piece of strSplit, or null when either argument is
		/// null. For 1,2,3 the counts 0 to 3 give 0, 1, 2 and 3 pieces, and count 4 still gives 3,
		/// so the loop stops holding all three. An empty string ends with one empty piece, which
		/// the Parse_* methods treat as too short.
		/// </summary>
		private string[] Split ( string strSplit, string delimiter)
		{
			string[] stringArray = null ;
			int		Num = 0;

			if( strSplit != null && delimiter != null )
			{
				char[] charArray = delimiter.ToCharArray () ; // For splitting purpose
 
				try
				{
					while( true )
					{
					    stringArray = strSplit.Split ( charArray, Num );
						if(Num > stringArray.Length)
							break;
						Num++;
					}
				}
				catch( Exception e )
				{ Services.ReportExceptionAndThrowException( e ); }
			}
			return stringArray;
		} 

		#endregion	

		#region Dynamic IDEM work-in-progress
		/// <summary>
		/// Rebuilds the chosen ramp and sends it to the driver with this adapter's index, returning
		/// the driver's code. With a null driver nothing is sent and 1 comes back; otherwise the -1
		/// start value is always replaced by the driver's code.
		/// </summary>
		private int SetGamma( DisplaysColourSelection selection, TypeSettings typeSetting )
		{
			Int32		rc = NullDriver ? 1 : -1 ;

			SetTable( selection, typeSetting );

			if( TypeSettings.Current == typeSetting )
			{
				if( selection == DisplaysColourSelection.Desktop )
				{
					GammaTable_Desktop_C.UlFlags = 0x0 ; // non "BroadCast" requires index
					if( !NullDriver )
						rc = iDEM_cs.SetGamma( Adapter.SAdapter.Index, GammaTable_Desktop_C );
				}
				else
				{
					GammaTable_3D_C.UlFlags = 0x1 ; // "BroadCast" sets device context and does not require index
					if( !NullDriver )
						rc = iDEM_cs.SetGamma( Adapter.SAdapter.Index, GammaTable_3D_C );
				}
			}
			else
			{
				if( selection == DisplaysColourSelection.Desktop )
				{
					GammaTable_Desktop_T.UlFlags = 0x0 ; // non "BroadCast" requires index
					if( !NullDriver )
						rc = iDEM_cs.SetGamma( Adapter.SAdapter.Index, GammaTable_Desktop_T );
				}
				else
				{
					GammaTable_3D_T.UlFlags = 0x1 ; // "BroadCast" sets device context and does not require index
					if( !NullDriver )
						rc = iDEM_cs.SetGamma( Adapter.SAdapter.Index, GammaTable_3D_T );
				}
			}
			return rc ;
		}

		/// <summary>
		/// Builds a 256-entry ramp in two passes. First each channel maps i/255 through the power
		/// 1/gamma onto 0..65535, rounding by adding 0.5 and clamping. Then each entry is
		/// multiplied by the contrast factor and shifted by the brightness offset. With gamma 1,
		/// brightness 0 and contrast 100, entry 128 is 128*257 = 32896 and stays 32896.
		/// </summary>
		private ControllerGamma16Data GetGammaData( float GammaRed, float GammaGreen, float GammaBlue, float BrightnessRed, float BrightnessGreen, float BrightnessBlue, float ContrastRed, float ContrastGreen, float ContrastBlue )
		{
			double _double;
			ControllerGamma16Data  triGamma16_2 = new ControllerGamma16Data();
			triGamma16_2.TriGamma16 = new RGBTRPL16[ 256 ];

			// Brightness 10 gives 0.02, an offset of about 1311 steps out of 65535. At contrast
			// 100, brightness -500 gives -1, which clamps every entry to 0.
			BrightnessRed = (float)( BrightnessRed * 0.002 ) ;
			BrightnessGreen = (float)( BrightnessGreen * 0.002 ) ;
			BrightnessBlue = (float)( BrightnessBlue * 0.002 ) ;
			// A contrast of 0 halves the ramp (factor 0.5), 100 leaves it unchanged (1.0), and 200
			// gives 1.5, where clamping flattens the top.
			ContrastRed = (float)( ContrastRed * 0.005 + 0.5 ) ;
			ContrastGreen = (float)( ContrastGreen * 0.005 + 0.5 ) ;
			ContrastBlue = (float)( ContrastBlue * 0.005 + 0.5 ) ;
			
			try 
			{
				for( int i = 0; i < 256; i++ )
				{
					// A gamma of 2 lifts the midtones: entry 64 becomes about 0.501 of full scale,
					// 32832, instead of 16448 at gamma 1.
					_double = Math.Pow( i / 255.0, 1.0 / GammaRed ) * 65535 ;
					_double = _double + 0.5 ;

					if( _double < 0 ) _double = 0 ;
					if( _double > 65535 ) _double = 65535 ;

					triGamma16_2.TriGamma16[ i ].RgbtRed = (UInt16)_double ;

					_double = Math.Pow( i / 255.0, 1.0 / GammaGreen ) * 65535 ;
					_double = _double + 0.5 ;

					if( _double < 0 ) _double = 0 ;
					if( _double > 65535 ) _double = 65535 ;

					triGamma16_2.TriGamma16[ i ].RgbtGreen = (UInt16)_double ;

					_double = Math.Pow( i / 255.0, 1.0 / GammaBlue ) * 65535 ;
					_double = _double + 0.5 ;

					if( _double < 0 ) _double = 0 ;
					if( _double > 65535 ) _double = 65535 ;

					triGamma16_2.TriGamma16[ i ].RgbtBlue = (UInt16)_double ;

					triGamma16_2.TriGamma16[ i ].Reserved = 0 ;
				}
				
				// The second pass reads the rounded 16-bit values from the first pass, so each
				// entry is rounded twice.
				for( int i = 0; i < 256; i++ )
				{
					_double = triGamma16_2.TriGamma16[ i ].RgbtRed  * ContrastRed + BrightnessRed * 65535 ;
					_double = _double + 0.5 ;

					if( _double < 0 ) _double = 0 ;
					if( _double > 65535 ) _double = 65535 ;

					triGamma16_2.TriGamma16[ i ].RgbtRed = (UInt16)_double ;

					_double = triGamma16_2.TriGamma16[ i ].RgbtGreen  * ContrastGreen + BrightnessGreen * 65535 ;
					_double = _double + 0.5 ;

					if( _double < 0 ) _double = 0 ;
					if( _double > 65535 ) _double = 65535 ;

					triGamma16_2.TriGamma16[ i ].RgbtGreen = (UInt16)_double ;

					_double = triGamma16_2.TriGamma16[ i ].RgbtBlue  * ContrastBlue + BrightnessBlue * 65535 ;
					_double = _double + 0.5 ;

					if( _double < 0 ) _double = 0 ;
					if( _double > 65535 ) _double = 65535 ;

					triGamma16_2.TriGamma16[ i ].RgbtBlue = (UInt16)_double ;
				}
			}
			catch( Exception e )
			{ Services.ReportExceptionAndThrowException( e ); }

			return triGamma16_2 ;
		}

		/// <summary>
		/// Public read of one of the four ramps. Any selection other than FullScreen3D gives a
		/// desktop table, and any type other than Current gives a _T table.
		/// </summary>
		public ControllerGamma16Data GetTable( DisplaysColourSelection selection, TypeSettings type )
		{
			ControllerGamma16Data table ;
			if( selection == DisplaysColourSelection.FullScreen3D )
			{
				if( type == TypeSettings.Current )
					table = GammaTable_3D_C;
				else
					table = GammaTable_3D_T;
			}
			else
			{
				if( type == TypeSettings.Current )
					table = GammaTable_Desktop_C;
				else
					table = GammaTable_Desktop_T;
			}

			return table;
		}

		/// <summary>
		/// Scales x over 0..255 to the width and y over 0..65535 to the height, rounding half up,
		/// then flips y so that larger values sit higher. A coordinate equal to the width or height
		/// is pulled back by one. In a 256 by 200 box, (255,65535) becomes (255,0) after x is
		/// clamped from 256, and (0,0) becomes (0,199) after the flipped y of 200 is clamped.
		/// </summary>
		private Point MapOnWindow( PointF PointIn, Rectangle rcBound )
		{
			Point ptOut;
			int nXpoint = (int)Math.Floor( (double)PointIn.X * rcBound.Width / 255 + 0.5 ) ;
			int nYpoint = (int)Math.Floor( (double)PointIn.Y * rcBound.Height / 65535 + 0.5 ) ;
			
			nYpoint = rcBound.Height - nYpoint ; // Flip y coordinate

			if( nXpoint >= rcBound.Width ) nXpoint = rcBound.Width - 1 ;
			if( nYpoint >= rcBound.Height ) nYpoint = rcBound.Height - 1 ;

			ptOut = new Point( nXpoint, nYpoint ) ;
			return ptOut;
		}

		#endregion

		#endregion
	}

	#endregion
}

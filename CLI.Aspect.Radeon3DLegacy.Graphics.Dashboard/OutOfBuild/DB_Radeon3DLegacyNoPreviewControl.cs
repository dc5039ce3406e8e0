/*
 * Puts a single NoPreviewForm, shared by every instance of this dashboard control, into a host
 * panel and forwards show, hide and default requests to it. Initialize_DB must supply the strings
 * and panel before the first Show, which creates the form lazily and adds it to that panel.
 * Destroy_DB drops only this instance's references, while the shared form lives until Cleanup_DB
 * destroys and disposes it.
 */
using System.Windows.Forms;

using VELVIVEX.CLI.Foundation.Configuration;
using VELVIVEX.CLI.Foundation.RenderingStates;
using VELVIVEX.CLI.Aspect.Radeon3DLegacy.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.Clients;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3DLegacy.Graphics.Dashboard {
        internal sealed class DB_Radeon3DLegacyNoPreviewControl : DBControls {

            private StringHolder stringHolder;
            private Panel        drawArea;

            /// <summary>
            /// Static, so the form is created once and reused by all instances, and only the panel
            /// of the instance that first calls Show receives it.
            /// </summary>
            private static NoPreviewForm    mainForm;

            public                  DB_Radeon3DLegacyNoPreviewControl( string name ) : base( name ) {
            }

            internal void           Initialize_DB( StringHolder stringHolder, Panel drawArea ) {

                if( stringHolder == null )  {
                    Services.ReportNullArgumentAndThrowException( "stringHolder" );
                }
                if( drawArea == null )  {
                    Services.ReportNullArgumentAndThrowException( "drawArea" );
                }

                this.stringHolder = stringHolder;
                this.drawArea     = drawArea;
            }

            public   void           Destroy_DB() {
                stringHolder = null;
                drawArea     = null;
            }

            internal static void    Cleanup_DB() {
                if( mainForm != null ) {
                    mainForm.Destroy();
                    mainForm.Dispose();
                    // Clearing the field lets a later Show build a fresh form after cleanup.
                    mainForm = null;
                }
            }

            
            public override void    Show( IDBTreeNodeLeaf nodeToShow ) {
                if( mainForm == null ) {
                    mainForm  = new NoPreviewForm( stringHolder );
                    drawArea.Controls.Add( mainForm );
                }

                mainForm      .Show   ( nodeToShow );
            }
            public override void    Hide( IDBTreeNodeLeaf nodeToHide ) {
                // Before the first Show there is no form, so hiding does nothing.
                if( mainForm != null ) {
                    mainForm.Hide( nodeToHide );
                }
            }
            public override void    SetDefaults( IDBTreeNodeLeaf n ) {
                if( mainForm != null ) {
                    mainForm.SetDefaults();
                }
            }
        }
}

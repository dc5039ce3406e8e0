/*
 * User control holding logo images and hidden labels whose texts serve as link values.
 */
using System.ComponentModel;
using System.Windows.Forms;


namespace VELVIVEX.CLI.Component.Common
{
    internal partial class LogoForm : UserControl
    {
    	public LogoForm()
    	{
    		InitializeComponent();
    	}
    }
}

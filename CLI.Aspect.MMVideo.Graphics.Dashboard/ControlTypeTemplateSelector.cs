/*
 * Picks the template for a feature's on/off control. Only features whose FP_MASK_INTERFACE bits
 * equal FP_INTERFACE_MASTER get a control: eCHECK maps to the on/off template and eBUTTON to the
 * radio button template.
 */
using VELVIVEX.LOG.Foundation;
using System;
using System.Windows;
using System.Windows.Controls;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    public class ControlTypeTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Default is an empty template, so features without a master interface, or with
            // another control type, show an empty control area.
            DataTemplate dataTemplate = new DataTemplate();

            try
            {
                FrameworkElement element = container as FrameworkElement;

                if (element != null && item != null && item is DBVideoPageViewModel)
                {
                    DBVideoPageViewModel dbvf = item as DBVideoPageViewModel;

                    // Only the interface bits are tested here. IsMasterFeature in
                    // DBVideoPageViewModel also requires the access and type bits.
                    if (dbvf != null && (dbvf.FeatureProperties_ & (int)MMVideo.eFP_PRIRETIA.FP_MASK_INTERFACE) == (int)MMVideo.eFP_PRIRETIA.FP_INTERFACE_MASTER)
                    {
                        switch (dbvf.ControlType_)
                        {
                            case (int)MMVideo.eControl.eCHECK:
                                {
                                    dataTemplate = element.FindResource("CTONOFFTemplate") as DataTemplate;
                                    break;
                                }

                            case (int)MMVideo.eControl.eBUTTON:
                                {
                                    dataTemplate = element.FindResource("CTRadioButtonTemplate") as DataTemplate;
                                    break;
                                }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A missing resource key is logged, and the template assigned so far (the empty
                // one unless a lookup succeeded) is returned.
                LogMessages.LogError(e.Message);
            }

            return dataTemplate;
        }
    }
}

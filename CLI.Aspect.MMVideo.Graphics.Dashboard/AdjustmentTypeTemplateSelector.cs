/*
 * Picks the DataTemplate for the adjustment area of one feature row. The advanced color stretch
 * feature gets its own template. Any other feature whose value-type bits are set gets a slider,
 * spin box, slider with spin box, or text box template, chosen by its AdjustmentType_ code.
 * Templates are looked up by key in the container's resources, and errors are logged instead of
 * thrown.
 */
using VELVIVEX.LOG.Foundation;
using System;
using System.Windows;
using System.Windows.Controls;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    public class AdjustmentTypeTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Starts as an empty template, so an item that matches no case gets an empty template
            // instead of null.
            DataTemplate dataTemplate = new DataTemplate();

            try
            {
                FrameworkElement element = container as FrameworkElement;

                if (element != null && item != null && item is DBVideoPageViewModel)
                {
                    DBVideoPageViewModel dbvf = item as DBVideoPageViewModel;

                    if (dbvf != null)
                    {
                        // This is a substring match on the key, tested before the type bits. Any
                        // key containing this text takes the color stretch template, whatever its
                        // adjustment type.
                        if (dbvf.FeatureKeyName_.Contains("ColorStretchAdv"))
                        {
                            dataTemplate = element.FindResource("CtrlColorStretch") as DataTemplate;
                        }
                        else if ((dbvf.FeatureProperties_ & (int)MMVideo.eFP_PRIRETIA.FP_MASK_TYPE) > (int)MMVideo.eFP_PRIRETIA.FP_NONE)
                        {
                            // Reached only when the FP_MASK_TYPE bits of FeatureProperties_ are
                            // above FP_NONE. Codes outside the four cases keep the empty template.
                            switch (dbvf.AdjustmentType_)
                            {
                                case (int)MMVideo.eStyle.eSLIDER:
                                    {
                                        // AdjustName reads the static Strings table, so the
                                        // variant depends on whether a _ADJUST string, or an
                                        // earlier set value, exists for this feature.
                                        if (dbvf.AdjustName != null)
                                            dataTemplate = element.FindResource("ATSliderTemplate") as DataTemplate;
                                        else
                                            dataTemplate = element.FindResource("ATSliderTemplateWithoutAdjustName") as DataTemplate;
                                        break;
                                    }

                                case (int)MMVideo.eStyle.eSPINBOX:
                                    {
                                        dataTemplate = element.FindResource("ATSpinBoxTemplate") as DataTemplate;
                                        break;
                                    }

                                case (int)MMVideo.eStyle.eSLIDERSPINBOX:
                                    {
                                        if (dbvf.AdjustName != null)
                                            dataTemplate = element.FindResource("ATSliderSpinBoxTemplate") as DataTemplate;
                                        else
                                            dataTemplate = element.FindResource("ATSliderSpinBoxTemplateWithoutAdjustName") as DataTemplate;
                                        break;
                                    }

                                case (int)MMVideo.eStyle.eTEXTBOX:
                                    {
                                        dataTemplate = element.FindResource("ATTextBoxTemplate") as DataTemplate;
                                        break;
                                    }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // FindResource throws when a key is missing from the resource chain. The error is
                // logged and whatever template was assigned so far is returned.
                LogMessages.LogError(e.Message);
            }

            return dataTemplate;
        }
    }
}

/*
 * Maps an InformationType to its InfoCentreInformation subclass: GraphicsSoftware to
 * GphSoftwareInfo and GraphicsHardware to GphHardwareInfo. Any other value yields null, and the
 * result still needs Initialize before GetInfoItems.
 */
namespace VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Wizard
{
    internal sealed class InformationFactory
    {
        private InformationFactory(){}

        internal static InfoCentreInformation NewInfoCentreInformation(InformationType type_)
        {
            InfoCentreInformation newInfoCentreInformation = null;

            if (InformationType.GraphicsSoftware == type_)
            {
                newInfoCentreInformation = new GphSoftwareInfo();
            }
            else if (InformationType.GraphicsHardware == type_)
            {
                newInfoCentreInformation = new GphHardwareInfo();
            }
            return newInfoCentreInformation;
        }
    }
}

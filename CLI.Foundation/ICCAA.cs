/*
 * Declares a contract for an SCCAA value: Get reads it, three Put overloads write it, two
 * NotifyCCAA events report on it, and further members cover restore, keep, reboot, profile and
 * XML-fragment queries.
 */
namespace VELVIVEX.CLI.Foundation
{
    using System.Xml;

    public interface ICCAA
    {
        event NotifyCCAA ValueChanges;
        event NotifyCCAA ValueUpdated;

        SCCAA Get();

        void Put(SCCAA sCCAA);
        void Put(SCCAA sCCAA, bool forceChangesNotification);
        void Put(SCCAA sCCAA, bool forceChangesNotification, PutType putType);

        bool ShouldApplyProfile(ProfileControllingOptions profileType);

        bool Restore();
        void Keep();
        bool IsRestoreAvailable();
        bool IsRebootRequire();

        bool SetXmlFragment(string featureName, string propertyName, XmlElement xmlElement);
    }
}

namespace VELVIVEX.CLI.Component.Dashboard.Shared.Private
{
    /// <summary>
    /// The notices a page controller asks for (DBPageViewModelController's notification mask), one bit
    /// each: the changes and updates of the dashboard's caste, adapter and aspect (DB*) and of the
    /// runtime's ones behind them (RT*). Combine them with |.
    /// </summary>
    public static class DBPageViewModelController_Notification_Type
    {
        public const int None              = 0;
        public const int DBCaste_Changes   = 0x0001;
        public const int DBCaste_Updated   = 0x0002;
        public const int DBAdapter_Changes = 0x0004;
        public const int DBAdapter_Updated = 0x0008;
        public const int DBAspect_Changes  = 0x0010;
        public const int DBAspect_Updated  = 0x0020;
        public const int RTCaste_Changes   = 0x0040;
        public const int RTCaste_Updated   = 0x0080;
        public const int RTAdapter_Changes = 0x0100;
        public const int RTAdapter_Updated = 0x0200;
        public const int RTAspect_Changes  = 0x0400;
        public const int RTAspect_Updated  = 0x0800;
    }
}

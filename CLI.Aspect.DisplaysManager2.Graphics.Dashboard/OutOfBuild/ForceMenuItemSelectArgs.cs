/*
 * Event data that pairs a ModeInfo with a ForceMenuSelectedType, exposed as plain public fields
 * with no validation.
 */
using System;
using VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard {

    class ForceMenuItemSelectArgs : EventArgs {
        public VELVIVEX.CLI.Caste.Graphics.Shared.ModeInfo modeInfo;
        public ForceMenuSelectedType type;
    }
}

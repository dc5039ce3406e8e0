using System.Collections.Generic;
using VELVIVEX.CLI.Caste.Graphics.Shared;

namespace VELVIVEX.CLI.Caste.Graphics.Runtime
{
    /// <summary>
    /// The display layout an apply can be reverted to: before an apply the caste saves every adapter's
    /// current layout (active, primary, mode, mapping, its display group on or off and in which cells) and the driver pruning modes; Restore makes the saved
    /// layout the requested one again, for the caste to apply; Keep forgets it.
    /// </summary>
    internal sealed class DMRevertMessage
    {
        private readonly RT_GraphicsCaste Caste_;
        private List<DMInfo> Layout_;
        private List<int> Pruning_;
        private readonly Dictionary<int, KeyValuePair<bool, SLSMapGridInfo>> Groups_ = new Dictionary<int, KeyValuePair<bool, SLSMapGridInfo>>();

        internal DMRevertMessage(RT_GraphicsCaste caste)
        {
            Caste_ = caste;
        }

        internal void Save(List<int> driverPruning)
        {
            Layout_ = Caste_.DisplaysManagerMultipleRead(true);
            Pruning_ = new List<int>(driverPruning);
            foreach (DMInfo saved in Layout_)
            {
                Groups_[saved.DEMAdapterIndex] = Group(saved.DEMAdapterIndex);
            }
        }

        /// <summary>
        /// The adapter's display group as it is: on or off, and its cells.
        /// </summary>
        private KeyValuePair<bool, SLSMapGridInfo> Group(int adapterIndex)
        {
            SLSMapInfo_Feature group = (Caste_.AdapterList[adapterIndex] as RT_GraphicsAdapter).S.DisplaysManagerInfo.SLSMapInfo;
            return new KeyValuePair<bool, SLSMapGridInfo>(group.SLSMapActive.Current, new SLSMapGridInfo(group.SLSMapGrid.Current));
        }

        internal bool IsRestoreAvailable()
        {
            return Layout_ != null;
        }

        /// <summary>
        /// Whether every adapter is as saved (an apply that the card refused changed nothing to restore).
        /// </summary>
        internal bool IsUnchanged()
        {
            return Layout_ != null && Caste_.DisplaysManagerMultipleRead(true).TrueForAll(now =>
            {
                DMInfo saved = Layout_.Find(s => s.DEMAdapterIndex == now.DEMAdapterIndex);
                KeyValuePair<bool, SLSMapGridInfo> group = Group(now.DEMAdapterIndex);
                return saved != null && saved.IsActive == now.IsActive && saved.IsPrimary == now.IsPrimary && saved.ModeInfo.Equals(now.ModeInfo, true)
                    && saved.MapInfo.Equals(now.MapInfo, true) && Groups_[now.DEMAdapterIndex].Key == group.Key
                    && Groups_[now.DEMAdapterIndex].Value.Equals(group.Value);
            });
        }

        internal bool Restore()
        {
            if (Layout_ == null)
            {
                return false;
            }
            foreach (DMInfo saved in Layout_)
            {
                RT_GraphicsAdapter adapter = Caste_.AdapterList[saved.DEMAdapterIndex] as RT_GraphicsAdapter;
                adapter.Mode_Requested_DoSet(saved.ModeInfo, false);
                adapter.Mapping_Requested_DoSet(saved.MapInfo);
                adapter.Primary_Requested_DoSet(saved.IsPrimary, true);
                adapter.Active_Requested_DoSet(saved.IsActive, true);
                adapter.S.DisplaysManagerInfo.SLSMapInfo.SLSMapActive.Requested = Groups_[saved.DEMAdapterIndex].Key;
                adapter.S.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Requested = new SLSMapGridInfo(Groups_[saved.DEMAdapterIndex].Value);
            }
            Caste_.DisplaysManagerSetAllAdaptersPruningMode(Pruning_, -1);
            return true;
        }

        internal void Keep()
        {
            Layout_ = null;
            Pruning_ = null;
        }
    }
}

/*
 * Holds a list of MapInfo groups, using the same lazy pattern as MapInfo: MapList is created by
 * Initialize or by the copy constructor. CloneInfo copies the entries into this list. Because
 * MapInfo is a struct, each entry is copied by value, but the display list inside each entry is
 * still shared with the source.
 */
using System.Collections.Generic;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    /// <summary>
    /// Mapping info contains various slsgroup diplays, their postions and noof displays. 
    /// </summary>
    public struct MappingInfo
    {
        /// <summary>
        /// Public and null on a default instance until Initialize, the copy constructor or
        /// CloneInfo creates it.
        /// </summary>
        public List<MapInfo> MapList;

        private bool Initialized_;

        public MappingInfo(MappingInfo mappinginfo)
        {

            this.MapList = new List<MapInfo>();
            this.Initialized_ = true;

            this.CloneInfo(mappinginfo);
        }

        public void Initialize()
        {
            if (false == this.Initialized_)
            {
                this.MapList = new List<MapInfo>();
                this.Initialized_ = true;
            }
        }

        public void CloneInfo(MappingInfo inputMapping)
        {
            this.Initialize();

            // An uninitialized source leaves this list unchanged instead of clearing it.
            if (inputMapping.Initialized_)
            {
                this.MapList.Clear();
                for (int j = 0; j < inputMapping.MapList.Count; j++)
                {
                    this.MapList.Add(inputMapping.MapList[j]);
                }
            }
        }
    }
}

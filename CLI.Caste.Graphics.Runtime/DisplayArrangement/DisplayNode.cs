using System;
using System.Collections.Generic;
using System.Drawing;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Runtime.DisplayArrangement
{
    /// <summary>
    /// Private Display Node class for the display arrangement.
    /// </summary>
    class DisplayNode
    {
        private Angle _orientation;
        private Point _res;
        private Point _loc;
        private MapInfo _MapInfo;
        private List<DisplayNode> connectedList;
        /// <summary>
        /// Records which nodes have added this one. Registering does not check for repeats, so the
        /// list can grow with each link rebuild.
        /// </summary>
        private List<DisplayNode> parentList;
        private bool _present;
        private bool _active;
        private bool _visited;
        public ModeInfo ModeInfo;
        private int _id;
        private int _OSAdapterIndex;
        
        /// <summary>
        /// Gets or sets the display is active or not
        /// </summary>
        public bool Active 
        { 
            get {return _active;} 
            set {_active = value;}
        }

        /// <summary>
        /// Gets or sets the display is present or not
        /// </summary>
        public bool Present 
        {
            get { return _present; }
            set { _present = value; }
        }

        /// <summary>
        /// Gets or sets the Resolution
        /// </summary>
        public Point Resolution // Resolution X = width. Y = height
        {
            get { return _res; }
            set { _res = value; }
        }

        /// <summary>
        /// Gets or sets the Device Location
        /// </summary>
        public Point DeviceLocation
        {
            get { return _loc; }
            set { _loc = value; }
        }

        /// <summary>
        /// Gets the Device Bounds.
        /// </summary>
        public Rectangle DeviceBounds 
        {
            get { return new Rectangle(DeviceLocation.X, DeviceLocation.Y, Resolution.X, Resolution.Y); }
        }

        /// <summary>
        /// Gets or sets the display orientation
        /// </summary>
        public Angle Orientation
        {
            get
            {
                return (_orientation);
            }
            set
            {
                if (value != _orientation)
                    _orientation = value;
            }
        }

        /// <summary>
        /// Gets or sets the display device id
        /// </summary>
        public int id
        {
            get
            {
                return (_id);
            }
            set
            {
                _id = value;
            }
        }

        /// <summary>
        /// Gets or sets the defined adapter index id of the operating system. 
        /// </summary>
        public int OSAdapterIndex
        {
            get
            {
                return(_OSAdapterIndex);
            }
            set
            {
                _OSAdapterIndex = value;
            }
        }

        /// <summary>
        /// Gets the connectted display count
        /// </summary>
        public int ConnectedDisplaysCount { get { return (connectedList.Count); } }

        /// <summary>
        /// Gets whether the displays are connected or not.
        /// </summary>
        public bool DisplaysConnected { get { return (connectedList.Count > 0); } }

        /// <summary>
        /// Gets or sets whether the display is visited or not.
        /// </summary>
        public bool Visited { get { return _visited; } set { _visited = value; } }

        /// <summary>
        /// Gets the display device centre position.
        /// </summary>
        public Point DeviceCentre 
        { 
            get 
            { 
                // Integer division, so an odd width rounds the centre down.
                return (new Point((Resolution.X / 2) + DeviceLocation.X, (Resolution.Y / 2) + DeviceLocation.Y)); 
            } 
        }

        /// <summary>
        /// Gets the map information of the display device
        /// </summary>
        public MapInfo MapInfo { get { return _MapInfo; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="DisplayNode" /> class.
        /// </summary>
        public DisplayNode()
        {
            try
            {
                _orientation = 0;
                _active = true;
                _present = true;
                _loc = new Point(0, 0);
                ModeInfo = new ModeInfo();_MapInfo = new MapInfo();
                _MapInfo.Initialize();
                connectedList = new List<DisplayNode>();
                parentList = new List<DisplayNode>();
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Registers the connected display to a display
        /// </summary>
        /// <param name="connectedDisplay">Connected Display device</param>
        public void RegisterConnectedDisplay(DisplayNode connectedDisplay)
        {
            connectedList.Add(connectedDisplay);
            connectedDisplay.RegisterParent(this);
        }

        /// <summary>
        /// Unregisters the connected display from the list
        /// </summary>
        /// <param name="connectedDisplay">Connected display device</param>
        public void UnRegisterConnectedDisplay(DisplayNode connectedDisplay)
        {
            // Matches by id, not by reference, but List.Remove then removes by equality. Nodes
            // with the same id could leave the list out of step.
            if (IsRegistered(connectedDisplay))
                connectedList.Remove(connectedDisplay);
        }

        /// <summary>
        /// Unregister all the connected displays.
        /// </summary>
        public void UnresgisterAllConnectDisplays()
        {
            connectedList.Clear();
        }

        /// <summary>
        /// Checks the display is conencted or not.
        /// </summary>
        /// <param name="connectedNode">Connected display device</param>
        /// <returns>True if the connected display found, else false.</returns>
        public bool IsRegistered(DisplayNode connectedNode)
        {
            bool found = false;
            for (int i = 0; i < connectedList.Count; i++)
            {
                if (connectedNode.id == connectedList[i].id)
                {
                    found = true;
                    break;
                }
            }
            return found;
        }

        /// <summary>
        /// Gets the display node at the index.
        /// </summary>
        /// <param name="index">The index to get</param>
        /// <returns>Returns the display node from the index.</returns>
        public DisplayNode GetConnectedDisplayNodeAt(int index)
        {
            // Returns null rather than throwing when the index is out of range.
            if ((index >= 0) && (index < connectedList.Count))
                return (connectedList[index]);
            else
                return (null);
        }

        /// <summary>
        /// Registered the parent display device.
        /// </summary>
        /// <param name="parentDisplay">The display device</param>
        public void RegisterParent(DisplayNode parentDisplay)
        {
            parentList.Add(parentDisplay);
        }

        /// <summary>
        /// Unregister the display device from the list of parent.
        /// </summary>
        public void UnRegisterFromParents()
        {
            for (int cntr = 0; cntr < parentList.Count; cntr++)
                parentList[cntr].UnRegisterConnectedDisplay(this);

            parentList.Clear();
        }

        /// <summary>
        /// Move the display location
        /// </summary>
        /// <param name="xOffset">x offset to move</param>
        /// <param name="yOffset">y offset to move</param>
        public void MoveDeviceLocation(int xOffset, int yOffset)
        {
            _loc.X += xOffset;
            _loc.Y += yOffset;
        }

        /// <summary>
        /// Swap the resoltion of x to y and y to x accordingly after the rotaion.
        /// </summary>
        public void SwapXYResolution()
        {
            int swap = Resolution.X;
            int swap1 = Resolution.Y;

            _res.X = swap1;
            _res.Y = swap;
        }
    }
}

// The desktops of the simulated card (see Device.cs) as the operating system sees them. With the environment setting
// SIMULATED_COUSINS=1 (or Device.Cousins, set before the Runtime starts), as a real driver does, each controller of
// the first GPU is a logical ("cousin") adapter of its own, whose desktop the displays mapped to that controller show:
// controller 0 is adapter 0 (\\.\DISPLAY1); the other controllers come after the GPUs of a CrossFire set
// (Device.MultiGPU.cs), so that those keep their indexes. Without it the card is one adapter showing both desktops,
// which the other parts' tests count on (one adapter, its aspects and hotkeys once). A cousin adapter is active while its desktop
// is shown; activating it extends the desktop onto a display, deactivating it takes its displays off. The primary
// desktop is at the origin of the desktop space; making another one primary moves every desktop with it.
namespace SimulatedDevice
{
    using System;
    using System.Collections.Generic;

    public static partial class Device
    {
        /// <summary>The controllers (desktops) of the first GPU.</summary>
        public const int Controllers = 2;

        public static bool Cousins = 1 == Switch("SIMULATED_COUSINS", 0);

        /// <summary>Every adapter the library and the system know: the GPUs, then the other desktops of the first.</summary>
        public static int Adapters
        {
            get { return GPUs + (Cousins ? Controllers - 1 : 0); }
        }

        /// <summary>The logical adapter of a controller's desktop.</summary>
        public static int AdapterOfController(int controller)
        {
            return controller == 0 || !Cousins ? AdapterIndex : GPUs + controller - 1;
        }

        /// <summary>The controller whose desktop the adapter is (the first for the one adapter), or -1 for a GPU without displays.</summary>
        public static int ControllerOfAdapter(int adapterIndex)
        {
            return adapterIndex == AdapterIndex ? 0 : GPUs <= adapterIndex && adapterIndex < Adapters ? adapterIndex - GPUs + 1 : -1;
        }

        /// <summary>Whether the adapter shows the controller's desktop: its own, or every desktop of the one adapter.</summary>
        public static bool OnAdapter(int adapterIndex, int controller)
        {
            return Cousins ? ControllerOfAdapter(adapterIndex) == controller : adapterIndex == AdapterIndex;
        }

        /// <summary>A desktop's number (DisplayMapIndex): its logical adapter's index, or its controller on the one adapter.</summary>
        public static int DesktopIndex(int controller)
        {
            return Cousins ? AdapterOfController(controller) : controller;
        }

        /// <summary>The controller of a desktop's number, or -1 when no desktop has it.</summary>
        public static int ControllerOfDesktop(int desktopIndex)
        {
            return Cousins ? ControllerOfAdapter(desktopIndex) : 0 <= desktopIndex && desktopIndex < Controllers ? desktopIndex : -1;
        }

        /// <summary>The physical GPU of an adapter: a cousin is on the first.</summary>
        public static int GPUOfAdapter(int adapterIndex)
        {
            return IsGPU(adapterIndex) ? adapterIndex : ControllerOfAdapter(adapterIndex) > 0 ? AdapterIndex : -1;
        }

        public static int PrimaryController
        {
            get { return Get(Settings, "PrimaryController", 0); }
        }

        /// <summary>The displays that show the controller's desktop.</summary>
        public static List<Display> DesktopDisplays(int controller)
        {
            lock (Sync)
            {
                return Displays.FindAll(d => d.Mapped && d.Target == controller);
            }
        }

        /// <summary>
        /// Shows the controller's desktop (extends onto a display) or takes it off. A desktop comes onto the last
        /// display of a cloned desktop (the controller it frees), else onto a connected display that shows none, in
        /// that display's mode, right of the desktops shown. False when no display is free or the desktop is the primary one.
        /// </summary>
        public static bool SetDesktopShown(int controller, bool shown)
        {
            lock (Sync)
            {
                List<Display> desktop = DesktopDisplays(controller);
                if (!shown)
                {
                    if (controller == PrimaryController && desktop.Count > 0)
                    {
                        return false;
                    }
                    desktop.ForEach(d => d.Mapped = false);
                    return true;
                }
                if (desktop.Count > 0)
                {
                    return true;
                }
                Display free = Displays.FindLast(d => d.Mapped && DesktopDisplays(d.Target).Count > 1);
                if (free == null)
                {
                    free = Displays.Find(d => d.Connected && !d.Mapped);
                }
                if (free == null)
                {
                    return false;
                }
                int right = 0;
                foreach (Display d in Displays.FindAll(x => x.Mapped && x != free))
                {
                    right = Math.Max(right, d.X + d.Current.Width);
                }
                free.Mapped = true;
                free.Target = controller;
                free.X = right;
                free.Y = 0;
                return true;
            }
        }

        /// <summary>Makes a shown desktop the primary one: it moves to the origin, and every other desktop with it.</summary>
        public static bool SetPrimaryController(int controller)
        {
            lock (Sync)
            {
                List<Display> desktop = DesktopDisplays(controller);
                if (desktop.Count == 0)
                {
                    return false;
                }
                int x = desktop[0].X;
                int y = desktop[0].Y;
                foreach (Display d in Displays.FindAll(m => m.Mapped))
                {
                    d.X -= x;
                    d.Y -= y;
                }
                Set(Settings, "PrimaryController", controller);
                return true;
            }
        }
    }
}

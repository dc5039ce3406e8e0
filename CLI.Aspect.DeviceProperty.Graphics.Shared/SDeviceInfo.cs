/*
 * Holds the display, controller and adapter indices and the state of one graphics device, with
 * value equality over those four fields. A new instance starts with every index at -1 and the
 * state Disabled; the copy constructor and CloneInfo copy all four fields from another instance.
 */
using System;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared
{
#region Structures
   [Serializable]
   public sealed class SDeviceInfo
   {
      public int             DisplayIndex;
      public int             ControllerIndex;
      public int             ActualAdapterIndex;
      public DevicePropertyState DisplayState;

      public SDeviceInfo()
      {
         DisplayIndex       = -1;
         ControllerIndex    = -1;
         ActualAdapterIndex = -1;
         DisplayState       = DevicePropertyState.Disabled;
      }

      /// <summary>
      /// A null argument copies nothing, so the indices stay at 0, not -1, because the default
      /// constructor does not run.
      /// </summary>
      public SDeviceInfo(SDeviceInfo info_)
      {
         CloneInfo(info_);
      }

      public override bool Equals(object obj_)
      {
         if (null == obj_ || obj_.GetType() != typeof(SDeviceInfo))
         {
            return false;
         }

         SDeviceInfo toCompare = (SDeviceInfo)obj_;

         return ((ActualAdapterIndex == toCompare.ActualAdapterIndex) &&
                 (ControllerIndex    == toCompare.ControllerIndex)    &&
                 (DisplayIndex       == toCompare.DisplayIndex)       &&
                 (DisplayState       == toCompare.DisplayState));
      }

      #pragma warning disable 809
      public override int GetHashCode()
      {
         unchecked
         {
            // Mixes the same four fields Equals compares, so equal objects hash equally; unchecked
            // lets overflow wrap. For the defaults: 17*31-1=526, 526*31-1=16305,
            // 16305*31-1=505454, then 505454*31 plus the state's hash.
            int hash = 17;
            hash = (hash * 31) + ActualAdapterIndex;
            hash = (hash * 31) + ControllerIndex;
            hash = (hash * 31) + DisplayIndex;
            hash = (hash * 31) + DisplayState.GetHashCode();
            return hash;
         }
      }
      #pragma warning restore 809

      public void CloneInfo(SDeviceInfo source_)
      {
         // A null source is ignored and the current values are kept.
         if (null != source_)
         {
            ActualAdapterIndex = source_.ActualAdapterIndex;
            ControllerIndex    = source_.ControllerIndex;
            DisplayIndex       = source_.DisplayIndex;
            DisplayState       = source_.DisplayState;
         }
      }
   }
   #endregion
} // namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared

/* end of SDeviceInfo.cs */

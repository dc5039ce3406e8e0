using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Aspect.VeryLargeDesktop.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.VeryLargeDesktop.Graphics.Runtime
{
    /// <summary>
    /// Runtime side of the very large desktop (SVeryLargeDesktop) on an adapter whose driver offers it: one desktop
    /// of this adapter spread over the displays of other adapters of the card (its participants, this adapter
    /// first) in a grid of rows by columns (its arrangement, "rows x columns"). The page puts the participants and
    /// the arrangement as requests and applies when the user switches the desktop on or off; the display library
    /// (ADL_VeryLargeDesktop_*) is read again after each apply, and its answer kept as the aspect's state.
    /// </summary>
    public sealed class RT_VeryLargeDesktop : RT_GraphicsAspect, IVeryLargeDesktopAspect
    {
        private static readonly object MyAspectLock = new object();

        private readonly SVeryLargeDesktop S;
        private readonly Secured<VeryLargeDesktopInfo, Value_VeryLargeDesktopInfo> Current, Default;
        private readonly Secured<Usability, Value_Usability> FeatureUsability;
        private readonly Secured<int, Value_int> State;
        private readonly List<int> Participants;
        private readonly List<string> Arrangements;

        private RT_VeryLargeDesktop(HAdapter adapter, IGraphicsCaste iGraphicsCaste, IGraphicsAdapter iGraphicsAdapter, bool nullDriver)
            : base(SVeryLargeDesktop.AspectName, adapter, MyAspectLock, SGraphicsCaste.CasteName, iGraphicsCaste, iGraphicsAdapter, true, true)
        {
            NullDriver = nullDriver;
            S = new SVeryLargeDesktop(this, out Usability, out HasChanges, out HasUpdated, ProfileControllingOptions.IsAProfileControlling, nullDriver,
                out Current, out Default, out FeatureUsability, out State, out Participants, out Arrangements);
            Usability.SetValue(new Usability(true));
            FeatureUsability.SetValue(new Usability(true));
            State.SetValue((int)SVeryLargeDesktop.VLDSTATE_OK);
            Default.SetValue(new VeryLargeDesktopInfo(false, "1x1", new[] { adapter.SAdapter.Index }));
        }

        /// <summary>
        /// Made on an adapter whose driver offers the very large desktop and whose library can spread its desktop
        /// over another adapter (on the null driver, always).
        /// </summary>
        public static CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
        {
            CheckType result = CheckType.CheckType_Unknown;
            try
            {
                IGraphicsAdapter iGraphicsAdapter;
                IGraphicsCaste iGraphicsCaste;
                bool nullDriver;
                if (!Belongs(adapter, SVeryLargeDesktop.AspectName, out iGraphicsAdapter, out iGraphicsCaste, out nullDriver))
                {
                    return result;
                }
                int supported = ADL.ADL.ADL_FALSE;
                if (!nullDriver && (ADL.ADL.ADL_VeryLargeDesktop_Caps(adapter.SAdapter.Index, ref supported) != ADL.ADL.ADL_OK || supported != ADL.ADL.ADL_TRUE))
                {
                    return result;
                }
                result = Place(adapter, new RT_VeryLargeDesktop(adapter, iGraphicsCaste, iGraphicsAdapter, nullDriver));
            }
            catch (Exception x)
            {
                LogMessages.Exception(x);
            }
            return result;
        }

        public static void Cleanup()
        {
        }

        #region IVeryLargeDesktopAspect

        /// <summary>The adapter whose desktop is the very large one now, or -1 while none is.</summary>
        public int GetCurrentEnabledVeryLargeDesktop()
        {
            int master = -1;
            if (!NullDriver)
            {
                ADL.ADL.ADL_VeryLargeDesktop_Master_Get(ref master);
            }
            return master;
        }

        /// <summary>Reads the participants, the grids and the desktop again (the page's Detect) and tells the clients.</summary>
        public void requestRefreshNow()
        {
            Refresh();
        }

        /// <summary>Asks for the very large desktop off; when apply_after, switches it off at once on whichever adapter holds it.</summary>
        public void disableAllAdaptersVeryLargeDesktop(bool apply_after)
        {
            VeryLargeDesktopInfo off = new VeryLargeDesktopInfo(S.VeryLargeDesktop.Control.Requested);
            off.Status = false;
            S.VeryLargeDesktop.Control.Requested = off;
            if (apply_after)
            {
                int master = GetCurrentEnabledVeryLargeDesktop();
                if (master != -1 && master != Adapter.SAdapter.Index)
                {
                    ADL.ADL.ADL_VeryLargeDesktop_Set(master, ADL.ADL.ADL_FALSE, string.Empty, null);
                }
                Apply();
            }
        }

        #endregion

        /// <summary>Reads the adapters that may take part, the grids they can form and this adapter's desktop.</summary>
        protected override void DoRefresh()
        {
            int[] participants = new int[0];
            string[] arrangements = new string[0];
            int enabled = ADL.ADL.ADL_FALSE;
            string arrangement = "1x1";
            int[] current = new[] { Adapter.SAdapter.Index };
            if (!NullDriver)
            {
                ADL.ADL.ADL_VeryLargeDesktop_Participants_Get(Adapter.SAdapter.Index, ref participants, ref arrangements);
                ADL.ADL.ADL_VeryLargeDesktop_Get(Adapter.SAdapter.Index, ref enabled, ref arrangement, ref current);
            }
            Participants.Clear();
            Participants.AddRange(participants);
            Arrangements.Clear();
            Arrangements.AddRange(arrangements);
            Current.SetValue(new VeryLargeDesktopInfo(enabled == ADL.ADL.ADL_TRUE, arrangement, current));
            DoCancel();
        }

        /// <summary>
        /// Switches the very large desktop on with the requested grid and participants, or off; the library's answer
        /// is the aspect's state (VLDSTATE_OK when it took the request).
        /// </summary>
        protected override void DoApply()
        {
            VeryLargeDesktopInfo_Control control = S.VeryLargeDesktop.Control;
            if (NullDriver || !control.UnApplied())
            {
                return;
            }
            VeryLargeDesktopInfo requested = control.Requested;
            State.SetValue(ADL.ADL.ADL_VeryLargeDesktop_Set(Adapter.SAdapter.Index, requested.Status ? ADL.ADL.ADL_TRUE : ADL.ADL.ADL_FALSE,
                requested.CurrentArrangements, requested.CurrentParticipants.ToArray()));
            if (State.Value.Value != ADL.ADL.ADL_OK)
            {
                LogMessages.LogError("The very large desktop was refused: " + requested);
            }
            DoRefresh();
        }

        protected override void DoCancel()
        {
            if (S.VeryLargeDesktop.Control.UnApplied())
            {
                S.VeryLargeDesktop.Control.Requested = S.VeryLargeDesktop.Control.Current;
            }
        }

        protected override void DoFactory()
        {
            S.VeryLargeDesktop.Control.Requested = S.VeryLargeDesktop.Control.Default;
        }

        /// <summary>Takes the client's request; it is carried out on the next apply.</summary>
        protected override void DoPut(SCCAA sCCAA)
        {
            SVeryLargeDesktop client = sCCAA as SVeryLargeDesktop;
            if (client == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("SAspect is not SVeryLargeDesktop");
            }
            S.VeryLargeDesktop.Control.Requested = client.VeryLargeDesktop.Control.Requested;
        }

        protected override SCCAA DoGet()
        {
            return new SVeryLargeDesktop(S);
        }

        protected override void DoPreNotify()
        {
            S.NoteChange();
            SAspect = new SVeryLargeDesktop(S);
        }

        protected override void DoDestroy()
        {
        }
    }
}

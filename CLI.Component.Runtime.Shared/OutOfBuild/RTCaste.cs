/*
 * Adds change notification, applied-state checks and typed adapter access to BaseCaste. Two events
 * store their handlers as plain Delegate fields through Services.CombineClient and RemoveClient,
 * under the shared LockCCAA. ProcessPostApplied and ProcessPostFactoried copy the invocation list
 * under that lock, then call every handler outside it and report whether any returned true.
 * Refresh runs the derived DoRefresh under the same lock and calls ChangeAndNotify once the lock
 * is released.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Component.Runtime.Shared
{
    public abstract class RTCaste : BaseCaste, ICaste
    {
        public delegate bool RequestPostAppliedValueChanges();

        /// <summary>
        /// Combined and removed only through the Services helpers under LockCCAA. It is null when
        /// there are no subscribers.
        /// </summary>
        private Delegate _PostAppliedValueChanges;

        public event RequestPostAppliedValueChanges PostAppliedValueChanges
        {
            add { Services.CombineClient(LockCCAA, ref _PostAppliedValueChanges, value, CoreName, "PostAppliedValueChanges"); }
            remove { Services.RemoveClient(LockCCAA, ref _PostAppliedValueChanges, value, CoreName, "PostAppliedValueChanges"); }
        }

        public delegate bool RequestPostFactoriedValueChanges();

        private Delegate _PostFactoriedValueChanges;

        public event RequestPostFactoriedValueChanges PostFactoriedValueChanges
        {
            add { Services.CombineClient(LockCCAA, ref _PostFactoriedValueChanges, value, CoreName, "PostFactoriedValueChanges"); }
            remove { Services.RemoveClient(LockCCAA, ref _PostFactoriedValueChanges, value, CoreName, "PostFactoriedValueChanges"); }
        }

        /// <summary>
        /// Copying the invocation list under the lock lets subscribers change while the handlers
        /// run. Every handler is called with no short-circuit: handlers returning false, true,
        /// false give true. A throwing handler ends the loop, the exception is logged, and the
        /// result gathered so far is returned.
        /// </summary>
        protected bool ProcessPostApplied()
        {
            bool changed = false;
            try
            {
                if (null != _PostAppliedValueChanges)
                {
                    Delegate[] delegates;
                    lock (LockCCAA)
                    {
                        delegates = _PostAppliedValueChanges.GetInvocationList();
                    }
                    foreach (Delegate PAV in delegates)
                    {
                        // The handlers take no arguments, so the shared empty array is passed, and
                        // the result is unboxed as the event's bool return.
                        Boolean localChanged = (Boolean)PAV.DynamicInvoke(NullParameter);
                        if (true == localChanged) { changed = true; }
                    }
                }
            }
            catch (Exception exp)
            {
                Services.Exception(exp);
            }
            return changed;
        }

        /// <summary>
        /// Same pattern as ProcessPostApplied, applied to the factoried-value subscribers.
        /// </summary>
        protected bool ProcessPostFactoried()
        {
            bool changed = false;
            try
            {
                if (null != _PostFactoriedValueChanges)
                {
                    Delegate[] delegates;
                    lock (LockCCAA)
                    {
                        delegates = _PostFactoriedValueChanges.GetInvocationList();
                    }
                    foreach (Delegate PFV in delegates)
                    {
                        Boolean localChanged = (Boolean)PFV.DynamicInvoke(NullParameter);
                        if (true == localChanged) { changed = true; }
                    }
                }
            }
            catch (Exception exp)
            {
                Services.Exception(exp);
            }
            return changed;
        }

        /// <summary>
        /// Returns true at the first unapplied source, checked in this order: own state, then
        /// SCaste, then each adapter by index. A null SCaste is reported but does not stop the
        /// adapter checks.
        /// </summary>
        public override bool UnApplied()
        {
            if (IamUnApplied())
            {
                return true;
            }
            if (null != SCaste)
            {
                if (SCaste.UnApplied())
                {
                    return true;
                }
            }
            else
            {
                Services.ReportNullObject("sCaste:" + CoreName);
            }

            int adapters = AdapterList.Count;
            for (int index = 0; index < adapters; index++)
            {
                if (GetRTAdapter(index).UnApplied())
                {
                    return true;
                }
            }
            return false;
        }
        protected abstract void DoRefresh(String[] adapterNames, String[] aspectNames);

        /// <summary>
        /// The derived refresh runs while holding LockCCAA, and ChangeAndNotify is called only
        /// after the lock is released.
        /// </summary>
        public void Refresh(String[] adapterNames, String[] aspectNames)
        {
            lock (LockCCAA)
            {
                DoRefresh(adapterNames, aspectNames);
            }
            ChangeAndNotify();
        }
        /// <summary>
        /// Checks the index range, a null entry and the RTAdapter type. Each failed check is
        /// reported through ReportNullArgumentAndThrowException before the adapter is returned.
        /// </summary>
        private RTAdapter GetRTAdapter(int adapterIndex_)
        {
            int adapterCount = AdapterList.Count;
            if ((adapterIndex_ < 0) || (adapterIndex_ >= adapterCount))
            {
                Services.ReportNullArgumentAndThrowException("adapterIndex_");
            }
            Object o = AdapterList[adapterIndex_];
            if (null == o)
            {
                Services.ReportNullArgumentAndThrowException("o");
            }
            RTAdapter adapter = o as RTAdapter;
            if (null == adapter)
            {
                Services.ReportNullArgumentAndThrowException("adapter");
            }
            return adapter;
        }
        public int GetNumberOfAdapters()
        {
            return AdapterList.Count;
        }

        public SAdapter GetSAdapter(int adapterIndex_)
        {
            return GetRTAdapter(adapterIndex_).SAdapter;
        }

        /// <summary>
        /// The array is sized from the adapter count. With 3 adapters it holds the SAdapters of
        /// indexes 0, 1 and 2, in list order.
        /// </summary>
        public SAdapter[] GetSAdapters()
        {
            SAdapter[] sAdapters = new SAdapter[GetNumberOfAdapters()];
            for (int i = 0; i < GetNumberOfAdapters(); i++)
            {
                sAdapters[i] = GetSAdapter(i);
            }
            return sAdapters;
        }

        /// <summary>
        /// A single empty argument array reused for every DynamicInvoke of the parameterless
        /// handlers.
        /// </summary>
        private Object[] NullParameter = new Object[0];

        protected RTCaste(string name_, HComponent hComponent_, Object lockCCAA_) : base(name_, hComponent_, lockCCAA_) { }
    }
}

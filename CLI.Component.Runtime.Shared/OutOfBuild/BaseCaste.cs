/*
 * Loads aspect types for a caste, runs their static checks against each adapter, registers hot-key
 * actions found on the aspect objects, and tears all of it down again. Create stores the XAspect
 * descriptors, loads each descriptor's type through DomainLoader, and then calls ProcessAspects
 * once for every adapter in AdapterList. Only adapters already in AdapterList when Create runs are
 * processed. ProcessAspects calls each loaded type's public static Check with the adapter, then
 * scans the adapter's own aspect instances for hot-key methods. Destroy reverses this:
 * DestroyAspects empties and destroys each adapter's aspects, then each descriptor's type gets its
 * static Cleanup call.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.AEM.Foundation;

namespace VELVIVEX.CLI.Component.Runtime.Shared
{
    /// <summary>
    /// Base for castes: it owns the adapter list and the shared aspect descriptors. Derived classes
    /// supply Initialize and Cleanup. RTComponent calls Initialize before Create and calls Cleanup
    /// after Destroy.
    /// </summary>
    public abstract class BaseCaste : BaseRuntime, HCaste, HCCAA, INamed
    {
        /// <summary>
        /// Logged by Destroy when no aspect descriptors are set, either because Create never stored
        /// any or because Destroy already ran.
        /// </summary>
        public const string NullAspectList = "Null aspectList";

        private DateTime startTime = DateTime.Now;
        /// <summary>
        /// Stamped after each Check call that does not throw, and once in Create before the
        /// adapters are processed.
        /// </summary>
        private DateTime lastTime = DateTime.Now;

        /// <summary>
        /// Set in the constructor from the "HotKeyManager" service object. It is null when that
        /// lookup gives nothing or an object that is not IHK, and ProcessAspects then logs the
        /// problem and registers no hot keys.
        /// </summary>
        protected IHK HKManager;

        public abstract bool Initialize();

        public abstract void Cleanup();

        private HComponent _Component;

        /// <summary>
        /// Keeps the component, starts with an empty adapter list, and looks up the hot-key manager
        /// once, so every later ProcessAspects call uses that same manager reference.
        /// </summary>
        protected BaseCaste(string name_, HComponent hComponent_, Object lockCCAA_)
            : base(name_, hComponent_, lockCCAA_)
        {
            _Component = hComponent_;
            _AdapterList = new List<HAdapter>();
            HKManager = Services.ConnectToObject("HotKeyManager") as IHK;
        }

        /// <summary>
        /// Does nothing if the adapter is null, has no SAdapter, or its SAdapter is inactive. An
        /// index outside AdapterList makes the List indexer throw ArgumentOutOfRangeException.
        /// Every descriptor's Check runs even when earlier ones fail, because each failure is
        /// logged with the descriptor index and the loop continues.
        /// </summary>
        protected void ProcessAspects(int adapterIndex_)
        {
            HAdapter hAdapter = AdapterList[adapterIndex_];
            if (hAdapter != null)
            {
                SAdapter hSAdapter = hAdapter.SAdapter;
                if (hSAdapter != null && hSAdapter.Active)
                {
                    int aspectListCount = AspectList.Count;
                    for (int index = 0; index < aspectListCount; index++)
                    {
                        #region XML Type Load Based Aspect Loading
                        XAspect aspect = AspectList.Get(index);
                        if (aspect != null)
                        {
                            Object o = AdapterList[adapterIndex_];
                            if (o != null)
                            {
                                HAdapter adapter = o as HAdapter;
                                try
                                {
                                    // Check is bound as a public static method taking the adapter.
                                    // A descriptor whose RefType was never loaded makes this call
                                    // throw, and the catch below logs it like any other failure.
                                    aspect.RefType.InvokeMember("Check", BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod, null, null, new Object[] { adapter });
                                    lastTime = DateTime.Now;
                                }
                                catch (Exception exp)
                                {
                                    Services.Exception(exp, index.ToString());
                                }
                            }
                            else
                            {
                                Services.LogError("AdapterList entry " + adapterIndex_ + " is not of Type Adapters");
                            }
                        }
                        else
                        {
                            Services.LogError("AspectList entry " + index + " is null for adapter " + adapterIndex_);
                        }
                        #endregion
                    }
                    #region Aspect HotKey Initialization
                    // Runs after every descriptor's Check. It works on the adapter's aspect
                    // instances, not on the descriptors. One exception anywhere in this block ends
                    // registration for all remaining aspects of this adapter.
                    if ((null != hAdapter) && (null != hAdapter.AspectList) && (0 < hAdapter.AspectList.Count))
                    {
                        try
                        {
                            if (null != HKManager)
                            {
                                foreach (Object aO in hAdapter.AspectList)
                                {
                                    Type aT = aO.GetType();
                                    MethodInfo[] aMIs = aT.GetMethods();
                                    foreach (MethodInfo aMI in aMIs)
                                    {
                                        HotKeyActionAttribute aHKAA = Attribute.GetCustomAttribute(aMI, typeof(HotKeyActionAttribute)) as HotKeyActionAttribute;
                                        if (null != aHKAA)
                                        {
                                            // Methods marked with the attribute but returning a
                                            // value or taking parameters are logged and skipped.
                                            if ((typeof(void) == aMI.ReturnType) && (0 == aMI.GetParameters().Length))
                                            {
                                                // The delegate is bound to the aspect instance aO,
                                                // so each registered action calls back into that
                                                // specific object. This overload throws when binding
                                                // fails, and that exception is caught by the outer
                                                // catch.
                                                HotKeyActionHandler aHKAH = Delegate.CreateDelegate(typeof(HotKeyActionHandler), aO, aMI.Name) as HotKeyActionHandler;
                                                if (null != aHKAH)
                                                {
                                                    // An empty action name is logged and the method is
                                                    // skipped. The aspect's other methods are still
                                                    // scanned.
                                                    if (0 < aHKAA.ActionName.Length)
                                                    {
                                                        // The persistent name below is read from BaseAspect,
                                                        // so aspect instances with hot-key methods must
                                                        // derive from it. Any other type throws there and
                                                        // ends this block through the outer catch.
                                                        BaseAspect ba = aO as BaseAspect;
                                                        // The action is keyed by core, adapter, aspect and
                                                        // action names and is registered with Keys.None and
                                                        // no modifiers, so no key combination is attached
                                                        // here.
                                                        HotKeyActionAspect aHKA = new HotKeyActionAspect(CoreName, hAdapter.PersistentName, ba.PersistentName, aHKAA.ActionName, Keys.None, HotKeyConstants.HotKeyModifiers.None, aHKAH);
                                                        // A refused registration is only logged, and the
                                                        // remaining methods still get their turn.
                                                        if (!HKManager.RegisterHotKeyAction(aHKA as HotKeyAction))
                                                        {
                                                            Services.LogError("Failed to register HotKey Aspect Action[" + aHKAA.ActionName + "] for Aspect[" + ba.PersistentName + "] on Adapter[" + hAdapter.PersistentName + "]");
                                                        }
                                                    }
                                                    else
                                                    {
                                                        Services.LogError("No HotKey Action Name specified for Method[" + aMI.Name + "] in [" + aT.Name + "]");
                                                    }
                                                }
                                                else
                                                {
                                                    Services.LogError("Failed to create HotKeyActionHandler Delegate[" + aHKAA.ActionName + "]");
                                                }
                                            }
                                            else
                                            {
                                                Services.LogError("HotKeyAction Method[" + aMI.Name + "] has incorrect signature [" + aHKAA.ActionName + "]");
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                Services.LogError("Unable to connect to HotKeyManager");
                            }
                        }
                        catch (Exception exp)
                        {
                            Services.Exception(exp, "Exception while registering HotKey Actions");
                        }
                    }
                    #endregion Aspect HotKey Initialization
                }
            }
        }

        /// <summary>
        /// Empties the adapter's aspect list before destroying the copied entries. Null entries and
        /// entries that are not HAspect are logged and skipped, but the Clear has already removed
        /// them from the adapter as well.
        /// </summary>
        protected void DestroyAspects(int adapterIndex_)
        {
            Object o = AdapterList[adapterIndex_];
            if (o != null)
            {
                HAdapter hAdapter = (o as HAdapter);
                if (hAdapter != null)
                {
                    //
                    // REM:
                    // The use of a List is to iterate through the items since we
                    // have to remove entries while processing. If we don't do this
                    // we end up with a collection-modified error. Be sure to always
                    // remove the items from the source hAdapter (bounded to the
                    // list in this case)
                    List<HAspect> hAspectList = new List<HAspect>(hAdapter.AspectList);
                    hAdapter.AspectList.Clear();
                    int aspectListCount = hAspectList.Count;
                    for (int index = 0; index < aspectListCount; index++)
                    {
                        Object oo = hAspectList[index];
                        if (oo != null)
                        {
                            HAspect hAspect = oo as HAspect;
                            if (hAspect != null)
                            {
                                hAspect.Destroy();
                            }
                            else
                            {
                                Services.LogError("AspectList entry " + index + " is not of Type Aspect for adapter " + adapterIndex_);
                            }
                        }
                        else
                        {
                            Services.LogError("AspectList entry " + index + " is null for adapter " + adapterIndex_);
                        }
                    }
                }
                else
                {
                    Services.LogError("AdapterList entry at " + adapterIndex_ + " is not Type Adapters");
                }
            }
            else
            {
                Services.LogError("AdapterList entry is null at " + adapterIndex_);
            }
        }

        #region HCaste Interface
        /// <summary>
        /// Returns the component given to the constructor. It never changes afterwards.
        /// </summary>
        public HComponent Component
        {
            get
            {
                return _Component;
            }
        }
        #endregion

        #region ICaste Interface

        /// <summary>
        /// Created empty in the constructor. BaseCaste only reads it, and Create, Destroy and
        /// GetSAdapterCount all use its count at the moment of the call.
        /// </summary>
        private List<HAdapter> _AdapterList;
        public List<HAdapter> AdapterList
        {
            get
            {
                return _AdapterList;
            }
        }
        //
        // REM: This property encapsulates the caste for the Runtime Adapters to use.
        //
        private SCaste _SCaste;
        /// <summary>
        /// The setter also assigns the base class's _SCCAA, so that view and this property always
        /// refer to the same object.
        /// </summary>
        public SCaste SCaste
        {
            get
            {
                return _SCaste;
            }
            set
            {
                _SCCAA = _SCaste = value;
            }
        }
        /// <summary>
        /// Descriptors shared by all adapters of this caste. It is null before Create and again
        /// after Destroy.
        /// </summary>
        protected XAspects AspectList;

        /// <summary>
        /// A null argument is only logged and leaves AspectList and the adapters untouched. A
        /// descriptor with a null File or Name, or one whose load throws, keeps its previous
        /// RefType. With such a descriptor, its Check call in ProcessAspects fails and is logged
        /// per adapter.
        /// </summary>
        public void Create(XAspects aspectNodes_)
        {
            if (aspectNodes_ != null)
            {
                AspectList = aspectNodes_;

                int aspectListCount = AspectList.Count;
                for (int index = 0; index < aspectListCount; index++)
                {
                    XAspect aspect = AspectList.Get(index);
                    if (aspect != null)
                    {
                        if (aspect.File != null && aspect.Name != null)
                        {
                            try
                            {
                                // The exception is logged with the descriptor index, and loading
                                // goes on with the next entry.
                                aspect.RefType = DomainLoader.LoadAspectType(aspect.File, aspect.Name);
                            }
                            catch (Exception exp)
                            {
                                Services.Exception(exp, index.ToString());
                            }
                        }
                        else
                        {
                            Services.LogError("Null File or Name in AspectList entry " + index);
                        }
                    }
                    else
                    {
                        Services.LogError("Null entry at AspectList " + index);
                    }
                }

                lastTime = DateTime.Now;
                // The count is re-read on each pass, so the loop covers the list as it stands
                // while it runs.
                for (int a = 0; a < AdapterList.Count; a++)
                {
                    ProcessAspects(a);
                }
            }
            else
            {
                Services.LogError("Null Parameters: ");
            }
        }

        /// <summary>
        /// Tears down in two passes. First each adapter's aspect instances are destroyed. The
        /// statement after DestroyAspects casts each adapter to BaseAdapter, so every entry must be
        /// one. The second pass calls each descriptor type's static Cleanup once, however many
        /// adapters there were.
        /// </summary>
        public override void Destroy()
        {
            int adapterListCount = AdapterList.Count;
            for (int index = 0; index < adapterListCount; index++)
            {
                DestroyAspects(index);
                (AdapterList[index] as BaseAdapter).AspectList.Clear();
            }
            //
            // REM: Now that we've asked each aspect to destroy itself "cleanly" we must pass through again
            // to call the Cleanup method on all "Static" Supported threaded elements.
            //
            if (AspectList != null)
            {
                int aspectListCount = AspectList.Count;
                for (int index = 0; index < aspectListCount; index++)
                {
                    XAspect aspect = AspectList.Get(index);
                    if (aspect != null)
                    {
                        try
                        {
                            // Cleanup must be a public static method with no parameters. A missing
                            // method or a throwing Cleanup is logged with the aspect name, and the
                            // next descriptor is still processed.
                            aspect.RefType.InvokeMember("Cleanup", BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod, null, null, null);

                        }
                        catch (Exception exp)
                        {
                            Services.LogError("The Aspect -->" + aspect.Name + "<-- needs to implement method Cleanup()");
                            Services.Exception(exp, index.ToString());
                        }
                    }
                }
                // Dropping the descriptors means a second Destroy only logs NullAspectList instead
                // of calling Cleanup again.
                AspectList = null;
            }
            else
            {
                Services.LogError(NullAspectList);
            }
       }
        #endregion

        #region Caste Overrides
        /// <summary>
        /// Same value as AdapterList.Count at the time of the call.
        /// </summary>
        public int GetSAdapterCount()
        {
            return AdapterList.Count;
        }
        #endregion
    }
}

/*
 * Hosts a set of castes for one component and drives their lifecycle through the shell. The
 * constructor requires a shell and an argument array, and keeps a copy of the arguments.
 * Initialize loads each named caste from the shell and calls its Initialize. If that returns true,
 * the caste is stored in its descriptor and Create is called with the descriptor's aspects;
 * otherwise the caste is unloaded at once. Destroy walks the same descriptors and, for each stored
 * caste, calls Destroy, Cleanup and UnloadCaste, then calls the component's own Cleanup.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Component.Runtime.Shared
{
    public abstract class RTComponent : CCAA, HComponent, HCCAA, INamed
    {
        public const string NullCasteList = "Null casteList";

        /// <summary>
        /// A copy of the constructor's array, so later changes to the caller's array do not show
        /// here.
        /// </summary>
        public string[] Args { get; }

        private readonly DateTime
            StartTime = DateTime.Now;
        /// <summary>
        /// Stamped just before and just after a caste's Create call in Initialize.
        /// </summary>
        private DateTime
            LastTime = DateTime.Now;

        protected RTComponent(string inName_, IShell inIShell_, string[] inArgs_, object lockCCAA_) : base(inName_, lockCCAA_)
        {
            if (null == inIShell_)
            {
                Services.ReportNullArgumentAndThrowException("inIShell_");
            }
            if (null == inArgs_)
            {
                Services.ReportNullArgumentAndThrowException("inArgs");
            }
            _ShellReference = inIShell_;
            Args = (string[])inArgs_.Clone();
        }

        public abstract bool Run();

        public abstract void Cleanup();

        public abstract void PleaseExit();

        public abstract bool ResumeNeeded();
        public abstract void Show(string[] args);
        public abstract void Hide();
        public abstract void ShowMinimize();
        public abstract void ShowNormal();

        private XCastesBase _CasteList;

        public XCastesBase CasteList
        {
            get { return _CasteList; }
            set { _CasteList = value; }
        }

        private readonly IShell _ShellReference;

        public IShell ShellReference
        {
            get { return _ShellReference; }
        }

        /// <summary>
        /// Returns true when the caste list is empty, or when at least one caste initialized.
        /// Example: with three castes where the first fails Initialize, the second succeeds and the
        /// third throws, the result is true. The component is published under "Component." plus its
        /// name even when the argument is null or every caste failed.
        /// </summary>
        public bool Initialize(XCastesBase castes_)
        {
            bool ok = false;

            if (null != castes_)
            {
                CasteList = castes_;
                int casteListCount = CasteList.Count;
                if (0 < casteListCount)
                {
                    int index;
                    for (index = 0; index < casteListCount; index++)
                    {
                        try
                        {
                            // An exception at any step is logged with the caste index, and the
                            // next caste is still tried.
                            XCasteBase caste = CasteList.Get(index);
                            if (null != caste)
                            {
                                string name = caste.Name;
                                if (name != null)
                                {
                                    var hCaste = ShellReference.LoadCaste(caste.Name);
                                    if (null != hCaste)
                                    {
                                        // Initialize runs before Create, and the caste is stored
                                        // in RefCaste only once Initialize has returned true.
                                        if (hCaste.Initialize())
                                        {
                                            LastTime = DateTime.Now;
                                            // The flag is set before Create, so a Create that
                                            // throws still counts this caste as initialized.
                                            ok = true;
                                            caste.RefCaste = hCaste; //the instance
                                            caste.RefCaste.Create(caste.Aspects);
                                            LastTime = DateTime.Now;
                                        }
                                        else
                                        {
                                            // A caste whose Initialize returns false is unloaded
                                            // at once, and its RefCaste stays unset, so Destroy
                                            // skips it.
                                            ShellReference.UnloadCaste(hCaste);
                                        }
                                    }
                                    else
                                    {
                                        Services.LogError("Shell cannot load CasteList entry " + index + " called " + name);
                                    }
                                }
                                else
                                {
                                    Services.LogError("Null entry in CasteList at " + index);
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            Services.Exception(exp, index.ToString());
                        }
                    }
                }
                else
                {
                    ok = true;
                }
            }
            else
            {
                Services.LogError("Null Parameters: ");
            }
            Services.PublishObject(this, "Component." + _name);
            return ok;
        }

        /// <summary>
        /// RefCaste is cleared before teardown, so a caste whose teardown throws is not attempted
        /// again. The step variable tags the log with the stage that failed. If Cleanup throws, the
        /// log says "Cleanup" and UnloadCaste is not called for that caste. The component's own
        /// Cleanup always runs at the end.
        /// </summary>
        public override void Destroy()
        {
            if (null != CasteList)
            {
                int casteListCount = CasteList.Count;
                for (int index = 0; index < casteListCount; index++)
                {
                    var step = "";
                    try
                    {
                        XCasteBase caste = CasteList.Get(index);
                        if (null != caste)
                        {
                            var hCaste = caste.RefCaste;
                            if (null != hCaste)
                            {
                                caste.RefCaste = null;
                                step = "Destroy";
                                hCaste.Destroy();
                                step = "Cleanup";
                                hCaste.Cleanup();
                                step = "Unload";
                                ShellReference.UnloadCaste(hCaste);
                            }
                        }
                        else
                        {
                            Services.LogError("Null entry in CasteList at " + index);
                        }
                    }
                    catch (Exception exp)
                    {
                        Services.Exception(exp, step);
                    }
                }
            }
            else
            {
                Services.LogError(NullCasteList);
            }
            Cleanup();
        }
        /// <summary>
        /// The result has one slot per descriptor, and slots stay null for castes that were never
        /// stored. It returns null when there is no caste list.
        /// </summary>
        public String[] GetSCasteNames()
        {
            if (null != CasteList)
            {
                int cnt = CasteList.Count;
                String[] names = new String[cnt];
                for (int i = 0; i < cnt; i++ )
                {
                    var caste = CasteList.Get(i);
                    if (null != caste)
                    {
                        var hCaste = caste.RefCaste;
                        if (null != hCaste)
                        {
                            names[i] = hCaste.InstanceName;
                        }
                    }
                }
                return names;
            }
            return null;
        }
        /// <summary>
        /// Answers with the negated count, so 5 gives -5. Because arithmetic here is unchecked by
        /// default, int.MinValue comes back unchanged.
        /// </summary>
        public int Ping(int nPingCnt_)
        {
            return -nPingCnt_;
        }
    
    }
}

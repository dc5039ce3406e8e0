using System;
using System.Threading;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Component.Client.Shared.Private
{
    /// <summary>
    /// Base of the client components: keeps the name, the arguments and the lock, creates the castes the
    /// manifest lists for the component, publishes the component as "Component.&lt;name&gt;", and tears the
    /// castes down again in Destroy.
    /// </summary>
    public abstract class BaseComponent : CCAA, HComponent
    {
        /// <summary>
        /// The event of the host that started the component.
        /// </summary>
        protected readonly AutoResetEvent CCCContext;

        private string[] _Args;
        private XCastesBase _CasteList;

        protected BaseComponent(string name_, string[] args_, object lockCCAA_, AutoResetEvent cccContext_)
            : base(name_, lockCCAA_)
        {
            if (null == args_)
            {
                Services.ReportNullArgumentAndThrowException("args_");
            }
            _Args = (string[])args_.Clone();
            CCCContext = cccContext_;
        }

        public string[] Args
        {
            get { return _Args; }
            protected set { _Args = value; }
        }

        public XCastesBase CasteList
        {
            get { return _CasteList; }
        }

        /// <summary>
        /// Creates each caste as VELVIVEX.&lt;file&gt;.&lt;name&gt; from &lt;file&gt;.dll with this component as
        /// its argument, initializes it and creates its aspects. True if at least one caste initializes, or
        /// if the list is empty; a caste that fails is logged and left out.
        /// </summary>
        public bool Initialize(XCastesBase castes)
        {
            bool ok = false;
            if (null != castes)
            {
                _CasteList = castes;
                if (0 == castes.Count)
                {
                    ok = true;
                }
                for (int index = 0; index < castes.Count; index++)
                {
                    try
                    {
                        XCasteBase caste = castes.Get(index);
                        string file = caste.Location.File;
                        Type type = DomainLoader.LoadAssembly(file, "VELVIVEX." + file + "." + caste.Name, false) as Type;
                        HCaste hCaste = Activator.CreateInstance(type, new object[] { this }) as HCaste;
                        if (null != hCaste && hCaste.Initialize())
                        {
                            ok = true;
                            caste.RefCaste = hCaste;
                            hCaste.Create(caste.Aspects);
                        }
                        else
                        {
                            Services.LogError("Cannot initialize CasteList entry " + index + " called " + caste.Name);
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
                Services.LogError("Null Parameters: ");
            }
            // Published even when no caste loaded, so the component can still be found.
            Services.PublishObject(this, "Component." + name);
            return ok;
        }

        /// <summary>
        /// Destroys and cleans up every caste that was created, then the component itself.
        /// </summary>
        public override void Destroy()
        {
            if (null != _CasteList)
            {
                for (int index = 0; index < _CasteList.Count; index++)
                {
                    XCasteBase caste = _CasteList.Get(index);
                    HCaste hCaste = null == caste ? null : caste.RefCaste;
                    if (null != hCaste)
                    {
                        caste.RefCaste = null;
                        try
                        {
                            hCaste.Destroy();
                            hCaste.Cleanup();
                        }
                        catch (Exception exp)
                        {
                            Services.Exception(exp, caste.Name);
                        }
                    }
                }
            }
            Cleanup();
        }

        /// <summary>
        /// One entry per caste of the list; null where the caste was not created.
        /// </summary>
        public string[] GetSCasteNames()
        {
            if (null == _CasteList)
            {
                return null;
            }
            string[] names = new string[_CasteList.Count];
            for (int index = 0; index < names.Length; index++)
            {
                XCasteBase caste = _CasteList.Get(index);
                if (null != caste && null != caste.RefCaste)
                {
                    names[index] = caste.RefCaste.name;
                }
            }
            return names;
        }

        /// <summary>
        /// Returns the negated count, so the caller can tell an answer from an echo.
        /// </summary>
        public int Ping(int pingCnt)
        {
            return -pingCnt;
        }

        /// <summary>
        /// True when the component should be run again.
        /// </summary>
        public abstract bool Run();
        public abstract void Cleanup();
        public abstract void PleaseExit();

        /// <summary>
        /// Whether the component has to be resumed after a pause; by default it has not.
        /// </summary>
        public virtual bool ResumeNeeded()
        {
            return false;
        }

        public abstract void Show(string[] args);
        public abstract void Hide();
        public abstract void ShowMinimize();
        public abstract void ShowNormal();
    }
}

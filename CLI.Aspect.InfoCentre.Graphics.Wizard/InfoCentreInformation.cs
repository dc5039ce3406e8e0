/*
 * Base for info-centre pages that turn a graphics caste and adapter into an ordered list of
 * label/value lines. Initialize checks its inputs and caches the caste and adapter version
 * objects, the adapter and the string holder. It then clears the list and calls the subclass's
 * PrivateInitialize, which fills the list through AddInfoItem. GetInfoItems hands the list out
 * only if the most recent Initialize call succeeded. GetManufactureName and IsNullOrEmpty are
 * helpers that subclasses use while building values.
 */
using System;
using System.Collections.Generic;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Wizard
{
    internal abstract class InfoCentreInformation
    {
        /// <summary>
        /// Vendor ID that GetManufactureName compares against both the vendor ID and the subsystem
        /// vendor ID it receives.
        /// </summary>
        static readonly int CDS_GCM_PRIRETIA = 0x1002;

        protected internal GraphicsCasteVersions GraphicsCasteVersions;
        protected internal GraphicsAdapterVersions GraphicsAdapterVersions;
        protected internal SGraphicsAdapter SGraphicsAdapter;

        /// <summary>
        /// Assigned only in Initialize, so Title and every label lookup in subclasses need
        /// Initialize to have run first.
        /// </summary>
        protected StringHolder stringHolder;

        private List<OneInfoItem> InfoItems;
        private bool Initialized;

        internal abstract string Title { get; }

        protected internal abstract bool PrivateInitialize(InformationFormatType infoFmtType, InfoCentreAdapterType adapterType);

        internal InfoCentreInformation()
        {
            try
            {
                Initialized = false;
                InfoItems = new List<OneInfoItem>();
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        internal void Initialize(SGraphicsCaste sGraphicsCaste, SGraphicsAdapter sGraphicsAdapter, StringHolder inStringHolder, InformationFormatType infoFmtType, InfoCentreAdapterType adapterType)
        {
            if (null == sGraphicsCaste)
            {
                LogMessages.ReportNullArgumentAndThrowException("sGraphicsCaste");
            }
            if (null == sGraphicsAdapter)
            {
                LogMessages.ReportNullArgumentAndThrowException("sGraphicsAdapter");
            }
            if (null == inStringHolder)
            {
                LogMessages.ReportNullArgumentAndThrowException("inStringHolder");
            }
            // The list is emptied on every call, so initializing again replaces the lines instead
            // of appending to them.
            if (null == InfoItems)
            {
                InfoItems = new List<OneInfoItem>();
            }
            InfoItems.Clear();

            // When the caste or adapter does not expose the graphics interface,
            // default-constructed version objects are used, so subclasses read their default
            // values instead of getting null.
            IGraphicsCaste myGraphicsCaste = sGraphicsCaste.ICaste as IGraphicsCaste;
            if (null != myGraphicsCaste)
            {
                GraphicsCasteVersions = myGraphicsCaste.GetGraphicsCasteVersions();
            }
            else
            {
                GraphicsCasteVersions = new GraphicsCasteVersions();//in normal case we won't reach here, just to avoid compile error
            }

            SGraphicsAdapter = sGraphicsAdapter;

            IGraphicsAdapter myAdpt = sGraphicsAdapter.IAdapter as IGraphicsAdapter;
            if (null != myAdpt)
            {
                GraphicsAdapterVersions = myAdpt.GetGraphicsAdapterVersions();
            }
            else
            {
                GraphicsAdapterVersions = new GraphicsAdapterVersions();//in normal case we won't reach here, just to avoid compile error
            }

            stringHolder = inStringHolder;

            // Each call overwrites the flag, so a later failed call blocks GetInfoItems even after
            // an earlier success; any items added before the failure stay in the list.
            Initialized = PrivateInitialize(infoFmtType,adapterType);
            if (false == Initialized)
            {
                LogMessages.LogError("Unable to initialize information!");
            }
        }

        /// <summary>
        /// Returns the list object itself, so changes made by the caller are visible until the next
        /// Initialize clears it.
        /// </summary>
        internal List<OneInfoItem> GetInfoItems()
        {
            if (false == Initialized) 
            {
                throw new Exception("This instance of InfoCentreInformation was not initialized!");
            }

            return InfoItems;
        }

        /// <summary>
        /// Both IDs matching the constant gives the built-by label, and only the vendor ID matching
        /// gives the powered-by label. A different vendor ID gives lblIDS_GCM_NONATI, whatever the
        /// subsystem vendor is.
        /// </summary>
        protected internal string GetManufactureName(int vendorID_, int subSystemVendorID_)
        {
            string manufactureName;

            if (CDS_GCM_PRIRETIA == vendorID_)
            {
                if (CDS_GCM_PRIRETIA == subSystemVendorID_)
                {
                    manufactureName = stringHolder.lblstrBuiltByPRIRETIA.Text;
                }
                else
                {
                    manufactureName = stringHolder.lblstrPoweredByPRIRETIA.Text;
                }
            }
            else
            {
                manufactureName = stringHolder.lblIDS_GCM_NONATI.Text;
            }

            return manufactureName;
        }

        protected internal void AddInfoItem(string label_, string val_)
        {
            if (null == InfoItems)
            {
                InfoItems = new List<OneInfoItem>();
            }

            InfoItems.Add(new OneInfoItem(label_, val_));
        }
        
        protected internal void AddInfoItem(string label_, string val_, ItemType type_)
        {
            if (null == InfoItems)
            {
                InfoItems = new List<OneInfoItem>();
            }

            InfoItems.Add(new OneInfoItem(label_, val_, type_));
        }

        /// <summary>
        /// Whitespace-only strings count as empty because of the Trim, e.g. "  " returns true.
        /// </summary>
        protected bool IsNullOrEmpty(string str_)
        {
            bool retVal = false;

            if ((null == str_)
                || ((null != str_) && (0 >= str_.Trim().Length)))
            {
                retVal = true;// which means IsNullOrEmpty is true
            }

            return retVal;
        }
    }

}

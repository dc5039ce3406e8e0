/*
 * Builds a tree of components, castes and aspects, either from a binary cache file or by parsing a
 * manifest XML file. ReadManifest picks the source: if the fingerprint is unchanged and the cache
 * loads, parsing is skipped; otherwise MergeManifest.ReadManifest runs and the XML file is parsed.
 * Parsing walks the XML with one reader. It calls MakeRoot for the root element and then the AddTo
 * handler chosen by the parent's depth, so AddTo0 adds components, AddTo1 castes and component
 * locations, AddTo2 aspects and caste locations, and AddTo3 aspect locations, helpers and
 * generations. The handlers share the component, caste and aspect indices, so each child joins the
 * most recently added parent. A successful parse writes the tree back to the cache.
 */
using System;
using System.IO;
using System.Xml;
using System.Globalization;
using System.Security;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
    /// <summary>
    /// Derivation of a base description of the manifestation of packages
    /// </summary>

    [System.SerializableAttribute()]
	public sealed class XManifestation:XManifest
	{
        /// <summary>
        /// Attribute names read from elements: version on the root ace element; name and company on
        /// components, castes and aspects; multiInstance only on components and filter on the
        /// others; file, ext and helper on locations; and version on generations.
        /// </summary>
        static readonly string ACE_VERSION = "version"; 
        static readonly string ACE = "ace";
        static readonly string XCOMMON_NAME = "name";
        static readonly string XCOMMON_COMPANY = "company";
        static readonly string XCOMMON_FILTER = "filter";
        static readonly string XCOMMON_MULTIINSTANCE = "multiInstance";
        static readonly string XCOMMON_FILE = "file";
        static readonly string XCOMMON_EXT = "ext";
        static readonly string XCOMMON_HELPER = "helper";
        static readonly string XCOMMON_VERSION = "version";
        /// <summary>
        /// The cache file under LocalAppDataPath is written after a successful parse and read back
        /// by ReadManifest when the fingerprint is unchanged.
        /// </summary>
        static readonly string PERSIST_MANIFEST_FILE_NAME = "Manifest.Bin";

        #region Handlers
        /// <summary>
        /// Delegate declaration for NodeType processing
        /// </summary>
        /// <param name="reader">Ref to current read location in XML</param>
        /// <returns>true for successful processing</returns>
        delegate bool XML_Read_Handler(XmlTextReader reader);
        /// <summary>
        /// Element names are compared with the lowercased element name in the AddTo handlers, so
        /// they must stay lowercase to match.
        /// </summary>
        const string COMPONENT = "component";
        const string CASTE = "caste";
        const string ASPECT = "aspect";
        const string LOCATION = "location";
        const string GENERATION = "generation";
        #endregion
        
        #region Member data
        /// <summary>
        /// Saved set of indecies for iterating through the manifestation levels
        /// </summary>
        private int component = -1;
        /// <summary>
        /// Together with component, these hold the indices returned by the Add calls for the latest
        /// component, caste and aspect. AddTo1 to AddTo3 use them to reach the parent of the
        /// element being read, so a child always joins the most recently added parent one level up.
        /// They are not reset between reads.
        /// </summary>
        private int caste = -1;
        private int aspect = -1;
        #endregion

        #region functions
        /// <summary>
        /// Constructor
        /// </summary>
        public XManifestation()
        {
            // The tree starts empty. AddTo0 adds to it during parsing, and DeserialieManifest
            // replaces it when the cache is loaded.
            xComponents = new XComponents();        
        }

        public override bool ReadManifest()
        {
            // The result stays false unless either the cache is loaded or the XML parse succeeds.
            bool bRetVal = false;

            // A changed fingerprint means the cache may not match the installed manifests, so the
            // cache is ignored and the XML is read again.
            bool bisFingerPrintChanged = FingerPrint.IsFingerPrintChanged();
            bool bReadManifestFiles = false;

            if (bisFingerPrintChanged)
            {
                bReadManifestFiles = true;
            }
            else//No fingerprint change
            {
                // With an unchanged fingerprint the cache is used if present. A missing file or a
                // failed deserialization falls back to parsing the XML.
                if ( IsPersistManifestFileAvailable(GetPersistManifestFileName()) )
                {
                    if( DeserialieManifest(GetPersistManifestFileName()) )
                    {
                        bRetVal = true;
                    }
                    else
                    {
                        bReadManifestFiles = true;
                    }
                }
                else
                {
                    bReadManifestFiles = true;
                }
            }

            if (bReadManifestFiles)
            {
                // The XML file is parsed only when MergeManifest.ReadManifest returns true;
                // otherwise the result stays false. A successful parse rewrites the cache, so the
                // next call with an unchanged fingerprint loads the cache instead.
                if (MergeManifest.ReadManifest())
                {
                    if ( Read(LOG.Foundation.Services.LocalAppDataPath + XML) )
                    {
                        bRetVal = true;
                    }
                }
            }

            return bRetVal;
        }

        /// <summary>
        /// read and parse the XML manifest package description.
        /// The assembly is one object at a time with the function `read`
        /// </summary>
        /// <param name="manifestFileName">Location of the manifest XML file to load</param>
        /// <returns>True if the manifestation was successfully parsed</returns>
		public override bool Read(string manifestFileName)
		{
			if(null == manifestFileName)
            {
                LogMessages.ReportNullArgumentAndThrowException("manifestFileName");
            }

            XML_Read_Handler root = new XML_Read_Handler(MakeRoot);
			// The handler index is the depth of the parent element: Handlers[0] receives children
			// of the root, and Handlers[3] receives elements four levels below it.
			XML_Read_Handler[] Handlers = new XML_Read_Handler[] 
            {
				new XML_Read_Handler(AddTo0),
				new XML_Read_Handler(AddTo1),
				new XML_Read_Handler(AddTo2),
				new XML_Read_Handler(AddTo3) 
			};
  
            return Read(manifestFileName, root, Handlers);
		}

        #region PRIVATE FUNCTIONS
        private bool Read(string filename, XML_Read_Handler root, XML_Read_Handler[] Handlers)
        {
            if (null == filename)
            {
                LogMessages.ReportNullArgumentAndThrowException("filename");
            }

            if(null == root)
            {
                LogMessages.ReportNullArgumentAndThrowException("root");
            }

            if(null == Handlers)
            {
                LogMessages.ReportNullArgumentAndThrowException("Handlers");
            }

            // b holds the root handler's result and state holds the latest handler's result.
            // lastDepth is the depth of the last element opened and not yet closed, where -1 means
            // no root has been seen yet.
            bool b = false;
            bool state = true;
            int lastDepth = -1;
            int depth = 0;

            XmlTextReader reader = new XmlTextReader(filename);
            // With no resolver, the reader does not fetch external resources, such as DTDs, that
            // the file refers to.
            reader.XmlResolver = null;
            try
            {
                // The loop stops at the end of the file or as soon as any handler returns false.
                while (state & (reader != null) & reader.Read())
                {
                    depth = reader.Depth;

                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element: // The node is an element.
                            if (depth == 0)
                            {
                                if (-1 != lastDepth)
                                {
                                    LogMessages.LogError("More than 1 root node in " + filename);
                                    state = false;
                                }
                                state = root(reader);
                                b = state;
                                lastDepth = 0;
                            }
                            else if (depth > lastDepth)
                            {
                                if (depth > lastDepth + 1)
                                {
                                    LogMessages.LogError("Unexpected grandchild " + depth.ToString() + " node for depth " + lastDepth.ToString() + " in " + filename);
                                    state = false;
                                }
                                // For example, <ace version="3"> at depth 0 calls MakeRoot and
                                // sets lastDepth to 0. A <component> at depth 1 calls Handlers[0]
                                // (AddTo0) and sets lastDepth to 1. A <caste> at depth 2 calls
                                // AddTo1. A self-closing <location/> at depth 3 calls AddTo2, then
                                // the IsEmptyElement check drops lastDepth back to 2. An element
                                // five levels deep indexes Handlers[4], which throws; the
                                // exception is caught below and Read returns false.
                                state = Handlers[lastDepth](reader);
                                lastDepth = depth;
                            }
                            else
                            {
                                LogMessages.LogError("Missing element ending for node " + lastDepth.ToString() + " processing " + depth.ToString() + " in " + filename);
                                state = false;
                            }
                            break;

                        case XmlNodeType.EndElement:
                            // Each closing tag returns lastDepth to the parent's depth, so the
                            // next sibling is again exactly one level deeper than lastDepth.
                            lastDepth--;
                            break;
                    }

                    // A self-closing element produces no EndElement node, so its depth is undone
                    // here instead.
                    if (reader.IsEmptyElement)
                    {
                        lastDepth--;
                    }
                }

                // Success needs both a valid root and a last handler result of true. The cache
                // write is tried only then, and a failed write is only logged; it does not change
                // the result.
                b = b && state;
                if (b && !SerializeManifest(Components, GetPersistManifestFileName()))
                {
                    LogMessages.LogError("Calling SerializeManifest failed!");
                }

            }
            catch (Exception ex)
            {
                // Any exception from the reader or a handler, including malformed XML, ends the
                // parse with false. The finally block closes the reader in every case.
                LogMessages.LogError("Read (l:" + lastDepth.ToString() + ",c:" + depth.ToString() + "): " + ex.Message);
                b = false;
            }
            finally
            {
                reader.Close();
                reader = null;
            }

            return b;
        }

        private string GetPersistManifestFileName()
        {
            return VELVIVEX.LOG.Foundation.Services.LocalAppDataPath + PERSIST_MANIFEST_FILE_NAME;
        }
        /// <summary>
        /// Writes the object with BinaryFormatter to the cache file, replacing any existing file
        /// because of FileMode.Create. It returns false when writing throws, and the exception is
        /// logged.
        /// </summary>
        private bool SerializeManifest(object manifestObj, string fileName)
        {
            if (null == manifestObj)
            {
                LogMessages.ReportErrorAndThrowException("manifestObj");
            }

            if (null == fileName)
            {
                LogMessages.ReportErrorAndThrowException("fileName");
            }

            bool b = false;

            try
            {
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                System.IO.Stream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None);

                binaryFormatter.Serialize(stream, manifestObj);
                stream.Close();
                b = true;

            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }

            return b;
        
        }

        private bool IsPersistManifestFileAvailable(string fileName)
        {
            if (null == fileName)
            {
                LogMessages.ReportNullArgumentAndThrowException("fileName");
            }

            bool b = false;

            if ( true == System.IO.File.Exists(fileName) )
            {
                b = true;
            }
            return b;
        }

        private bool DeserialieManifest(string fileName)
        {
            if (null == fileName)
            {
                LogMessages.ReportNullArgumentAndThrowException("fileName");
            }

            if (null == fileName)
            {
                LogMessages.ReportErrorAndThrowException(fileName);
            }
           
            bool b = false;

            try
            {
                IFormatter formatter = new BinaryFormatter();
                Stream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);

                // On success the tree built so far is replaced by the cached one. Only security,
                // serialization and null-argument exceptions are logged and turned into false. Any
                // other exception, such as an I/O error while opening the file, propagates out
                // through ReadManifest.
                xComponents = (XComponents)formatter.Deserialize(stream);
                stream.Close();
                b = true;

            }
            catch (System.Security.SecurityException ex)
            {
                LogMessages.LogError(ex.Message);
            }
            catch (System.Runtime.Serialization.SerializationException ex)
            {
                LogMessages.LogError(ex.Message);
            }
            catch (System.ArgumentNullException ex)
            {
                LogMessages.LogError(ex.Message);
            }
            return b;

        }

        /// <summary>
        /// One of the delegate functions for reading the XML
        /// </summary>
        /// <param name="reader">Ref to current location in XML document</param>
        /// <returns>True for successful read of indicated items</returns>
        private bool MakeRoot(XmlTextReader reader)
        {
            if (null == reader)
            {
                LogMessages.ReportNullArgumentAndThrowException("reader");
            }

            bool b = false;

            // The root must be named ace, in any letter case, and carry an integer version
            // attribute. A missing or non-numeric version makes int.Parse throw, which is logged
            // and gives false. A root with no attributes also gives false.
            if (string.Equals(reader.Name, ACE, StringComparison.InvariantCultureIgnoreCase))
            {
                if (reader.HasAttributes)
                {
                    try
                    {
                        MajorVersion_ = int.Parse(reader.GetAttribute(ACE_VERSION));
                        b = true;
                    }
                    catch (Exception e)
                    {
                        LogMessages.LogError("MakeRoot: " + e.Message);
                    }
                }
            }
            else
            {
                LogMessages.LogError("Wrong root node: " + reader.Name);
            }


            return b;
        }

        /// <summary>
        /// One of the delegate functions for reading the XML
        /// </summary>
        /// <param name="reader">Ref to current location in XML document</param>
        /// <returns>True for successful read of indicated items</returns>
        private bool AddTo0(XmlTextReader reader)
        {
            if (null == reader)
            {
                LogMessages.ReportNullArgumentAndThrowException("reader");
            }

            XCommon x;
            bool b = false;
            // Only component elements are accepted under the root. Any other name returns false
            // and stops the parse.
            if (reader.Name.ToLower(CultureInfo.InvariantCulture) == COMPONENT)
            {
                b = GetXCommon(reader, out x);
                if (b)
                {
                    // The index of the new component is kept so that deeper handlers attach castes
                    // and the component location to it.
                    component = (Components as XComponents).Add(new XComponent(x));
                }
            }
            return b;
        }

        /// <summary>
        /// One of the delegate functions for reading the XML
        /// </summary>
        /// <param name="reader">Ref to current location in XML document</param>
        /// <returns>True for successful read of indicated items</returns>
        private bool AddTo1(XmlTextReader reader)
        {
            if (null == reader)
            {
                LogMessages.ReportNullArgumentAndThrowException("reader");
            }

            XCommon x;
            XCommon2 xCommon2;
            bool b = false;
            string temp = reader.Name.ToLower(CultureInfo.InvariantCulture);
            // Under a component, caste adds a caste and location sets the component's location.
            // Any other element name returns false.
            switch (temp)
            {
                case CASTE:
                    b = GetXCommon(reader, out x);
                    if (b)
                    {
                        caste = (Components.Get(component).Castes as XCastes).Add(new XCaste(x));
                    }
                    break;
                case LOCATION:
                    b = GetXCommon2(reader, out xCommon2);
                    if (b)
                    {
                        Components.Get(component).Location = new XLocation(xCommon2);
                    }
                    break;

            }
            return b;
        }

        /// <summary>
        /// One of the delegate functions for reading the XML
        /// </summary>
        /// <param name="reader">Ref to current location in XML document</param>
        /// <returns>True for successful read of indicated items</returns>
        private bool AddTo2(XmlTextReader reader)
        {
            if (null == reader)
            {
                LogMessages.ReportNullArgumentAndThrowException("reader");
            }

            XCommon x;
            XCommon2 xCommon2;
            bool b = false;
            string temp = reader.Name.ToLower(CultureInfo.InvariantCulture);
            // Under a caste, aspect adds an aspect to the latest caste and location sets that
            // caste's location.
            switch (temp)
            {
                case ASPECT:
                    b = GetXCommon(reader, out x);
                    if (b)
                    {
                        aspect = (Components.Get(component).Castes.Get(caste).Aspects as XAspects).Add(new XAspect(x));
                    }
                    break;
                case LOCATION:
                    b = GetXCommon2(reader, out xCommon2);
                    if (b)
                    {
                        Components.Get(component).Castes.Get(caste).Location = new XLocation(xCommon2);
                    }
                    break;
            }
            return b;
        }

        /// <summary>
        /// One of the delegate functions for reading the XML
        /// </summary>
        /// <param name="reader">Ref to current location in XML document</param>
        /// <returns>True for successful read of indicated items</returns>
        private bool AddTo3(XmlTextReader reader)
        {
            if (null == reader)
            {
                LogMessages.ReportNullArgumentAndThrowException("reader");
            }

            bool b = false;
            string temp = reader.Name.ToLower(CultureInfo.InvariantCulture);
            switch (temp)
            {
                case LOCATION:
                    XLocation x;
                    b = GetXLocation(reader, out x);
                    if (b)
                    {
                        // A helper location is added to the aspect's helper list only once; a
                        // repeat is skipped while b stays true. A non-helper location overwrites
                        // the aspect's location, so the last one wins.
                        if (x.IsHelper)
                        {
                            if (Components.Get(component).Castes.Get(caste).Aspects.Get(aspect).IsHelperAlreadyAdded(x))
                            {
                                break;
                            }
                            Components.Get(component).Castes.Get(caste).Aspects.Get(aspect).HelperLibraries.Add(x);
                        }
                        else
                        {
                            Components.Get(component).Castes.Get(caste).Aspects.Get(aspect).Location = x;
                        }
                    }
                    break;
                case GENERATION:
                    int i = -1;
                    b = GetXGeneration(reader, out i);
                    if (b)
                    {
                        // Repeated generation numbers are ignored, so each number appears once per
                        // aspect.
                        if (false == Components.Get(component).Castes.Get(caste).Aspects.Get(aspect).Generations.Contains(i))
                        {
                            Components.Get(component).Castes.Get(caste).Aspects.Get(aspect).Generations.Add(i);
                        }
                    }
                    break;
            }

            return b;
        }

        private bool GetXLocation(XmlTextReader reader, out XLocation x)
        {
            if (null == reader)
            {
                LogMessages.ReportNullArgumentAndThrowException("reader");
            }

            bool b = false;
            x = null;
            if (reader.HasAttributes)
            {
                try
                {
                    // string.Copy throws ArgumentNullException when an attribute is missing, so
                    // file and ext are required and a missing one gives false. helper is optional:
                    // TryParse leaves it false when the attribute is absent or not a boolean.
                    string file = string.Copy(reader.GetAttribute(XCOMMON_FILE));
                    string ext = string.Copy(reader.GetAttribute(XCOMMON_EXT));
                    bool helper = false;
                    bool.TryParse(reader.GetAttribute(XCOMMON_HELPER), out helper);
                    x = new XLocation(file, ext, helper);
                    b = true;
                }
                catch (Exception e)
                {
                    LogMessages.LogError("GetXCommon: " + e.Message);
                }
            }

            return b;
        }

        private bool GetXCommon2(XmlTextReader reader, out XCommon2 x)
        {
            if (null == reader)
            {
                LogMessages.ReportNullArgumentAndThrowException("reader");
            }

            bool b = false;
            x = null;
            if (reader.HasAttributes)
            {
                try
                {
                    // file and ext are both required; a missing one throws in string.Copy, which
                    // gives false.
                    string file = string.Copy(reader.GetAttribute(XCOMMON_FILE));
                    string ext = string.Copy(reader.GetAttribute(XCOMMON_EXT));
                    x = new XCommon2(file, ext);
                    b = true;

                }
                catch (Exception e)
                {
                    LogMessages.LogError("GetXCommon: " + e.Message);
                }
            }

            return b;
        }
        /// <summary>
        /// Fills the XML common data
        /// </summary>
        /// <param name="reader">Ref to current location in XML document</param>
        /// <param name="x">Return item of XML common data</param>
        /// <returns>True for successful read</returns>
        private bool GetXCommon(XmlTextReader reader, out XCommon x)
        {
            if (null == reader)
            {
                LogMessages.ReportNullArgumentAndThrowException("reader");
            }

            bool b = false;
            x = null;
            if (reader.HasAttributes)
            {
                try
                {
                     // name and company are required for every element. A component must have
                     // multiInstance and every other element must have filter; the one not read
                     // stays null.
                     string value =  string.Copy(reader.GetAttribute(XCOMMON_NAME));
                     string company = string.Copy(reader.GetAttribute(XCOMMON_COMPANY));
                     string filter = null;
                     string multiInstances = null;

                     // This comparison is case-sensitive, unlike the lowercased names in the AddTo
                     // handlers, so only an element named exactly component reads multiInstance.
                     if(COMPONENT == reader.Name)
                     {
                         multiInstances = string.Copy(reader.GetAttribute(XCOMMON_MULTIINSTANCE));
                     }
                     else
                     {
                       filter = string.Copy(reader.GetAttribute(XCOMMON_FILTER));
                     }

                     x = new XCommon(value, company, filter, multiInstances);
                     b = true;

                }
                catch (Exception e)
                {
                    LogMessages.LogError("GetXCommon: " + e.Message);
                }
            }

            return b;
        }

        /// <summary>
        /// Reads the generation version
        /// </summary>
        /// <param name="reader">Ref to current location in XML document</param>
        /// <param name="x">Return generation version</param>
        /// <returns>True for successful read</returns>
        private bool GetXGeneration(XmlTextReader reader, out int x)
        {
            if (null == reader)
            {
                LogMessages.ReportNullArgumentAndThrowException("reader");
            }

            bool b = false;
            x = -1;
            if (reader.HasAttributes)
            {
                try
                {
                    int generation = -1;
                    // TryParse sets generation to 0 when version is missing or not an integer, and
                    // the method still returns true, so such an element records generation 0. Only
                    // an element with no attributes at all gives false.
                    int.TryParse(reader.GetAttribute(XCOMMON_VERSION), out generation);
                    x = generation;
                    b = true;

                }
                catch (Exception e)
                {
                    LogMessages.LogError("GetXGeneration: " + e.Message);
                }
            }

            return b;
        }


        #endregion
        #endregion


    }
}

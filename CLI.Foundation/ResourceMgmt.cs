/*
 * Catalogs named resources for each client name by reading satellite resource assemblies and XML
 * files on disk, and resolves lookups by culture, with branding overrides taking precedence.
 * ResManager.GetHandle builds a ResourceList for a client from <name>.resources.dll, a
 * culture-specific satellite, <name>.overrides.xml and brand assemblies, then returns a
 * ResServerHandle bound to that name. A lookup runs from ResServerHandle.GetObject through
 * ResManager.GetResourceList to ResourceList.GetObject. That method picks an entry and calls back
 * into ResManager to load a bitmap, icon, stream or plain string. Setting currentCulture rebuilds
 * every list while keeping the existing handle objects valid.
 */
using System;
using System.Collections;
using System.Xml;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.Diagnostics;
using System.Threading;
using System.Globalization;

using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
    /// <summary> 
    /// Manager for resources. Loads up all resources and catalogs them.
    /// Manages resource handles.
    /// </summary>
    [Serializable]
    public class ResManager
    {
        // Constructor
        public ResManager()
        {
            // Any exception is logged rather than thrown, so the object is still constructed.
            try
            {
                resList = new ArrayList();
                resHandleList = new ArrayList();
                // The default culture is the UI culture of the thread that builds the manager;
                // later changes to that thread's culture do not alter it.
                _defaultCulture = Thread.CurrentThread.CurrentUICulture;
            }
            catch (Exception e)
            {
                Services.Exception(e);
            }
        }

        // Fields
        private ArrayList resList;
        /// <summary>
        /// DestroyHandle leaves this list untouched; only RefreshHandles clears and refills it.
        /// </summary>
        private ArrayList resHandleList;	// All managed resource handles
        /// <summary>
        /// LoadBranding reads this when a handle is created; changing it does not reload lists that
        /// already exist.
        /// </summary>
        private string _currentBrand;
        private CultureInfo _defaultCulture;
        

        // Properties
        public string currentBrand
        {
            get { return _currentBrand; }
			set { _currentBrand = value; }
        }

        /// <summary>
        /// Reads and writes the calling thread's UI culture, so the value seen depends on which
        /// thread asks.
        /// </summary>
        public System.Globalization.CultureInfo currentCulture
        {
            get { return Thread.CurrentThread.CurrentUICulture; }
			set 
            { 
                Thread.CurrentThread.CurrentUICulture = value;
                // Every list is rebuilt after the change because LoadAssemblyResources and
                // LoadBranding choose their culture-specific files from this value.
                RefreshHandles();
            }	
        }

        /// <summary>
        /// Setting this reloads nothing; only lists built afterwards, and the culture matching in
        /// ResourceList.GetObject, use the new value.
        /// </summary>
        public CultureInfo defaultCulture
        {
            get { return _defaultCulture; }
            set { _defaultCulture = value; }
        }

        // Methods

        /// <summary>
        /// Gets a resource server for the given server name.
        /// Used for separation of resources from different effects, so we don't
        /// accidently hurt string resources, for example.
        /// </summary>
        /// <param name="name">Server Name to use.</param>
        /// <returns>Server Name key.</returns>
        public ResServerHandle GetHandle(string name)
        {
            // Any exception during loading, such as a duplicate entry rejected by
            // ResourceList.AddResEntry, is logged and yields null, and the partly filled list is
            // not registered.
            try
            {
                // The list is named after the client and found later by comparing this name;
                // calling GetHandle twice with one name registers two lists, and lookups find the
                // first.
                ResourceList i_resList = new ResourceList(this, name, @"c:\");
                ResServerHandle newHandle = new ResServerHandle(name, this, i_resList);

                // Core entries are added before branding because AddResEntry also rejects a name
                // and language already in the override list, so loading overrides first would make
                // matching core entries throw.
                LoadAssemblyResources(name, i_resList);
                LoadBranding(name, i_resList);
                
                // Registration happens only after both loads finish without an exception.
                resList.Add(i_resList);
                resHandleList.Add(newHandle);

                return newHandle;
            }
            catch (Exception e)
            {
                Services.Exception(e);
                return null;
            }
        }

        /// <summary>
        /// Destroys the specified resource server, also destroys all associated handles.
        /// </summary>
        /// <param name="toKill">Resource server to destroy.</param>
        public void DestroyHandle(ResServerHandle toKill)
        {
            try
            {
                // Only the first list whose name matches is closed, cleared and removed.
                foreach (ResourceList listToCheck in resList)
                {
                    if (listToCheck.listName == toKill.name)
                    {
                        listToCheck.CloseSources();
                        listToCheck.ClearEntries();
                        resList.Remove(listToCheck);
                        // Returning right after Remove stops the foreach from continuing over the
                        // modified ArrayList, which would throw.
                        return;
                    }
                }
            }
            catch (Exception e)
            {
                Services.Exception(e);
            }
        }


        /// <summary>
        /// General-purpose load from File.
        /// </summary>
        /// <param name="fileName">Filename of file.</param>
        /// <returns>Object resulting</returns>
        public object LoadFromFile(string fileName)
        {
            try
            {
                // Extension is File Type
                int dotLoc = fileName.LastIndexOf(".") + 1;
                // For "logo.bmp" dotLoc is 5 and extLength 3, giving "bmp"; a name with no dot
                // gives dotLoc 0 and the whole name as extension, which matches nothing and
                // returns null.
                int extLength = fileName.Length - dotLoc;
                string extension = fileName.Substring(dotLoc, extLength);

                // Switch and return appropriate type, bitmap/icon for now since that's all we need yet.
                if (extension.ToUpper() == "BMP" || extension.ToUpper() == "JPG")
                {
                    // The comparison goes through ToUpper, so "LOGO.Jpg" also loads as a Bitmap.
                    return new Bitmap(fileName);
                }
                if (extension.ToUpper() == "ICO")
                {
                    return new Icon(fileName);
                }
                return null;
            }
            catch (Exception e)
            {
                Services.Exception(e);
                return null;
            }
        }


        // Accessors
        public ResourceList GetResourceList(string clientName)
        {
            // Linear search by exact, case-sensitive name; null when no list matches.
            try
            {
                foreach (ResourceList toCheck in resList)
                {
                    if (toCheck.listName == clientName)
                    {
                        return toCheck;
                    }
                }
                return null;
            }
            catch (Exception e)
            {
                Services.Exception(e);
                return null;
            }
        }

        /// <summary>
        /// Searches the same resList by the same rule as GetResourceList and so returns the same
        /// list; override entries live inside that ResourceList.
        /// </summary>
        public ResourceList GetResourceOverrideList(string clientName)
        {
            try
            {
                foreach (ResourceList toCheck in resList)
                {
                    if (toCheck.listName == clientName)
                    {
                        return toCheck;
                    }
                }
                return null;
            }
            catch (Exception e)
            {
                Services.Exception(e);
                return null;
            }
        }


        /// <summary>
        /// Loads a resource by name from an assembly specified by
        /// resourcePath.  ResourcePath is in the format of
        /// drive:\\folders\\...\\folder\\filename.dll\\resourceName
        /// </summary>
        /// <param name="resourceName">Name of the resource to load.</param>
        /// <param name="resourcePath">Path of the resource to load from.</param>
        /// <returns>Object resulting</returns>
        public object LoadFromAssembly(string clientName, string resourceName, string resourcePath)
        {
            // Asks for a decoded object; exceptions from the private overload, such as a missing
            // file or a path with no backslash, are logged and become null.
            try
            {
                return LoadFromAssembly(clientName, resourceName, resourcePath, true);
            }
            catch (Exception e)
            {
                Services.Exception(e);
                return null;
            }
        }


        /// <summary>
        /// Loads a resource by name from an assembly specified by
        /// resourcePath.  ResourcePath is in the format of
        /// drive:\\folders\\...\\folder\\filename.dll\\resourceName
        /// </summary>
        /// <param name="resourceName">Name of the resource to load.</param>
        /// <param name="resourcePath">Path of the resource to load from.</param>
        /// <returns>Object resulting</returns>
        public Stream LoadStreamFromAssembly(string clientName, string resourceName, string resourcePath)
        {
            try
            {
                // Passing false returns the raw manifest stream, so the cast matches what that
                // branch gives back.
                return (Stream)LoadFromAssembly(clientName, resourceName, resourcePath, false);
            }
            catch (Exception e)
            {
                Services.Exception(e);
                return null;
            }
        }

        // Private routines

        private void RefreshHandles()
        {
            // First destroy all resource lists
            ArrayList tempHandleList = new ArrayList();
            ResServerHandle tempHandle;
            // Handles are copied aside because resHandleList is cleared below and GetHandle
            // appends to it while the new lists are built.
            foreach (ResServerHandle toKill in resHandleList)
            {
                tempHandleList.Add(toKill);
                // DestroyHandle matches by name, so each call removes the first list registered
                // under that name.
                DestroyHandle(toKill);
            }
            // Cleared here because DestroyHandle removes lists but not handles.
            resHandleList.Clear();

            // Then recreate them all (in place)
            foreach (ResServerHandle toMake in tempHandleList)
            {
                // GetHandle reloads the files using the new culture and appends a fresh handle to
                // resHandleList.
                tempHandle = GetHandle(toMake.name);
                // The existing handle object adopts the fresh list, so references held by callers
                // keep working, while TakeHandle empties the fresh one.
                toMake.TakeHandle(tempHandle);
                // The throwaway handle is swapped for the original so resHandleList again holds
                // the objects callers own.
                resHandleList.Remove(tempHandle);
                resHandleList.Add(toMake);
            }
        }

        /// <summary>
        /// Splits resourcePath at its last backslash into assembly path and manifest resource name.
        /// Example: C:\app\Client.resources.dll\Client.logo.bmp gives fileName
        /// C:\app\Client.resources.dll and resName Client.logo.bmp.
        /// </summary>
        private object LoadFromAssembly(string clientName, string resourceName, string resourcePath, bool realObject)
        {
            ResourceList resultHere = GetResourceList(clientName);

            // Extract file name
            ResourceSource resToLoad;
            string fileName = resourcePath.Substring(0, resourcePath.LastIndexOf("\\"));
            // Sources are matched by the exact path string stored when the assembly was first
            // loaded.
            resToLoad = resultHere.GetSource(fileName);

            // Check to see if source is loaded or not.
            if (resToLoad == null)
            {
                resToLoad = new ResourceSource();
                resToLoad.name = fileName;
                // A missing or invalid file makes Assembly.LoadFrom throw; the exception reaches
                // the public wrapper, which logs it and returns null.
                resToLoad.assemblyUsed = System.Reflection.Assembly.LoadFrom(resToLoad.name);
                if (resToLoad.assemblyUsed == null)
                {
                    return null;
                }
                // Recording the source lets later loads from the same assembly skip LoadFrom.
                resultHere.AddSource(resToLoad);
            }

            // Extract resource name
            string resName = resourcePath.Substring(resourcePath.LastIndexOf("\\") + 1,
                resourcePath.Length - resourcePath.LastIndexOf("\\") - 1);

            // Load the resource
            Stream resultStream = resToLoad.assemblyUsed.GetManifestResourceStream(resName);

            // The decoded branch chooses Bitmap or Icon from resName's extension, so
            // Client.logo.bmp yields a Bitmap.
            if (realObject)
            {
                return LoadFromStream(resName, resultStream);
            }
            else
            {
                return resultStream;
            }
        }

        /// <summary>
        /// Loads one resource assembly and turns each manifest resource into entries tagged with
        /// lang, returning the source, or null when the file is absent or cannot be loaded. XML
        /// resources are parsed for STRING and REFERENCE definitions; TGA, X, VSH and XGL become
        /// stream references; anything else becomes a decoded-object reference.
        /// </summary>
        private ResourceSource LoadAssemblyResource(string fileName, string lang, ArrayList toFill)
        {
            if(!File.Exists(fileName))
                return null;
            
            Services.LogDebug("Loading Resource File[" + fileName + "]");
            ResourceSource resToLoad = new ResourceSource();

            // Load assembly for resources, if its not there then fail
            try
            {
                resToLoad.name = fileName;
                // Load failures are caught so that a missing or unreadable satellite does not
                // abort GetHandle.
                resToLoad.assemblyUsed = System.Reflection.Assembly.LoadFrom(fileName);
            }
            catch
            {
                resToLoad.assemblyUsed = null;
            }

            if (resToLoad.assemblyUsed == null)
            {
                return null;
            }

            // Retrieve all resource identifiers and create ResourceEntries for every XML found.
            string[] resourceNames = resToLoad.assemblyUsed.GetManifestResourceNames();
            int dotLoc, extLength;
            foreach (string resName in resourceNames)
            {
                dotLoc = resName.LastIndexOf(".") + 1;
                extLength = resName.Length - dotLoc;
                if (resName.Substring(dotLoc, extLength).ToUpper() == "XML")
                {
                    // XML entries use lang as their default language, which a LANG element's ID
                    // can replace.
                    ProcessXMLResourceFile(resToLoad.assemblyUsed.GetManifestResourceStream(resName), lang, toFill);
                }
                else if (resName.Substring(dotLoc, extLength).ToUpper() == "TGA" || 
                         resName.Substring(dotLoc, extLength).ToUpper() == "X"   ||
                         resName.Substring(dotLoc, extLength).ToUpper() == "VSH" ||
                         resName.Substring(dotLoc, extLength).ToUpper() == "XGL")
                {
                    ResourceEntry newStream = new ResourceEntry();
                    // Only the last extension is dropped: "Client.Models.ship.x" is stored as
                    // "Client.Models.ship", so lookups use the name without extension.
                    newStream.ResName = resName.Substring(0, resName.ToUpper().LastIndexOf("."));
                    newStream.ResType = ResTypeEnum.ASSEM_REF_STREAM;
                    // The assembly path and manifest name are joined by a backslash, the form that
                    // LoadFromAssembly splits again at the last backslash.
                    newStream.ResValue = fileName + "\\" + resName;
                    newStream.Language = lang;

                    toFill.Add(newStream);
                }
                else
                {
                    ResourceEntry newRes = new ResourceEntry();
                    newRes.ResName = resName.Substring(0, resName.ToUpper().LastIndexOf("."));
                    newRes.ResType = ResTypeEnum.ASSEM_REF;
                    newRes.ResValue = fileName + "\\" + resName;
                    newRes.Language = lang;

                    toFill.Add(newRes);
                }
            }
            return resToLoad;
        }

        /// <summary>
        /// Collects into a temporary list so entries are added only when the assembly loaded;
        /// AddResEntries throws at the first name and language already present, which aborts
        /// GetHandle.
        /// </summary>
        private bool LoadAssemblyResource(string fileName, string lang, ResourceList toFill)
        {
            // Load in temporary array
            ArrayList tempArray = new ArrayList();
            ResourceSource toAdd = LoadAssemblyResource(fileName, lang, tempArray);

            if (toAdd != null)
            {
                toFill.AddSource(toAdd);
                toFill.AddResEntries(tempArray);

                return true;
            }
            return false;
        }

        /// <summary>
        /// Example: name "Client", default "en-US", current "fr-FR" loads Client.resources.dll
        /// tagged en-US and Client.fr-FR.resources.dll tagged fr-FR. When both cultures are equal,
        /// only the first is loaded. Returns true if either loaded. Relative names resolve against
        /// the process's current directory.
        /// </summary>
        private bool LoadAssemblyResources(string name, ResourceList toFill)
        {
            bool isOkay = false;

            // Load language specific and default specific
            isOkay = LoadAssemblyResource(name + ".resources.dll", defaultCulture.ToString(), toFill);
            // Comparing culture names avoids loading the neutral assembly a second time under the
            // same tag, which AddResEntry would reject as duplicates.
            if (currentCulture.ToString() != defaultCulture.ToString())
                isOkay |= LoadAssemblyResource(name + "." + currentCulture.ToString() + ".resources.dll", currentCulture.ToString(), toFill);
            
            return isOkay;
        }


        /// <summary>
        /// Adds override entries from &lt;name&gt;.overrides.xml and, for a brand, from
        /// &lt;name&gt;.&lt;brand&gt;.resources.dll tagged with the default culture and
        /// &lt;name&gt;.&lt;brand&gt;.&lt;culture&gt;.resources.dll tagged with the current
        /// culture. All of them go to the override list, which ResourceList.GetObject consults
        /// before core entries.
        /// </summary>
        private bool LoadBranding(string name, ResourceList toFill)
        {
            bool success2Load = true;
            bool isOkay = false;

            ArrayList tempArray = new ArrayList();
            string fileName = name + ".overrides.xml";
            // Load Branding Overrides specific to Client
            isOkay = ProcessXMLResourceFile(fileName, tempArray);
            // Override entries are not checked for duplicates, so one name may appear several
            // times; GetObject takes the first current-culture match.
            toFill.AddOverrideEntries(tempArray);

            // The brand-specific files are tried unless currentBrand is exactly the empty string.
            if (currentBrand != "")
            {
                // Load Branding Overrides specific to Brand
                fileName = name + "." + currentBrand + ".resources.dll";
                ResourceSource toAdd = LoadAssemblyResource(fileName, defaultCulture.ToString(), tempArray);
                if (toAdd != null)
                {
                    toFill.AddSource(toAdd);
                    toFill.AddOverrideEntries(tempArray);
                    // success2Load stays true throughout, so this marks the result as loaded.
                    isOkay |= success2Load;
                }

                // Load Branding Overrides for Brand in Local Language
                fileName = name + "." + currentBrand + "." + currentCulture.ToString() + ".resources.dll";
                toAdd = LoadAssemblyResource(fileName, currentCulture.ToString(), tempArray);
                if (toAdd != null)
                {
                    toFill.AddSource(toAdd);
                    toFill.AddOverrideEntries(tempArray);
                    isOkay |= success2Load;
                }
            }

            return isOkay;
        }


        // Load XML Resources
        private bool LoadXMLResources(string name, ArrayList toFill)
        {
            // Reads <name>.resources.xml with the current culture as default language.
            string fileName = name + ".resources.xml";
            return ProcessXMLResourceFile(fileName, toFill);
        }

        // Entry Point for Processing of XML Files
        private bool ProcessXMLResourceFile(string fileName, ArrayList toFill)
        {
            // Entries in the file default to the current culture unless a LANG element names
            // another.
            return ProcessXMLResourceFile(fileName, currentCulture.ToString(), toFill);
        }

        private bool ProcessXMLResourceFile(string fileName, string lang, ArrayList toFill)
        {
            // Returns false for a missing file or a first node that fails to parse.
            if(!File.Exists(fileName))
                return false;

            //Processing operation
            XmlTextReader reader = new XmlTextReader(fileName);

            if (reader == null)
                return false;

            // A null resolver stops the reader from fetching external DTDs or entities that the
            // document references.
            reader.XmlResolver = null;

            // Confirm document formatting by reading in first node
            try { reader.Read(); }
            catch
            {
                return false;
            }

            // The check above consumed the first node and the central routine begins with another
            // Read, so that first node is never inspected.
            return ProcessXMLResourceFile(reader, lang, toFill);
        }

        private bool ProcessXMLResourceFile(Stream toUse, string lang, ArrayList toFill)
        {
            // Processing operation
            XmlTextReader reader = new XmlTextReader(toUse);

            if (reader == null)
                return false;

            // No node is read beforehand here, so the central routine's first Read lands on the
            // stream's first node.
            reader.XmlResolver = null;

            return ProcessXMLResourceFile(reader, lang, toFill);
        }

        // Central Processing Operation

        // Really Stupid Schema
        // Reads Straight Through Looking For
        // LANG ID="CU"
        // ...(NAME)name(/NAME)
        // ...(TYPE)
        // .....any number of
        // .....(STRING value)				value
        // .....(FILE path="")				for bitmap/icon
        // .....(REFERENCE path="")			for any bitmap/icon where there is also an entry
        // ...(/TYPE)
        // (/LANG)

        // Entry Point
        private bool ProcessXMLResourceFile(XmlTextReader reader, string lang, ArrayList toFill)
        {
            string resName, resValue;

            // currentLang starts as lang, is replaced by the ID of an open LANG element, and is
            // restored at its end tag.
            string currentLang = lang;
            // Parse errors propagate to the caller; otherwise the method returns true when the
            // reader reaches the end, even if nothing was added.
            while (reader.Read())
            {
                // Get Name
                if (reader.Name == "LANG")
                {
                    // The start tag carries the ID attribute; the end tag resets the language.
                    if (reader.IsStartElement())
                    {
                        while (reader.MoveToNextAttribute())
                        {
                            if (reader.Name == "ID")
                            {
                                // Validate Language
                                if (reader.Value != currentCulture.ToString()
                                    && reader.Value != defaultCulture.ToString())
                                {
                                    // IDs are compared with culture names such as "en-US"; an ID
                                    // matching neither culture is not adopted, and Skip is called
                                    // instead.
                                    reader.Skip();
                                }
                                else
                                {
                                    currentLang = reader.Value;
                                }
                            }
                        }
                    }
                    else
                    {
                        currentLang = lang;
                    }
                }
                else if (reader.Name == "NAME")
                {
                    // Get Name
                    // XML must be well formatted!!!
                    reader.Read();
                    // Assumes NAME holds a single text node; any other layout gives the wrong name
                    // or an exception.
                    resName = reader.Value;
                    // Move on to Type
                    reader.Read();
                    // ReadEndElement consumes </NAME>, and the following Read steps over one more
                    // node, expected to be whatever separates it from <TYPE>.
                    reader.ReadEndElement();
                    reader.Read();

                    // Determine Type
                    if (reader.Name == "TYPE")
                    {
                        // Only real Types should be handling references now!
                        // Get value(s)
                        while (reader.MoveToNextAttribute())
                        {
                            // Each attribute on TYPE is examined, so one TYPE can yield both a
                            // STRING and a REFERENCE entry.
                            if (reader.Name == "STRING")
                            {
                                resValue = reader.Value;

                                ResourceEntry toAdd = new ResourceEntry();
                                toAdd.ResName = resName;
                                // STRING values are stored as the object itself, and
                                // ResourceList.GetObject returns them as a string.
                                toAdd.ResType = ResTypeEnum.REAL_OBJ;
                                toAdd.ResValue = resValue;
                                toAdd.Language = currentLang;
                                
                                toFill.Add(toAdd);
                            }
                            else if (reader.Name == "REFERENCE")
                            {
                                resValue = reader.Value;

                                if (toFill.Contains(resName) == false)
                                {
                                    // Must be bitmap/icon etc.
                                    if (resValue.ToUpper().IndexOf(".DLL\\") > 0)
                                    {
                                        ResourceEntry toAdd = new ResourceEntry();
                                        toAdd.ResName = resName;
                                        toAdd.ResType = ResTypeEnum.ASSEM_REF;
                                        toAdd.ResValue = resValue;
                                        toAdd.Language = currentLang;

                                        toFill.Add(toAdd);
                                    }
                                    else
                                    {
                                        ResourceEntry toAdd = new ResourceEntry();
                                        toAdd.ResName = resName;
                                        toAdd.ResType = ResTypeEnum.FILE_REF;
                                        toAdd.ResValue = resValue;
                                        toAdd.Language = currentLang;

                                        toFill.Add(toAdd);
                                    }
                                }
                            }
                        }
                        // Move on
                        reader.Read();
                        // Moves past the end of TYPE before the loop's next Read.
                        reader.ReadEndElement();
                    }
                    else
                    {
                        // Not capable, skip to next type
                        reader.Skip();
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// Uses the same extension rule as LoadFromFile but decodes from an open stream; the name
        /// is the manifest resource name, so "Client.logo.bmp" gives "bmp".
        /// </summary>
        private object LoadFromStream(string fileName, Stream toUse)
        {
            // Extension is File Type
            int dotLoc = fileName.LastIndexOf(".") + 1;
            int extLength = fileName.Length - dotLoc;
            string extension = fileName.Substring(dotLoc, extLength);

            // Switch and return appropriate type, bitmap/icon for now since that's all we need yet.
            if (extension.ToUpper() == "BMP" || extension.ToUpper() == "JPG")
            {
                return new Bitmap(toUse);
            }
            if (extension.ToUpper() == "ICO")
            {
                return new Icon(toUse);
            }
            return null;
        }

    }

    // ResServerHandle is just that, a handle to an asset client, when a asset client is destroyed, 
	// so should these handles be.
    public class ResServerHandle
    {
        /// <summary>
        /// The owner serves lookups by name; the list is also set by TakeHandle.
        /// </summary>
        public ResServerHandle(string i_name, ResManager i_owner, ResourceList i_list)
        {
            owner = i_owner;
            resList = i_list;
            name = i_name;
        }

        // Fields
        private ResManager owner;
        /// <summary>
        /// GetObject finds the list through owner by name, not through this field.
        /// </summary>
        private ResourceList resList;
        private string _name;


        // Properties
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        // Methods

        /// <summary>
        /// Takes handle of another asset client
        /// </summary>
        /// <param name="toAttach">Handle to take.</param>
        public void TakeHandle(ResServerHandle toAttach)
        {
            try
            {
                // Moves the list and owner from toAttach, then blanks toAttach's list and name so
                // that only this handle stays bound; this handle keeps its own name, which
                // RefreshHandles ensures matches.
                resList = toAttach.resList;
                owner = toAttach.owner;
                toAttach.resList = null;
                toAttach.name = null;
            }
            catch (Exception e)
            {
                Services.Exception(e);
            }
        }

        /// <summary>
        /// Retrieves an asset of the specified name from the asset client.
        /// </summary>
        /// <param name="objName">Name of the resource to retrieve.</param>
        /// <returns>Resource.</returns>
        public object GetObject(string objName)
        {
            try
            {
                // The private overload throws when nothing is found; this wrapper logs it and
                // returns null.
                return GetObject(objName, true);
            }
            catch (Exception e)
            {
                Services.Exception(e);
                return null;
            }
        }

        public object GetObjectNoOverride(string objName)
        {
            try
            {
                // Skips the override list and returns only core entries.
                return GetObject(objName, false);
            }
            catch (Exception e)
            {
                Services.Exception(e);
                return null;
            }
        }

        /// <summary>
        /// Retrieves an asset of the specified name from the asset client.
        /// </summary>
        /// <param name="objName">Name of the resource to retrieve.</param>
        /// <returns>Resource.</returns>
        private object GetObject(string objName, bool Branding)
        {
            object result = null;

            // The list is looked up by name on every call, so after RefreshHandles the handle sees
            // the rebuilt list.
            ResourceList foundList = owner.GetResourceList(name);
            if (foundList != null)
            {
              result = foundList.GetObject(objName, Branding);
            }
            if (result == null)
            {
                // A missing list, a missing entry and an entry whose loader returned null all end
                // here.
                throw(new System.SystemException("Exception:  Specified resource name " + objName + " not found"));
            }
            return result;
        }
    }

    /// <summary>
    /// Internal representation of a resource file.
    /// </summary>
    public class ResourceSource
    {
        /// <summary>
        /// Path of the assembly file, compared exactly by GetSource and AddSource.
        /// </summary>
        public string name;
        public Assembly assemblyUsed;

        public ResourceSource()
        {
        }
    }

    /// <summary>
    /// Internal representation of a resource entry.
    /// </summary>
    public class ResourceEntry
    {
        public string ResName;
        /// <summary>
        /// A string for REAL_OBJ entries; otherwise the path string that the ResManager loaders
        /// take.
        /// </summary>
        public object ResValue;
        public ResTypeEnum ResType;
        /// <summary>
        /// Culture name such as "en-US", compared exactly with the manager's current and default
        /// cultures.
        /// </summary>
        public string Language;

        // Constructor
        public ResourceEntry()
        {
        }
    }
    /// <summary>
    /// List of resources for a specific asset client, really internal only.
    /// </summary>
    public class ResourceList
    {
        // Constructor
        public ResourceList(ResManager i_resServer, string i_name, string i_path)
        {
            _listName = i_name;
            currentPath = i_path;
            resList = new ArrayList();
            resOverrideList = new ArrayList();
            resSourceList = new ArrayList();
            // Back-reference used for culture comparisons and for loading referenced objects.
            resServer = i_resServer;
        }

        // Fields
        private string _listName;
        private string currentPath;
        /// <summary>
        /// Core entries, filled from the client's resource assemblies.
        /// </summary>
        private ArrayList resList;
        /// <summary>
        /// Branding entries, searched first by GetObject when Branding is true.
        /// </summary>
        private ArrayList resOverrideList;
        private ResManager resServer;
        private ArrayList resSourceList;


        // Properties
        public string listName
        {
            get { return _listName; }
        }


        // Methods
        public void CloseSources()
        {
            // Only forgets the recorded sources; entries stay until ClearEntries.
            resSourceList.Clear();
        }

        public void ClearEntries()
        {
            // Clears core entries only; the override list is left as is.
            resList.Clear();
        }

        public int GetResEntryCount()
        {
            return resList.Count;
        }

        public void AddResEntry(ResourceEntry toAdd)
        {
            // The check spans both lists and compares names case-sensitively, while GetObject
            // matches names case-insensitively.
            if (Contains(toAdd.ResName, toAdd.Language))
            {
                throw(new Exception("Resource already added! (duplicate)"));
            }
            resList.Add(toAdd);
        }

        public void AddResEntries(ArrayList toAdd)
        {
            foreach(ResourceEntry theEntry in toAdd)
            {
                AddResEntry(theEntry);
            }
        }

        public void AddOverrideEntries(ArrayList toAdd)
        {
            foreach(ResourceEntry theEntry in toAdd)
            {
                AddOverrideEntry(theEntry);
            }
        }

        public void AddOverrideEntry(ResourceEntry toAdd)
        {
            // Override entries are appended without a duplicate check.
            resOverrideList.Add(toAdd);
        }

        public bool Contains(string toCheck, string langToCheck)
        {
            foreach(ResourceEntry theEntry in resOverrideList)
            {
                if (theEntry.ResName == toCheck && theEntry.Language == langToCheck)
                {
                    return true;
                }
            }
            foreach(ResourceEntry theEntry in resList)
            {
                if (theEntry.ResName == toCheck && theEntry.Language == langToCheck)
                {
                    return true;
                }
            }
            return false;
        }

        public ResourceSource GetSource(string sourceName)
        {
            foreach(ResourceSource theEntry in resSourceList)
            {
                if (theEntry.name == sourceName)
                {
                    return theEntry;
                }
            }
            return null;
        }

        public void AddSource(ResourceSource toAdd)
        {
            // When a source is already recorded under the same path, the new one is dropped.
            foreach(ResourceSource theEntry in resSourceList)
            {
                if (theEntry.name == toAdd.name)
                {
                    return;
                }
            }
            resSourceList.Add(toAdd);
        }

        /// <summary>
        /// Example: current fr-FR, default en-US, override list holding logo for en-US then fr-FR;
        /// the en-US entry is remembered, then the fr-FR entry wins and ends the scan. Core entries
        /// are searched only when no override matched, with the same rule.
        /// </summary>
        public object GetObject(string resName, bool Branding)
        {
            ResourceEntry toUse = null;
            if (Branding)
            {
                foreach (ResourceEntry toCheck in resOverrideList)
                {
                    // Check for current language specific first
                    if (toCheck.ResName.ToUpper() == resName.ToUpper()
                        && toCheck.Language == resServer.currentCulture.ToString())
                    {
                        toUse = toCheck;
                        break;
                    }
                    else if (toCheck.ResName.ToUpper() == resName.ToUpper()
                        && toCheck.Language == resServer.defaultCulture.ToString())
                    {
                        // Load if we find it and toUse is still null
                        // No break because we want to check for locals first
                        toUse = toCheck;
                    }
                }
            }
            // With Branding false the override list is never read.
            if (toUse == null)
            {
                foreach (ResourceEntry toCheck in resList)
                {
                    // Check for current language specific first
                    if (toCheck.ResName.ToUpper() == resName.ToUpper()
                        && toCheck.Language == resServer.currentCulture.ToString())
                    {
                        toUse = toCheck;
                        break;
                    }
                    else if (toCheck.ResName.ToUpper() == resName.ToUpper()
                        && toCheck.Language == resServer.defaultCulture.ToString())
                    {
                        // Load if we find it and toUse is still null
                        // No break because we want to check for locals first
                        toUse = toCheck;
                    }
                }
            }

            // Check for any entries
            if (toUse == null)
                return null;

            // The entry type decides the loader; a loader returning null makes
            // ResServerHandle.GetObject report the name as not found.
            switch (toUse.ResType)
            {
                case ResTypeEnum.ASSEM_REF_STREAM:
                    {
                        // Returns the raw manifest stream without decoding.
                        return resServer.LoadStreamFromAssembly(listName, toUse.ResName, (string)toUse.ResValue);
                    }
                case ResTypeEnum.ASSEM_REF:
                    {
                        return resServer.LoadFromAssembly(listName, toUse.ResName, (string)toUse.ResValue);
                    }
                case ResTypeEnum.FILE_REF:
                    {
                        return resServer.LoadFromFile((string)toUse.ResValue);
                    }
                case ResTypeEnum.REAL_OBJ:
                    {
                        return toUse.ResValue;
                    }
            }
            return null;
        }
    }

    // Enum for type of resource entry saying what kind of stuff it is.
    public enum ResTypeEnum
    {
        /// <summary>
        /// Bitmap or Icon decoded from an assembly; the value is assembly path and resource name
        /// joined by a backslash.
        /// </summary>
        ASSEM_REF = 0,
        /// <summary>
        /// Raw manifest stream from an assembly, with the same value form.
        /// </summary>
        ASSEM_REF_STREAM = 1,
        /// <summary>
        /// Bitmap or Icon read from a file path.
        /// </summary>
        FILE_REF = 2,
        /// <summary>
        /// Value stored in the entry, returned as is.
        /// </summary>
        REAL_OBJ = 3
    }
}

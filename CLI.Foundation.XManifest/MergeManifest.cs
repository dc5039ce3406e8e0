/*
 * Builds one combined manifest from the package manifests registered under the machine-wide
 * Packages key. ReadManifest first fills the static ManifestFileList_ through
 * GetFullPathsForAllManifestFiles. It then passes each file, in registry order, to Merge, which
 * carries the accumulated root element through its ref parameter. The first file becomes the base,
 * each later file takes in the accumulated nodes, and MergeNodes then folds same-named siblings
 * together. The final document is written to the local application data folder.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;
using Microsoft.Win32;

using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
    public class MergeManifest
    {
        #region Member data
        static readonly string MANIFEST = XManifest.XML;
        static readonly string PACKAGES = "Packages";
        static readonly string NAME = "Name";
        static readonly string LOCATION = "Location";
        static readonly string Software_Name = "software";
        static readonly string Software_Wow6432Node_Name = "software\\wow6432node";
        static List<string> ManifestFileList_ = new List<string>();
        #endregion


        #region Public methods
        public MergeManifest() { }

        /// <summary>
        /// Always returns true, because a missing list or a file that fails to load or merge is
        /// only logged. A failing file leaves rootNode and doc at the last good merge, so later
        /// files build on that result.
        /// </summary>
        public static bool ReadManifest()
        {
            // ManifestFileList_ is static and is only ever appended to, so paths gathered by
            // earlier calls stay in the list.
            if (GetFullPathsForAllManifestFiles(PACKAGES) && ManifestFileList_.Count > 0)
            {
                XmlNode rootNode = null;
                XmlDocument doc = null;

                foreach (String file in ManifestFileList_)
                {
                    try
                    {
                        doc = Merge(ref rootNode, file);
                    }
                    catch(Exception e)
                    {
                        LogMessages.LogError("Failed to merge manifest file: " + file + " with exception: " + e.Message);
                    }
                }

                // a component starting beside this one may be reading the manifest: it is written only when the packages merge into another one
                string manifest = LOG.Foundation.Services.LocalAppDataPath + MANIFEST;
                // The comparison uses the whole text, so even a one-character difference causes a
                // rewrite, while identical content leaves the file untouched.
                if (doc != null && (!System.IO.File.Exists(manifest) || System.IO.File.ReadAllText(manifest) != doc.OuterXml))
                {
                    System.IO.File.WriteAllText(manifest, doc.OuterXml);
                }
            }
            else
            {
                LogMessages.LogError("No manifest file was found!");
            }

            return true;
        }         
       #endregion

        #region private methods

        /// <summary>
        /// Appends Location\Name.xml for every subkey that has both string values; for example,
        /// Location D:\pkg and Name core give D:\pkg\core.xml. It returns true once the key has
        /// been opened and walked. Subkeys missing either value are skipped, and registry errors on
        /// the key itself are swallowed and give false.
        /// </summary>
        private static bool GetFullPathsForAllManifestFiles(string keyName)
        {
            if (null == keyName)
            {
                LogMessages.ReportNullArgumentAndThrowException("keyName");
            }

            bool b = false;

            string key = "Software\\PRIRETIA\\ACE\\" + keyName;
            // Same 64-bit redirection as the fingerprint lookup: the path is lower-cased and
            // software is replaced by software\wow6432node.
            if (IntPtr.Size == 8)
            { // 64-bit architecture.
                key = key.ToLower(CultureInfo.InvariantCulture);
                if (!key.Contains(Software_Wow6432Node_Name))
                {
                    key = key.Replace(Software_Name.ToLower(CultureInfo.InvariantCulture), Software_Wow6432Node_Name.ToLower(CultureInfo.InvariantCulture));
                }
            }
            RegistryKey regPath = Registry.LocalMachine.OpenSubKey(key);

            try
            {
                if (regPath != null)
                {
                    foreach (string sName in regPath.GetSubKeyNames())
                    {
                        RegistryKey child = regPath.OpenSubKey(sName);

                        try
                        {
                            string str = child.GetValue(NAME) as string;
                            string pathStr = child.GetValue(LOCATION) as string;

                            if ((pathStr != null) && (str != null))
                            {
                                ManifestFileList_.Add(pathStr + "\\" + str + ".xml");
                            }
                        }
                        catch (Exception ex)
                        {
                            LogMessages.Exception(ex);
                        }
                        finally
                        {
                            if (child != null)
                            {
                                child.Close();
                            }
 
                        }
                    }//end foreach
                    b = true;
                }
            }
            catch (ArgumentNullException) { }
            catch (ArgumentException) { }
            catch (System.Security.SecurityException) { }
            catch (ObjectDisposedException) { }
            catch (UnauthorizedAccessException) { }
            catch (System.IO.IOException) { }
            finally
            {
                if (regPath != null)
                {
                    regPath.Close();
                }
            }

            return b;
        }

        /// <summary>
        /// On the first call it loads fileName, makes that root element the accumulated root and
        /// returns the document without merging. Later calls load the file fresh and append deep
        /// copies of the accumulated root's children after the file's own children. They then merge
        /// same-named siblings at the top two levels and hand the new root back through rootNode.
        /// </summary>
        private static XmlDocument Merge(ref XmlNode rootNode, string fileName)
        {
            if (null == fileName)
            {
                LogMessages.ReportNullArgumentAndThrowException("fileName");
            }

            XmlDocument doc2 = null;
            XmlNode tempNode2 = null;

            if (rootNode == null)
            {
                doc2 = new XmlDocument();
                // With a null resolver, loading resolves no external entities or DTDs.
                doc2.XmlResolver = null;
                doc2.Load(fileName);
                rootNode = doc2.DocumentElement;
                return doc2;
            }

            doc2 = new XmlDocument();
            doc2.XmlResolver = null;
            doc2.Load(fileName);

            foreach (XmlNode node in rootNode.ChildNodes)
            {
                XmlNode tempNode1 = node.CloneNode(true);
                // A node from another document must be imported before AppendChild accepts it.
                doc2.DocumentElement.AppendChild(doc2.ImportNode(tempNode1, true));
            }

            tempNode2 = doc2.DocumentElement;

            // MergeNodes may remove the node at index i. When the child count drops, i steps back
            // so the sibling that moved into slot i is still visited. Example: children [a, b] are
            // both named x but differ in content; a is folded into b and removed, the count goes
            // from 2 to 1, i returns to 0, and b is then checked on its own.
            for (int i = 0; i < tempNode2.ChildNodes.Count; i++)
            {
                int count = tempNode2.ChildNodes.Count;
                MergeNodes(tempNode2.ChildNodes[i]);
                if (tempNode2.ChildNodes.Count < count)
                {
                    i--;
                }
            }

            // The second pass does the same for the root's grandchildren; deeper levels are not
            // merged.
            for (int i = 0; i < tempNode2.ChildNodes.Count; i++)
            {
                for (int j = 0; j < tempNode2.ChildNodes[i].ChildNodes.Count; j++)
                {
                    int count = tempNode2.ChildNodes[i].ChildNodes.Count;
                    MergeNodes(tempNode2.ChildNodes[i].ChildNodes[j]);
                    if (tempNode2.ChildNodes[i].ChildNodes.Count < count)
                    {
                        j--;
                    }
                }
            }

            rootNode = doc2.DocumentElement;

            return doc2;
        }

        /// <summary>
        /// Scans siblings from index 0 for the first one that is not named location, has a name
        /// attribute equal to this node's, and has different inner XML. It copies this node's
        /// non-location children into that sibling and removes this node. Every sibling compared
        /// must carry a name attribute. Location nodes, and nodes whose same-named siblings all
        /// have the same inner XML, stay where they are.
        /// </summary>
        private static void MergeNodes(XmlNode xmlNode)
        {
            if (null == xmlNode)
            {
                LogMessages.ReportNullArgumentAndThrowException("xmlNode");
            }

            if (xmlNode.Name == "location")
            {
                return;
            }

            if (xmlNode.ParentNode != null)
            {
                for (int i = 0; i < xmlNode.ParentNode.ChildNodes.Count; ++i)
                {
                    if ((xmlNode.ParentNode.ChildNodes[i].Name != "location") && (xmlNode.Attributes["name"].Value == xmlNode.ParentNode.ChildNodes[i].Attributes["name"].Value) && (xmlNode.InnerXml != xmlNode.ParentNode.ChildNodes[i].InnerXml))
                    {
                        foreach (XmlNode n in xmlNode.ChildNodes)
                        {
                            if (n.Name != "location")
                            {
                                // Only child nodes are copied; the removed node's own attributes
                                // are not carried over.
                                xmlNode.ParentNode.ChildNodes[i].AppendChild(n.Clone());
                            }
                        }

                        // The method returns straight after the removal because the parent's child
                        // list has shifted under the index loop.
                        xmlNode.ParentNode.RemoveChild(xmlNode);

                        return;
                    }
                                    }
            }
        }

        /// <summary>
        /// Does the same folding as MergeNodes, but into every matching sibling instead of only the
        /// first, and it expects xNode to have a parent.
        /// </summary>
        private static void Find(XmlNode xNode)
        {
            if (null == xNode)
            {
                LogMessages.ReportNullArgumentAndThrowException("xNode");
            }

            if (xNode.Name == "location")
            {
                return;
            }

            foreach (XmlNode n in xNode.ParentNode.ChildNodes)
            {
                if ((n.Name != "location") && (xNode.Attributes["name"].Value == n.Attributes["name"].Value) && (xNode.InnerXml != n.InnerXml))
                {
                    foreach (XmlNode m in xNode.ChildNodes)
                    {
                        if (m.Name != "location")
                        {
                            n.AppendChild(m.Clone());
                        }
                    }

                    xNode.ParentNode.RemoveChild(xNode);
                }

            }
        }
        #endregion

    }//end MergeManifest   
}

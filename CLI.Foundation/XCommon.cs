using System;

namespace VELVIVEX.CLI.Foundation
{
    /// <summary>
    /// What every manifest entry (component, caste, aspect) carries: its name, company, filter and multiInstance.
    /// </summary>
    [Serializable]
    public class XCommon
    {
        public readonly string Name;
        public readonly string Company;
        public readonly string Filter;
        public readonly string MultiInstance;

        public XCommon(string name, string company, string filter, string multiInstance)
        {
            Name = name;
            Company = company;
            Filter = filter;
            MultiInstance = multiInstance;
        }

        public XCommon(XCommon x)
            : this(x.Name, x.Company, x.Filter, x.MultiInstance)
        {
        }
    }

    /// <summary>
    /// The file and extension of a manifest location element.
    /// </summary>
    [Serializable]
    public sealed class XCommon2
    {
        public readonly string File;
        public readonly string Ext;

        public XCommon2(string file, string ext)
        {
            File = file;
            Ext = ext;
        }
    }

    /// <summary>
    /// Where a component, caste or aspect lives: a file name without extension, its extension, and whether it is a helper library.
    /// </summary>
    [Serializable]
    public sealed class XLocation
    {
        public readonly string File;
        public readonly string Ext;
        public readonly bool IsHelper;

        public XLocation()
            : this("", "", false)
        {
        }

        public XLocation(XCommon2 x)
            : this(x.File, x.Ext, false)
        {
        }

        public XLocation(string file, string ext, bool helper)
        {
            File = file;
            Ext = ext;
            IsHelper = helper;
        }
    }
}

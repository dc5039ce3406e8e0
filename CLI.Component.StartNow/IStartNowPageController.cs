namespace VELVIVEX.CLI.Component.StartNow
{
    /// <summary>
    /// A page in the quick-start window supplies its description and whether it is supported, and
    /// can reset itself to defaults.
    /// </summary>
    public interface IStartNowPageController
    {
       /// <summary>Gets page item description.</summary>
       string PageDescription { get; }

       /// <summary>Returns true if the current component is supported, otherwise false.</summary>
       bool IsSupported { get; }

       /// <summary>Sets to the default component state.</summary>
       void SetDefaults();
    }
}

using System;
using System.Collections.Generic;
using System.Windows;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;

namespace VELVIVEX.CLI.Component.Dashboard.Shared.Private
{
/// <summary>
/// Base for page controllers; builds a page's merged resources from its dictionary URIs plus the
/// optional dictionary from DoAspectDictionary.
/// </summary>
public abstract class DBAspectViewModelController:VELVIVEX.CLI.Component.Client.Shared.Private.BaseViewModelController<DBPageViewModel>, IDBAspectViewModelController
{    
    private List<String> AspectDictionariesStrings_;
    private DBSelectorViewModel DBSelectorViewModel_;
    
    public DBSelectorViewModel DBSelectorViewModel 
    {
        get { return DBSelectorViewModel_; }
        set { DBSelectorViewModel_  = value; }
    }
    
    public virtual void RefreshSelectorViewModel()
    {}

    /// <summary>
    /// Builds a fresh wrapper dictionary on each call, so every caller gets its own parent for the
    /// merged dictionaries.
    /// </summary>
    public ResourceDictionary AspectDictionary()
    {
        ResourceDictionary newDictionary = new ResourceDictionary();
        ResourceDictionary subDictionary;
        // Called before the URI dictionaries load, but merged after them, so its keys take
        // precedence over theirs.
        ResourceDictionary ret = DoAspectDictionary();

        if (AspectDictionariesStrings_ != null)
        {
            foreach (String aspectDictionaryString in AspectDictionariesStrings_)
            {
                // A URI that fails to load is logged and skipped; the remaining dictionaries still
                // load.
                try
                {
                    subDictionary = new ResourceDictionary();
                    subDictionary.Source = new Uri(aspectDictionaryString, UriKind.RelativeOrAbsolute);
                    // Add the sub dictionary to a place holder dictionary, this will protect us from
                    // invalid Merged Dictionaries exeptions caused by many dictionaries trying to use the same parent.
                    try
                    {
                        newDictionary.MergedDictionaries.Add(subDictionary);
                    }
                    catch (InvalidOperationException e)
                    {
                        LogMessages.LogError(e.Message);

                        //The first attempt failed - unfortunately we have no idea why as it's not for sure
                        //that this is happening because of a failure of the immediate previous operation
                        //but ignoring it would crash the Dashboard so we will do this second attempt
                        try
                        {
                            newDictionary.MergedDictionaries.Add(subDictionary);
                        }
                        catch (InvalidOperationException e2)
                        {
                            LogMessages.LogError(e2.Message);
                            // The rethrow lands in the outer catch, so even a second failure only
                            // skips this dictionary.
                            throw e2;
                        }
                    }
                }
                catch (Exception e)
                {
                    LogMessages.Exception(e, "DBAspectVMController Resource Dictionary Load Exception: " + aspectDictionaryString);
                }
            }
        }

        // Unlike the URI dictionaries, a second failure here is rethrown to the caller.
        if (ret != null)
        {
            // Add the secondary dictionary onto the returned dictionary.
            // The secondary dictionary should always come from a signed source in the plugin- and will not be signed just for that aspect
            try
            {
                newDictionary.MergedDictionaries.Add(ret);
            }
            catch (InvalidOperationException e)
            {
                LogMessages.LogError(e.Message);

                //The first attempt failed - unfortunately we have no idea why as it's not for sure
                //that this is happening because of a failure of the immediate previous operation
                //but ignoring it would crash the Dashboard so we will do this second attempt
                try
                {
                    newDictionary.MergedDictionaries.Add(ret);
                }
                catch (InvalidOperationException e2)
                {
                    LogMessages.LogError(e2.Message);

                    throw e2;
                }

            }
        }

        return newDictionary;
    }
    
    /// <summary>
    /// Subclasses may return an extra dictionary; null means none.
    /// </summary>
    protected virtual ResourceDictionary DoAspectDictionary()
    {
        return null;
    }

    public virtual AdapterStateChangeOption AdapterStateChangePolicy
    {
        get { return AdapterStateChangeOption.Default; }
    }

    public virtual bool PageScopeLevelCompare(IDBAspectViewModelController pageIDBAspectViewModelController)
    {
        return false;
    }
    /// <summary>
    /// Show and Hide go through DoShow and DoHide; the two-page overloads fall back to the one-page
    /// versions unless overridden.
    /// </summary>
    public virtual void Show(IDBTreePage pageToShow)
    {
        DoShow(pageToShow);
    }

    public virtual void Hide(IDBTreePage pageToHide)
    {
        DoHide(pageToHide);
    }

    public virtual void Show(IDBTreePage pageToShow, IDBTreePage pageToHide)
    {
        DoShow(pageToShow, pageToHide);
    }

    public virtual void Hide(IDBTreePage pageToHide, IDBTreePage pageToShow)
    {
        DoHide(pageToHide, pageToShow);
    }

    public virtual void SetAnchor(IDBTreePageAnchor anchor)
    {

    }

    // Default do nothing PreApply/PreCancel, override to add any functionality you need
    public virtual void PreApply() {}
    
    public virtual void PreCancel() {}

    public virtual AllowRenavigateResult AllowReNavigate
    {
        get
        {
            return AllowRenavigateResult.Yes;
        }
    }

    public virtual bool AllowShowWhenDirty
    {
        get { return true; }
    }

    public virtual CanNavigateResult CanNavigate
    {
        get 
        { 
            return CanNavigateResult.Yes; 
        }
    }

    public virtual void DashboardClosing() { }

    public virtual bool Persistable
    {
        get { return true; }
    }

    public virtual bool AvailableForRecommendedLinks
    {
        get { return true; }
    }

    protected virtual void DoShow(IDBTreePage pageToShow, IDBTreePage pageToHide)
    {
        DoShow(pageToShow);
    }

    protected virtual void DoHide(IDBTreePage pageToHide, IDBTreePage pageToShow)
    {
        DoHide(pageToHide);
    }

    protected abstract void DoShow(IDBTreePage pageToShow);
    protected abstract void DoHide(IDBTreePage pageToHide);

    /// <summary>
    /// The list is kept by reference, so later changes by the caller alter what AspectDictionary
    /// loads.
    /// </summary>
    protected DBAspectViewModelController(DBPageViewModel dbPageViewModel, List<String> aspectDictionaries, string name, BaseViewModelController parent)
        : base(dbPageViewModel, name, parent)
    {
            AspectDictionariesStrings_ = aspectDictionaries;
    }

    /// <summary>
    /// An empty list means only the DoAspectDictionary result is merged.
    /// </summary>
    protected DBAspectViewModelController(DBPageViewModel dbPageViewModel, string name, BaseViewModelController parent)
        : base(dbPageViewModel, name, parent)
    {
            AspectDictionariesStrings_ = new List<string>();
    }

}

/// <summary>
/// Base for selector controllers; adds nothing beyond the protected constructor.
/// </summary>
public class DBSelectorViewModelController<TViewModel>:BaseViewModelController<TViewModel>    
    where TViewModel : IViewModel
{
    protected DBSelectorViewModelController(TViewModel viewModel, string name, BaseViewModelController parent)
        : base(viewModel, name, parent) { }
}

}

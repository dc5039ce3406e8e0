namespace VELVIVEX.CLI.Foundation {
   /// <summary>
   /// The notifier delegate for all
   /// aspect value changes
   /// </summary>
	public delegate void NotifyAspectValueChanges(SAspect newSAspect);
   /// <summary>
   /// The notifier delegate for 
   /// adapter value changes
   /// </summary>
   public delegate void NotifyAdapterValueChanges(SAdapter newSAdapter);

   /// <summary>
   /// The notifier delegate for
   /// state changed - used for denoting
   /// when an active adapter has changed
   /// </summary>
   public delegate void NotifyAdapterStateChanges(SAdapter newSAdapter);

   /// <summary>
   /// The notifier delegate for
   /// adapter updated - used for denoting
   /// when an active adapter needs to update
   /// it's ui
   /// </summary>
   public delegate void NotifyAdapterUpdatedChanges(SAdapter newSAdapter);

   /// <summary>
   /// The notifier delegate for all
   /// caste value changes
   /// </summary>
   public delegate void NotifyCasteValueChanges(SCaste newSCaste);

   /// <summary>
   /// The notifier delegate for casting udpated
   /// </summary>
   public delegate void NotifyCasteValueUpdated(SCaste newSCaste);

   /// <summary>
   /// The delegate for language changing in the interface foor the Translations
   /// </summary>
   public delegate void NotifyLanguageChanged(Tongue newTranslation);

   /// <summary>
   /// The delegate to denote a change in adapter state - which
   /// is a CLI COMPONENT (Main, Registration, Adapter, DAS)
   /// onto the state
   /// </summary>
   public delegate void NotifyComponentChanges();
   /// <summary>
   /// The delegate to denote a change in adapter state - which
   /// is a CLI COMPONENT (Main, Registration, Adapter, DAS)
   /// onto the state
   /// </summary>
   public delegate void NotifyComponentUpdated();

   /// <summary>
   /// The delegate to notify that a component
   /// is exiting
   /// </summary>
   public delegate void NotifyComponentExiting();



}

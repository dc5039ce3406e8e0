/*
 * Holds the observable list of FetInfo rows that the page binds to. PopulateAspect builds the list
 * the first time it receives a non-null aspect. On later calls it updates the existing rows in
 * place and then raises a change for Fets. It also sets the static FetInfo.SFuelFets shared by
 * every row, which the rows' computed properties and checkbox setter read.
 */
using System;
using System.Collections.ObjectModel;
using VELVIVEX.CLI.Aspect.Fets.Fuel.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Aspect.Fets.Fuel.Dashboard
{
    /// <summary>
    /// This class holds the Fet information
    /// that is bound to some of the ViewControls of the View...
    /// </summary>
    public class DB_FuelFetsPageViewModel : DBPageViewModel
    {
        /// <summary>
        /// Stays null until PopulateAspect gets a non-null aspect; that null is what selects
        /// building the list versus updating it.
        /// </summary>
        private ObservableCollection<FetInfo> Fets_;
        public ObservableCollection<FetInfo> Fets
        {
            get { return Fets_; }
            set
            {
                Fets_ = value;
                OnPropertyChanged("Fets");
            }
        }

        private SFuelFets SFuelFets = null;

        public DB_FuelFetsPageViewModel(string name) 
            : base(name)
        {
        }

        public sealed override void Destroy()
        {
        }

        internal void PopulateAspect(SFuelFets newSCCAA)
        {
            SFuelFets = newSCCAA;
            if (SFuelFets != null)
            {
                // The property is static, so this points every FetInfo, old and new, at this
                // aspect. It is set before rows are built so their constructors raise binding
                // notifications.
                FetInfo.SFuelFets = SFuelFets;

                if (Fets_ == null)
                {
                    // Assigned to the field directly, so no notification fires here; the single
                    // OnPropertyChanged below announces the filled list.
                    Fets_ = new ObservableCollection<FetInfo>();

                    // With NumberOfFets current at 3, this builds rows 0, 1 and 2, each starting
                    // checked according to that fet's ACWant.Requested.
                    for (int i = 0; i < SFuelFets.NumberOfFets.Value.Current; i++)
                    {
                        FetInfo newFet = new FetInfo(i, 
                                                    SFuelFets.GetFets(i).Name.Current, 
                                                    SFuelFets.GetFets(i).Description.Current, 
                                                    SFuelFets.GetFets(i).ACWant.Requested,
                                                    SFuelFets.GetFets(i).VisibleToAnyone);
                        Fets_.Add(newFet);
                    }
                }
                else 
                {
                    // The row count is fixed after the first build; an aspect reporting, say, 4
                    // fets against 3 rows throws instead of resizing the list.
                    if (SFuelFets.NumberOfFets.Value.Current != Fets_.Count)
                        throw new ArgumentException("newSCCAA");

                    for (int i = 0; i < SFuelFets.NumberOfFets.Value.Current; i++)
                    {
                        // Updating in place keeps the same row objects, so existing bindings stay
                        // attached; each UpdateFetInfo raises its own notifications.
                        Fets[i].UpdateFetInfo(i, 
                                             SFuelFets.GetFets(i).Name.Current, 
                                             SFuelFets.GetFets(i).Description.Current, 
                                             SFuelFets.GetFets(i).ACWant.Requested,
                                             SFuelFets.GetFets(i).VisibleToAnyone);
                    }
                }

                OnPropertyChanged("Fets");
            }
        }
    }
}

/*
 * Represents one row per fet on the page. Each row stores a copy of the fet's name, description
 * and checked state plus its serial number. Enabled and visibility are computed on every read from
 * the static SFuelFets entry at that serial number. The checkbox setter flips the stored state,
 * writes it to both the AC and DC requested wants and passes the aspect to Put. The static aspect
 * is shared by every row and is set by the page view model before rows are built or updated.
 */
using System.Windows;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.Fets.Fuel.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Aspect.Fets.Fuel.Dashboard
{
    /// <summary>
    /// Small View Model class to hold information for a Fet
    /// </summary>
    public class FetInfo : DBPageViewModel
    {

        #region private data member

        /// <summary>
        /// Names of the aspect-derived properties, raised after construction or update so bound
        /// controls read them again from the aspect.
        /// </summary>
        private static readonly string[] FuelFets_BindingLists = new string[]{"Fet_IsEnabled", 
                                                                      "Fet_Visibility",
                                                                      "Fet_IsChecked"};
        /// <summary>
        /// Index passed to SFuelFets.GetFets; it is the only link between a row and its entry in
        /// the aspect.
        /// </summary>
        private int SerialNumber_;
        private string FetName_;
        private string FetDescription_;
        private bool FetState_;
        private bool FetVisibility_;
        /// <summary>
        /// A single static field shared by all instances, so pointing it at a new aspect affects
        /// every existing row.
        /// </summary>
        private static SFuelFets SFuelFets_ = null;
        #endregion

        #region public Properties

        public static SFuelFets SFuelFets
        {
            get { return SFuelFets_; }
            set { SFuelFets_ = value; }
        }

        public int SerialNumber
        {
            get { return SerialNumber_; }
            set { SerialNumber_ = value; }
        }

        public string FetName
        {
            get { return FetName_; }
            set { FetName_ = value; }
        }

        public string FetDescription
        {
            get { return FetDescription_; }
            set { FetDescription_ = value; }
        }

        public bool FetState
        {
            get { return FetState_; }
            set { FetState_ = value; }
        }

        #endregion
        #region public Normal Methods
        /// <summary>
        /// Returns true when no aspect is set; otherwise it returns that fet's Active flag, read
        /// fresh on each get.
        /// </summary>
        public bool Fet_IsEnabled 
        { 
            get 
            { 
                bool Ret = true;
                if (SFuelFets!=null &&
                    !SFuelFets.GetFets(SerialNumber_).Active)
                {
                    Ret = false;
                }
                return Ret; 
            } 
        }

       

        /// <summary>
        /// Returns Visible when no aspect is set; otherwise the value depends on the aspect at read
        /// time.
        /// </summary>
        public Visibility Fet_Visibility
        {
            get
            {
                Visibility Ret = Visibility.Visible;
                // Reads the aspect's VisibleToPRIRETIA for this fet; the stored FetVisibility_
                // flag is not used.
                if (SFuelFets!=null &&
                    (!SFuelFets.GetFets(SerialNumber_).VisibleToPRIRETIA) )
                {
                    Ret = Visibility.Collapsed;
                }
                return Ret;
            } 
        }

        public FetInfo(int serialNumberInput, 
                       string FetNameInput,
                       string FetDescriptionInput,
                       bool FetStateInput,
                       bool FetVisibilityInput)
            :base("FetInfo")
        {
            this.SerialNumber_ = serialNumberInput;
            this.FetName_ = FetNameInput;
            this.FetDescription_ = FetDescriptionInput;
            this.FetState_ = FetStateInput;
            this.FetVisibility_ = FetVisibilityInput;

            // With no aspect set, no notifications are raised; the getters would then report
            // enabled and visible.
            if (SFuelFets != null)
            {
                foreach (string member in  FuelFets_BindingLists)
                {
                    OnPropertyChanged(member);
                }
            }
        }

        internal void UpdateFetInfo(int serialNumberInput,
                                    string FetNameInput,
                                    string FetDescriptionInput,
                                    bool FetStateInput,
                                    bool FetVisibilityInput)
        {
            // The serial number is overwritten as well, so a row follows whatever index it is
            // given; PopulateAspect passes each row's own position.
            this.SerialNumber_ = serialNumberInput;
            this.FetName_ = FetNameInput;
            this.FetDescription_ = FetDescriptionInput;
            this.FetState_ = FetStateInput;
            this.FetVisibility_ = FetVisibilityInput;

            if (SFuelFets != null)
            {
                foreach (string member in FuelFets_BindingLists)
                {
                    OnPropertyChanged(member);
                }
            }
        }
        /// <summary>
        /// The getter returns the stored state, which only changes through this setter or
        /// UpdateFetInfo, not by reading the aspect.
        /// </summary>
        public bool Fet_IsChecked
        {
            get
            {
                return FetState_;
            }
            set
            {
                // With no aspect, the click is dropped and the stored state stays as it was.
                if (SFuelFets == null)
                {
                    return;
                }
                // The incoming value is not used; the state is toggled. For example, stored false
                // becomes true, both ACWant and DCWant Requested become true, and Put then
                // receives the aspect.
                FetState_ = !FetState_;
                SFuelFets.GetFets(SerialNumber_).ACWant.Requested = FetState_;
                SFuelFets.GetFets(SerialNumber_).DCWant.Requested = FetState_;
                Put(SFuelFets);
            }
        }

        public sealed override void Destroy()
        {
        }

        #endregion

    }
}

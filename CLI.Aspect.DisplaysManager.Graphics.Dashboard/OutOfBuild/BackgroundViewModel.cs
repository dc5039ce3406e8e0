namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;

    public class BackgroundViewModel : VELVIVEX.CLI.Component.Dashboard.Shared.Private.DBPageViewModel
    {
        /// <summary>
        /// Gets or sets the picked grids list.
        /// </summary>
        /// <value>
        /// The picked grids list.
        /// </value>
        public System.Collections.Generic.List<ArrangeGrid> PickedGridsList
        {
            get
            {
                return this.PickedGridsList_;
            }

            set
            {
                // Notification fires only when the list is replaced. Adding or removing items in
                // place reaches no bound view, so assign a new list for the change to show.
                this.PickedGridsList_ = value;
                this.OnPropertyChanged("PickedGridsList");
            }
        }

        /// <summary>
        /// Gets or sets the background W left.
        /// </summary>
        /// <value>
        /// The background W left.
        /// </value>
        public int BGWLeft
        {
            get
            {
                return this.BGViewLeft_;
            }

            set
            {
                // Every setter here notifies even when the new value equals the old one, so
                // repeated assignments still trigger bound views.
                this.BGViewLeft_ = value;
                // The change is announced under both "BGViewLeft" and "BGWLeft". Bindings may
                // listen for either name, and renaming either one changes which views update.
                this.OnPropertyChanged("BGViewLeft");
                this.OnPropertyChanged("BGWLeft");
            }
        }

        /// <summary>
        /// Gets or sets the background top.
        /// </summary>
        /// <value>
        /// The background top.
        /// </value>
        public int BGWTop
        {
            get
            {
                return this.BGViewTop_;
            }

            set
            {
                this.BGViewTop_ = value;
                // The change is announced under both "BGViewTop" and "BGWTop", so views bound
                // to BGWTop update, as do those that watch "BGViewTop".
                this.OnPropertyChanged("BGViewTop");
                this.OnPropertyChanged("BGWTop");
            }
        }

        /// <summary>
        /// Gets or sets the width of the background view.
        /// </summary>
        /// <value>
        /// The width of the background view.
        /// </value>
        public int BGViewWidth
        {
            get
            {
                return this.BGViewWidth_;
            }

            set
            {
                this.BGViewWidth_ = value;
                this.OnPropertyChanged("BGViewWidth");
            }
        }

        /// <summary>
        /// Gets or sets the height of the background view.
        /// </summary>
        /// <value>
        /// The height of the background view.
        /// </value>
        public int BGViewHeight
        {
            get
            {
                return this.BGViewHeight_;
            }

            set
            {
                this.BGViewHeight_ = value;
                this.OnPropertyChanged("BGViewHeight");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="BackgroundViewModel"/> is refresh.
        /// </summary>
        /// <value>
        ///   <c>true</c> if refresh; otherwise, <c>false</c>.
        /// </value>
        public bool Refresh
        {
            get
            {
                return this.Refresh_;
            }

            set
            {
                this.Refresh_ = value;
                // Each assignment, including one that writes the same value again, raises a
                // change, so views watching Refresh can use it as a trigger.
                this.OnPropertyChanged("Refresh");
            }
        }

        /// <summary>
        /// Gets or sets the dm context.
        /// </summary>
        /// <value>
        /// The dm context.
        /// </value>
        public IDisplayManagerCCAAContext DmContext
        {
            get
            {
                return this.DmContext_;
            }

            set
            {
                this.DmContext_ = value;
                this.OnPropertyChanged("DmContext");
            }
        }

        internal BackgroundViewModel(IDisplayManagerCCAAContext dmContext)
            : base("BackgroundViewModel")
        {           
            // Assigning through the property rather than the field raises a DmContext change
            // notification during construction. The context is stored as given, and a null value
            // is accepted.
            this.DmContext = dmContext;
        }

        /// <summary>
        /// Starts as an empty list, so the getter never returns null unless a caller assigns null.
        /// </summary>
        private System.Collections.Generic.List<VELVIVEX.CLI.Caste.Graphics.Shared.DMContext.ArrangeGrid> PickedGridsList_ =
            new System.Collections.Generic.List<VELVIVEX.CLI.Caste.Graphics.Shared.DMContext.ArrangeGrid>();
        private VELVIVEX.CLI.Caste.Graphics.Shared.DMContext.IDisplayManagerCCAAContext DmContext_;
        private bool Refresh_;
        private int BGViewLeft_;
        private int BGViewTop_;
        private int BGViewWidth_;
        private int BGViewHeight_;
        /// <summary>
        /// Destroys this instance.
        /// </summary>
        public override void Destroy()
        {
        }
    }
}

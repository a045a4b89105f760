namespace alnevan.resourcebuilder.kBuilder.Project.App.View.Control.Settings
{
    using alnevan.galnelio.ui;
    using System.ComponentModel;

    /// <summary>
    /// Address settings view model.
    /// </summary>
    public sealed class AddressSettingsViewModel : SettingsViewModel<AddressControlSettings>
    {
        /// <summary>
        /// The name.
        /// </summary>
        [ReadOnly(true)]
        public override string Name
        {
            // Fixed label for the inspector; the empty setter ignores renames.
            get => "Address Settings";
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether default to host country.
        /// </summary>
        [DisplayName("Default To Host Country")]
        public bool DefaultToHostCountry
        {
            get
            {
                return Resource.DefaultToHostCountry;
            }

            // The dirty notice is raised only on a real change, so reassigning the same value
            // leaves the document clean.
            set
            {
                if (Resource.DefaultToHostCountry != value)
                {
                    Resource.DefaultToHostCountry = value;
                    this.DirtyNotifyOfPropertyChange(nameof(DefaultToHostCountry));
                }
            }
        }

        /// <summary>
        /// Gets or sets the mode.
        /// </summary>
        public AddressControlMode Mode
        {
            get
            {
                return Resource.Mode;
            }

            set
            {
                if (Resource.Mode != value)
                {
                    Resource.Mode = value;
                    this.DirtyNotifyOfPropertyChange(nameof(Mode));
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AddressSettingsViewModel"/> class.
        /// </summary>
        /// <param name="addressSettings">The address settings.</param>
        public AddressSettingsViewModel(AddressControlSettings addressSettings)
            : base(addressSettings)
        {
        }

        /// <summary>
        /// Overrides the normal initialization.
        /// </summary>
        protected override void OnInitializeViewModel()
        {
            base.OnInitializeViewModel();
        }
    }
}

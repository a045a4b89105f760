/*
 * Lets the user choose the target domain for an install from the signed-in environment, and
 * exposes the environment's license and deployment flags to the view. The domain list is built on
 * first access from Environment.Domains, leaving out Claims and Portal domains. Initialization
 * preselects the last published domain, or else the domain of the session's default profile. An
 * accepted OK remembers the chosen domain's key in Settings.
 */
using System.ComponentModel.Composition;
using System.Linq;
using Caliburn.Micro;
using alnevan.galnelio.domain;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;

namespace alnevan.resourcebuilder.kBuilder.Shell.Environment
{
    /// <summary>
    /// NonShared makes each IoC.Get return a fresh instance, so each prompt builds its list from
    /// the domains of the current sign-in.
    /// </summary>
    [Export(typeof(InstallDomainsPromptViewModel))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class InstallDomainsPromptViewModel : PromptViewModel
    {
        private OwnerObservableCollection<DynamicViewModel<Domain>> _domains;
        private DynamicViewModel<Domain> _selectedDomain;

        #region Properties

        public OwnerObservableCollection<DynamicViewModel<Domain>> Domains
        {
            // Built once per instance and read from Environment.Domains, so it must first be used
            // after a successful sign-in; Domains is null before that.
            get { return _domains ?? (_domains = new OwnerObservableCollection<DynamicViewModel<Domain>>(
                                                         IoC.Get<Environment>().Domains.Where(d => d.Type != DomainType.Claims && d.Type != DomainType.Portal)
                                                            .Select(d => new DynamicViewModel<Domain>(d) { IsDirty = false, ShowDisplayType = false }))); }
        }

        public DynamicViewModel<Domain> SelectedDomain
        {
            get { return _selectedDomain; }
            set
            {
                _selectedDomain = value;
                // Input follows the selected domain's Label and becomes null when the selection is
                // cleared.
                Input = _selectedDomain?.GetPropertyValue<string>("Label");
                NotifyOfPropertyChange("SelectedDomain");
            }
        }

        /// <summary>
        /// Pass-through to the environment's flag; this view model keeps no copy.
        /// </summary>
        public bool IgnoreLicensePermissions
        {
            get { return IoC.Get<Environment>().IgnoreLicensePermissions; }
            set { IoC.Get<Environment>().IgnoreLicensePermissions = value; }
        }

        public bool RunDeployments
        {
            get { return IoC.Get<Environment>().RunDeployments; }
            set { IoC.Get<Environment>().RunDeployments = value; }
        }

        #endregion

        #region Constructors

        public InstallDomainsPromptViewModel()
        {
        }

        #endregion

        #region Methods

        protected override void OnInitialize()
        {
            var lastDomainKey = Settings.Settings.LastPublishedDomainKey;
            // A saved key that matches no listed domain, for example one that belongs to a Claims
            // domain, leaves the selection null and falls through to the default profile.
            if (lastDomainKey != null) SelectedDomain = Domains.FirstOrDefault(d => d.GetPropertyValue<string>("Key") == lastDomainKey);
            if (SelectedDomain == null)
            {
                // Requires a default profile whose domain is in the filtered list; First throws
                // otherwise.
                var defaultProfile = IoC.Get<Environment>().Session.DomainProfiles.First(dp => dp.IsDefault);
                SelectedDomain = Domains.First(d => d.GetPropertyValue<string>("Key") == defaultProfile.Key.DomainKey);
            }
            base.OnInitialize();
        }

        public override void OK()
        {
            base.OK();
            if (Accepted) Settings.Settings.LastPublishedDomainKey = SelectedDomain.GetPropertyValue<string>("Key");
        }

        #endregion
    }
}

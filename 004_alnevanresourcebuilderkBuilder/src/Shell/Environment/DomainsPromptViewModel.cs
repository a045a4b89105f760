/*
 * Backs a prompt for choosing a domain from the environment, leaving out System and Work domains.
 * The wrapped domain list is built once, on first read, and selecting a domain copies its label
 * into the prompt's Input. On initialization the selection is restored from the last published
 * domain key in settings. If that key is missing or matches no domain, the domain of the session's
 * default profile is selected instead. The chosen key is saved back to settings only when the
 * prompt is accepted.
 */
using System.Linq;

using alnevan.galnelio.domain;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using Model = alnevan.resourcebuilder.kBuilder.Shell.Environment;
using alnevan.resourcebuilder.kBuilder.Settings;

namespace alnevan.resourcebuilder.kBuilder.Shell.Environment
{
    public class DomainsPromptViewModel : PromptViewModel
    {
        private OwnerObservableCollection<DynamicViewModel<Domain>> _domains;
        /// <summary>
        /// Built on first access and then cached, so later changes to Environment.Domains do not
        /// show up here; each wrapper starts with IsDirty false and ShowDisplayType false.
        /// </summary>
        public OwnerObservableCollection<DynamicViewModel<Domain>> Domains
            => _domains ?? (_domains = new OwnerObservableCollection<DynamicViewModel<Domain>>(
                Environment.Domains.Where(d => d.Type != DomainType.System && d.Type != DomainType.Work).Select(d => new DynamicViewModel<Domain>(d) { IsDirty = false, ShowDisplayType = false })));

        private DynamicViewModel<Domain> _selectedDomain;
        public DynamicViewModel<Domain> SelectedDomain
        {
            get => _selectedDomain;
            set
            {
                _selectedDomain = value;
                // Clearing the selection sets Input to null, because of the null-conditional call.
                Input = _selectedDomain?.GetPropertyValue<string>(nameof(Domain.Label));

                NotifyOfPropertyChange(nameof(SelectedDomain));
            }
        }

        public Model.Environment Environment { get; private set; }

        public DomainsPromptViewModel(Model.Environment environment) => Environment = environment;

        protected override void OnInitialize()
        {
            string lastPublishedDomainKey = Settings.Settings.LastPublishedDomainKey;
            // A stored key that matches no listed domain leaves SelectedDomain null, which
            // triggers the fallback below.
            if (lastPublishedDomainKey != null)
                SelectedDomain = Domains.FirstOrDefault(d => d.GetPropertyValue<string>(nameof(Domain.Key)) == lastPublishedDomainKey);

            if (SelectedDomain == null)
            {
                // First throws if no profile is marked default, or if the default profile's domain
                // is not in Domains (for example, because it is a System or Work domain).
                DomainProfile defaultProfile = Environment.Session.DomainProfiles.First(dp => dp.IsDefault);
                SelectedDomain = Domains.First(d => d.GetPropertyValue<string>(nameof(Domain.Key)) == defaultProfile.Key.DomainKey);
            }

            base.OnInitialize();
        }

        public override void OK()
        {
            base.OK();
            // Accepted is checked after base.OK, so the settings change only when the base class
            // actually accepted the prompt.
            if (Accepted)
                Settings.Settings.LastPublishedDomainKey = SelectedDomain.GetPropertyValue<string>(nameof(Domain.Key));
        }
    }
}

/*
 * View model for the web host document, building its URL and caption from an environment name.
 * Name and IsDirty are fixed, and their setters ignore assignments, so the document never reports
 * unsaved changes. The IRemainOpenViewModel marker is also implemented.
 */
using System.ComponentModel;

using Caliburn.Micro;

using Gemini.Framework;

using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Shell.Preview;

namespace alnevan.resourcebuilder.kBuilder.Shell.Host.Web
{
    public sealed class AlnevanWebViewModel : ViewModel, IRemainOpenViewModel
    {
        private string _url;
        public override string Name { get => "Alnevan Web"; set { } }

        public override bool IsDirty { get => false ; set { } }

        public string Url
        {
            get => _url;
            set
            {
                if (_url != value)
                {
                    _url = value;
                    NotifyOfPropertyChange(nameof(Url));
                }
            }
        }

        public AlnevanWebViewModel(string environment)
        {
            Url = $"https://{environment}launch.example/web";

            // With "dev" this gives the caption "Alnevan Web (dev)".
            DisplayName = Name + $" ({environment})";
        }

        /// <summary>
        /// Closes the document with a true dialog result.
        /// </summary>
        public void Ok() => TryClose(true);
    }
}

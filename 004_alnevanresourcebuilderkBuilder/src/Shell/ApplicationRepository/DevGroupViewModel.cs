/*
 * Holds one group entry for a view: a name, a list of definition strings, the selected definition
 * and a publish flag. Each setter raises a change notification only when the value actually
 * changes. Selecting a definition also tells the parent that all of its properties changed. A flag
 * fixed in the constructor can force CanPublishOrNotPublishing to true whatever CanPublish is.
 */
using System.Collections.Generic;
using Caliburn.Micro;
using alnevan.resourcebuilder.kBuilder.Core;

namespace alnevan.resourcebuilder.kBuilder.Shell.ApplicationRepository
{
    public sealed class DevGroupViewModel : ViewModel
    {
        private PropertyChangedBase _parent;
        private bool _notPublishing;
        private string _name;
        private IEnumerable<string> _definitions;
        private string _selectedDefinition;
        private bool _canPublish;

        public DevGroupViewModel(PropertyChangedBase parent, bool notPublishing)
        {
            _parent = parent;
            _notPublishing = notPublishing;

        }

        /// <summary>
        /// Always reports clean and ignores assignments, so this object never marks itself as
        /// changed.
        /// </summary>
        public override bool IsDirty { get { return false; } set { } }

        public override string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    NotifyOfPropertyChange(() => Name);
                }
            }
        }

        public IEnumerable<string> Definitions
        {
            get { return _definitions; }
            set
            {
                if (_definitions != value)
                {
                    _definitions = value;
                    NotifyOfPropertyChange(() => Definitions);
                }
            }
        }

        public string SelectedDefinition
        {
            get { return _selectedDefinition; }
            set
            {
                if (_selectedDefinition != value)
                {
                    _selectedDefinition = value;
                    NotifyOfPropertyChange(() => SelectedDefinition);  
                    // A null property name tells the parent that every one of its properties
                    // changed, so anything depending on the selection is re-read.
                    _parent.NotifyOfPropertyChange((string)null);
                }
            }
        }

        public bool CanPublish
        {
            get { return _canPublish; }
            set
            {
                if (_canPublish != value)
                {
                    _canPublish = value;
                    NotifyOfPropertyChange(() => CanPublish);
                    // The derived property has no setter of its own, so it is re-announced here;
                    // with notPublishing false it simply mirrors CanPublish.
                    NotifyOfPropertyChange(() => CanPublishOrNotPublishing);
                }
            }
        }

        public bool CanPublishOrNotPublishing { get { return this.CanPublish || _notPublishing; } }
    }

}

/*
 * Holds one row of the reference picker: an application name, its dev group and a selection flag.
 * At construction it looks up the application with that name through the ApplicationService from
 * the IoC container.
 */
using Caliburn.Micro;
using alnevan.galnelio.app;
using System.ComponentModel;
using alnevan.resourcebuilder.kBuilder.Services;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Reference
{
    public class EditReferenceViewModel : PropertyChangedBase
    {
        private bool _isReferenceSelected;

        public alnevan.galnelio.app.App AppFromReferenceApp { get; private set; }
        public string Name { get; private set; }
        public string DevGroup { get; private set; }

        [Browsable(false)]
        public bool IsReferenceSelected
        {
            get
            {
                return _isReferenceSelected;
            }
            set
            {
                // Raise the change only on a real change, so re-applying the same value does not
                // notify bound views.
                if (_isReferenceSelected != value)
                {
                    _isReferenceSelected = value;
                    NotifyOfPropertyChange(() => IsReferenceSelected);
                }
            }
        }

        public EditReferenceViewModel(string name, string devGroup)
        {
            Name = name;
            DevGroup = devGroup;
            AppFromReferenceApp = IoC.Get<ApplicationService>().GetAppByName(name);
        }
    }
}

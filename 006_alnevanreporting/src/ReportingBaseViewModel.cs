using System.ComponentModel;

namespace alnevan.reporting
{
    /// <summary>
    /// Base of the report prompt view models: tells bindings which property changed.
    /// </summary>
    public abstract class ReportingBaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

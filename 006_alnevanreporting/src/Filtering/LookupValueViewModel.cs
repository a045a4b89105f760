/*
 * Represents one lookup key as a tag box item. Only IsSearchVisible raises change notifications.
 * The group flag, tooltip, entity id and Unbind are fixed.
 */
using alnevan.galnelio.ui;
using alnevan.galnelio.workspace;

namespace alnevan.reporting.Filtering
{
    public class LookupValueViewModel : ReportingBaseViewModel, ITagBoxItemViewModel
    {
        private bool _isSearchVisible;
        public string KeyValue { get; set; }
        public string Value { get; set; }

        public bool IsSearchVisible
        {
            get => _isSearchVisible;
            set
            {
                _isSearchVisible = value;
                OnPropertyChanged(nameof(IsSearchVisible));
            }
        }
        /// <summary>
        /// Changing this does not raise a notification.
        /// </summary>
        public bool IsUnresolved { get; set; }
        public bool IsGroup => false;
        public string ToolTip => Value;
        public long? EntityId => null;
        public void Unbind() { }
    }
}

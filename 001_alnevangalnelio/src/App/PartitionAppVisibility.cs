/*
 * Records whether one app, given by name, is enabled within one partition, given by its id. All
 * three values are plain settable properties with no checks, so a new instance starts disabled
 * with partition 0.
 */
namespace alnevan.galnelio.app
{
    public class PartitionAppVisibility
    {
        private string _appName;

        public string AppName
        {
            get { return this._appName; }
            set { this._appName = value; }
        }

        private bool _isEnabled;

        public bool IsEnabled
        {
            get { return this._isEnabled; }
            set { this._isEnabled = value; }
        }
        
        private long _partitionId;

        public long PartitionId
        {
            get { return this._partitionId; }
            set { this._partitionId = value; }
        }
    }
}

/*
 * Plain holder pairing an account data key, account id, app name, view name and flyout name with a
 * default action; each property reads and writes its field with no checks, so strings start null
 * and the id starts at zero.
 */
namespace alnevan.galnelio.account.preferences
{
    public class ActionFlyoutSetting
    {
        // Fields

        private string _accountDataKey;
        private long _accountId;
        private string _appName;
        private string _viewName;
        private string _actionFlyoutName;
        private string _defaultAction;


        // Properties

        public string AccountDataKey
        {
            get => _accountDataKey;
            set => _accountDataKey = value;
        }

        public long AccountId
        {
            get => _accountId;
            set => _accountId = value;
        }

        public string AppName
        {
            get => _appName;
            set => _appName = value;
        }

        public string ViewName
        {
            get => _viewName;
            set => _viewName = value;
        }

        public string ActionFlyoutName
        {
            get => _actionFlyoutName;
            set => _actionFlyoutName = value;
        }

        public string DefaultAction
        {
            get => _defaultAction;
            set => _defaultAction = value;
        }
    }
}

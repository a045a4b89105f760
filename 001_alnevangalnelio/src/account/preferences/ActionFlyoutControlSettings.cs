/*
 * Adds persistence options, an on/off flag, a scope and a name, to ActionControlSettings. The
 * default constructor turns persistence on at App scope with an empty name. The copy constructor
 * copies just these three values.
 */
using alnevan.galnelio.ui;

namespace alnevan.galnelio.account.preferences
{
    public class ActionFlyoutControlSettings : ActionControlSettings
    {
        // Fields

        private bool _persistenceEnabled;
        private PersistenceScope _persistenceScope;
        private string _persistenceName;


        // Properties

        public bool PersistenceEnabled
        {
            get => _persistenceEnabled;
            set => _persistenceEnabled = value;
        }

        public PersistenceScope PersistenceScope
        {
            get => _persistenceScope;
            set => _persistenceScope = value;
        }

        public string PersistenceName
        {
            get => _persistenceName;
            set => _persistenceName = value;
        }
        

        // Constructors

        public ActionFlyoutControlSettings()
        {
            PersistenceEnabled = true;
            PersistenceScope = PersistenceScope.App;
            PersistenceName = string.Empty;
        }

        /// <summary>
        /// This constructor calls the base's parameterless constructor, so any settings held by
        /// ActionControlSettings are not copied from the source; a null source throws.
        /// </summary>
        public ActionFlyoutControlSettings(ActionFlyoutControlSettings settings)
        {
            PersistenceEnabled = settings.PersistenceEnabled;
            PersistenceScope = settings.PersistenceScope;
            PersistenceName = settings.PersistenceName;
        }
    }
}

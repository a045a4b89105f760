/*
 * Reads and writes OutOfOfficeConfiguration settings as XML through LoaderBase, using the element
 * names "OutOfOfficeConfiguration" and "OutOfOfficeConfigurations". Delegation, reassignment and
 * date settings map to child values of the same name, and the domain profile key is stored in its
 * string form. A whole domain profile can be nested as a child element handled by
 * DomainProfileLoader. One static DomainProfileLoader, created once in the static constructor,
 * serves every instance of this loader.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.domain.loader
{
    public class OutOfOfficeConfigurationLoader : LoaderBase<OutOfOfficeConfiguration>
    {
        /// <summary>
        /// Shared by all instances of this loader for reading and writing nested domain profiles.
        /// </summary>
        private static readonly DomainProfileLoader _domainProfileLoader;

        static OutOfOfficeConfigurationLoader()
        {
            _domainProfileLoader = new DomainProfileLoader();
        }

        #region Constructors
        public OutOfOfficeConfigurationLoader()
            : base(Xml.OutOfOfficeConfiguration, Xml.OutOfOfficeConfigurations) { }
        #endregion Constructors

        #region Protected Methods (2)
        protected override void createFromXml(XElement xml, OutOfOfficeConfiguration configuration)
        {
            configuration.AutomaticallyDelegateTasksEnabled = xml.GetBool("AutomaticallyDelegateTasksEnabled");
            configuration.FromDate = xml.GetDateTime("FromDate");
            configuration.ToDate = xml.GetDateTime("ToDate");
            configuration.ReassignNotifyOriginator = xml.GetBool("ReassignNotifyOriginator");
            configuration.ReassignMessage = xml.GetString("ReassignMessage");
            configuration.DelegateToLabel = xml.GetString("DelegateToLabel");
            configuration.DelegateToContactEntityId = xml.TryGetLong("DelegateToContactEntityId");
            string domainProfileKey = xml.GetString("DomainProfileKey");
            // An empty or missing key string leaves DomainProfileKey as it was.
            if (!string.IsNullOrEmpty(domainProfileKey))
            {
                configuration.DomainProfileKey = new DomainProfileKey(domainProfileKey);
            }

            // The nested profile is optional. When present, it is built by the shared
            // DomainProfileLoader's CreateFromXml; otherwise DomainProfile is left as it was.
            XElement domainProfile = xml.Element("DomainProfile");
            if (domainProfile != null)
            {
                configuration.DomainProfile = _domainProfileLoader.CreateFromXml(domainProfile);
            }
        }

        protected override void createXml(OutOfOfficeConfiguration configuration, XElement xml)
        {
            xml.SetValue("AutomaticallyDelegateTasksEnabled", configuration.AutomaticallyDelegateTasksEnabled);
            xml.SetValue("FromDate", configuration.FromDate);
            xml.SetValue("ToDate", configuration.ToDate);
            xml.SetValue("ReassignNotifyOriginator", configuration.ReassignNotifyOriginator);
            xml.SetValue("ReassignMessage", configuration.ReassignMessage);
            xml.SetValue("DelegateToLabel", configuration.DelegateToLabel);
            xml.SetValue("DelegateToContactEntityId", configuration.DelegateToContactEntityId);
            // A null key writes no "DomainProfileKey" child, matching the empty-string check on
            // the reading side.
            if (configuration.DomainProfileKey != null)
            {
                xml.SetValue("DomainProfileKey", configuration.DomainProfileKey.ToString());
            }
            if (configuration.DomainProfile != null)
            {
                xml.Add(
                    "DomainProfile", _domainProfileLoader.CreateXml(configuration.DomainProfile));
            }
        }
        #endregion Protected Methods

        /// <summary>
        /// Holds only the element names passed to LoaderBase; the child value names are written
        /// inline in the two methods above.
        /// </summary>
        private static class Xml
        {
            #region Public Constants (2)
            public const string OutOfOfficeConfiguration = "OutOfOfficeConfiguration";
            public const string OutOfOfficeConfigurations = "OutOfOfficeConfigurations";
            #endregion Public Constants
        }
    }
}

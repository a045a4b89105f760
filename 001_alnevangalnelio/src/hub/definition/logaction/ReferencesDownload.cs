/*
 * Log action named "ReferencesDownload" whose one setting is a default file name, kept under the
 * DefaultFileName key of its property collection.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.logaction
{
    /// <summary>
    /// Its generic argument is ReferencesDownload, so the inherited fluent setters return this
    /// object, as DefaultFileName does.
    /// </summary>
    [Bindable(true)]
    public class ReferencesDownload : LogAction<ReferencesDownload>
    {
        [Bindable(true)]
        public string DefaultFileName()
        {
            return Properties.String(Names.DefaultFileName);
        }

        public ReferencesDownload DefaultFileName(string defaultFileName)
        {
            Properties.String(Names.DefaultFileName, defaultFileName);
            return this;
        }

        private static class Names
        {
            public const string DefaultFileName = "DefaultFileName";
        }

        /// <summary>
        /// The name passed here matches the case in LogActionFactory, so a saved instance is
        /// rebuilt as this type.
        /// </summary>
        public ReferencesDownload() : base("ReferencesDownload")
        {
        }

        public ReferencesDownload(PropertyCollection properties) : base(properties)
        {
        }
    }
}

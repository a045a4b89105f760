using System;
using alnevan.galnelio.common;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub.directive
{
    /// <summary>
    /// An Entry that attemtps to convey an alert to the mobile application.
    /// </summary>
    public class AlertEntry : Entry
    {
        /// <summary>
        /// Provides the Caption of the alert.
        /// </summary>
        /// <returns>The Caption of the alert</returns>
        public string Caption()
        {
            return Properties.String(Names.Caption);
        }

        /// <summary>
        /// Sets the Caption of the alert.
        /// </summary>
        /// <param name="caption">The caption for the alert</param>
        /// <returns>The AlertEntry with this caption</returns>
        public AlertEntry Caption(string caption)
        {
            Properties.String(Names.Caption, caption);
            return this;
        }

        /// <summary>
        /// Provides the detail of the alert.
        /// </summary>
        /// <returns>The alert detail string.</returns>
        public string Detail()
        {
            return Properties.String(Names.Detail);
        }

        /// <summary>
        /// Sets the detail of the alert.
        /// </summary>
        /// <param name="detail">The detail for the alert</param>
        /// <returns>The AlertEntry with this detail</returns>
        public AlertEntry Detail(string detail)
        {
            Properties.String(Names.Detail, detail);
            return this;
        }

        /// <summary>
        /// Constructor for the AlertEntry.
        /// </summary>
        public AlertEntry() : base(Names.Alert) {}

        /// <summary>
        /// Constructor for the AlertEntry.
        /// </summary>
        /// <param name="properties">The properties to sue for the AlertEntry</param>
        public AlertEntry(PropertyCollection properties) : base(properties) {}

        /// <summary>
        /// Public so other code can use the same "Alert" entry name and property keys.
        /// </summary>
        public static class Names
        {
            public const string Alert = "Alert";
            public const string Caption = "Caption";
            public const string Detail = "Detail";
        }
    }
}

/*
 * Abstract base for features; a feature is built either from a name or from an existing property
 * collection. createFeature maps a collection's PropertyName to the concrete feature type, and
 * FeatureCollection uses it as its factory.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.feature
{
    public abstract class Feature : Propertied
    {
        public Feature(String featureName)
            : base(featureName)
        {
        }

        public Feature(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// The match on PropertyName is an exact, case-sensitive string comparison. Any name not
        /// listed, for example "cost", gives null.
        /// </summary>
        internal static Feature createFeature(PropertyCollection properties)
        {
            switch(properties.PropertyName)
            {
                case "Hub":
                    return new Hub(properties);
                case "Cost":
                    return new Cost(properties);
                case "Analytics":
                    return new analytics.Analytics(properties);
                case "Offline":
                    return new offline.Offline(properties);
                case "Chronicle":
                    return new chronicle.Chronicle(properties);
                case "Pinning":
                    return new pinning.Pinning(properties);
                case "DataSelectors":
                    return new dataselectors.DataSelectors(properties);
                case "EmbeddedWorksheet":
                    return new embeddedworksheet.EmbeddedWorksheet(properties);
            }

            return null;
        }

    }
}

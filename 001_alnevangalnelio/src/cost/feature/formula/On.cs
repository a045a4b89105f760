using System;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.cost.feature.formula
{
    /// <summary>
    /// Holds the WhenNull text of a branch condition, persisted under the On collection name.
    /// </summary>
    public class On
      : Propertied
    {
        /// <summary>Gets "WhenNull" optional value.</summary>
        public String WhenNull()
        {
            return Properties.String(Names.WhenNull);
        }

        /// <summary>Sets "WhenNull" optional value.</summary>
        /// <param name="whenNull" xml:lang="en">"WhenNull" value.</param>
        /// <returns>The class instance.</returns>
        public On WhenNull(String whenNull)
        {
            Properties.String(Names.WhenNull, whenNull);
            return this;
        }

        /// <summary>Parameterless constructor to prevent instantiation of "Properties" object without specifying name.</summary>
        public On()
          : base(Names.On)
        { }

        /// <summary>Constructs the class initializing values from "Properties" object.</summary>
        /// <param name="properties">The properties object.</param>
        public On(PropertyCollection properties)
          : base(properties)
        { }

        /// <summary>
        /// On names the collection created by the parameterless constructor.
        /// </summary>
        private static class Names
        {
            public const String
            WhenNull = nameof(WhenNull);

            public const String
            On = nameof(On);
        }
    }
}

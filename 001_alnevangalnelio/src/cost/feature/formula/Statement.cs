/*
 * Abstract base for formula statements that only forwards either a property name or an existing
 * property collection to Propertied.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.cost.feature.formula
{
    public abstract class Statement
      : Propertied
    {
        /// <param name="propertyName">The statement property name.</param>
        public Statement(String propertyName)
          : base(propertyName)
        { }

        public Statement(PropertyCollection properties)
          : base(properties)
        { }
    }
}

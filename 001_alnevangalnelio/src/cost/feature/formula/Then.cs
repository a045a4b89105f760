using System;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.cost.feature.formula
{
    /// <summary>
    /// Holds the formula used when the branch condition holds.
    /// </summary>
    public class Then
      : Propertied
    {
        /// <summary>Gets "Formula" optional value.</summary>
        public String Formula()
        {
            return Properties.String(Names.Formula);
        }

        /// <summary>Sets "Formula" optional value.</summary>
        /// <param name="formula" xml:lang="en">"Formula" value.</param>
        /// <returns>The class instance.</returns>
        public Then Formula(String formula)
        {
            Properties.String(Names.Formula, formula);
            return this;
        }

        /// <summary>Parameterless constructor to prevent instantiation of "Properties" object without specifying name.</summary>
        public Then()
          : base(Names.Then)
        { }

        /// <summary>Constructs the class initializing values from "Properties" object.</summary>
        /// <param name="properties">The properties object.</param>
        public Then(PropertyCollection properties)
          : base(properties)
        { }

        /// <summary>
        /// Then names the collection created by the parameterless constructor.
        /// </summary>
        private static class Names
        {
            public const String
            Then = nameof(Then);

            public const String
            Formula = nameof(Formula);
        }
    }
}

/*
 * Property-backed filter named "Filter" that holds an Include list of strings, read and written
 * through fluent Include methods.
 */
using System.Collections.Generic;
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.aspect
{

    [Bindable(true)]
    public class Filter : Propertied
    {
        public static class Names
        {
            /// <summary>
            /// Holds the same "Filter" name that the parameterless constructor passes as a literal.
            /// </summary>
            public const string AttributeFilter = "Filter";
        }

        public Filter() : base("Filter")
        {
        }

        public Filter(PropertyCollection properties) : base(properties)
        {
        }

        [Bindable(true)]
        public IEnumerable<string> Include()
        {
            return Properties.Strings("Include", false);
        }

        public Filter Include(IEnumerable<string> include)
        {
            Properties.Strings("Include", include, false);
            return this;
        }
    }
}

/*
 * Keeps Option entries keyed by name in practice. AddOrReplace removes the first entry with the
 * same name before adding the new one. The lookup helpers read the first entry whose name matches
 * and return null for a missing entry.
 */
using System.Linq;
using alnevan.galnelio.property;

namespace alnevan.galnelio.option
{
    public class OptionCollection : PropertiedCollection<Option>
    {
        // ------------------------------------------------------------------
        #region Property names
        // ------------------------------------------------------------------
        private static class Names
        {
            public const string Options = "Options";
            public const string Boolean = "Boolean";
        }
        #endregion // Property names

        // ------------------------------------------------------------------
        #region Constructors
        // ------------------------------------------------------------------
        public OptionCollection(string name) : base(name, createOption) { }
        public OptionCollection(PropertyCollection properties) : base(properties, createOption) { }

        private static Option createOption(PropertyCollection properties) => new Option(properties);

        #endregion // Constructors

        // ------------------------------------------------------------------
        #region Overriding member functions
        // ------------------------------------------------------------------
        public void AddOrReplace(Option option)
        {
            // Names are compared with ==, so matching is case-sensitive. Only the first match is
            // removed, so any further entries with that name stay in the collection.
            Option optionToAdd = this.FirstOrDefault(o => o.Name() == option.Name());
            if (optionToAdd != null)
                Remove(optionToAdd);
            Add(option);
        }

        // ------------------------------------------------------------------
        #endregion // Overriding member functions

        // ------------------------------------------------------------------
        #region Helper member functions
        // ------------------------------------------------------------------
        public bool? GetBoolean(string name)
        {
            Option option = this.FirstOrDefault(o => o.Name() == name);
            if (option == null)
                return null;
            // bool.TryParse ignores case and surrounding white space, so "True" or " false "
            // parse. Values such as "yes" or "1" give null, just as a missing option does.
            if (!bool.TryParse(option.Value(), out bool value))
                return null;
            return value;
        }

        public string GetString(string name)
        {
            Option option = this.FirstOrDefault(o => o.Name() == name);
            if (option == null)
                return null;
            // A present option whose value is null also returns null, so a null result alone does
            // not show whether the option exists.
            return option.Value();
        }

        #endregion // Helper member functions
    }
}

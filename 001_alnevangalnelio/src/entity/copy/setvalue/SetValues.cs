/*
 * An ordered collection of set-value entries that rebuilds each stored child through create.
 * create chooses the subclass by the child's property name.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity.copy.setvalue
{
    public class SetValues : PropertiedCollection<SetValue>
    {
        /// <summary>
        /// These strings must match the names each subclass passes to its own constructor, or a
        /// saved entry would not be rebuilt as its type.
        /// </summary>
        private static class Names
        {
            public const string Date = "Date";
            public const string Text = "Text";
            public const string Custom = "Custom";
            public const string Empty = "Empty";
            public const string Default = "Default";
        }

        public SetValues(string collectionName) : base(collectionName, create)
		{
		}
        public SetValues(PropertyCollection properties) : base(properties, create)
        {
        }

        private static SetValue create(PropertyCollection properties)
        {
            // For example, a Text created with new Text() is stored under "Text", and this switch
            // rebuilds it as Text. Unrecognised names give null.
            switch (properties.PropertyName)
            {
                case Names.Date: return new Date(properties);
                case Names.Text: return new Text(properties);
                case Names.Custom: return new Custom(properties);
                case Names.Empty: return new Empty(properties);
                case Names.Default: return new Default(properties);

                default: return null;
            }
        }
    }
}

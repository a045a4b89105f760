/*
 * Describes one attribute of an automatic sequence: the attribute name and the digit width used to
 * format the sequence number. A collection type turns each stored child property collection into
 * such an object through a static factory.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.view
{
    public class AutoSequenceAttributeInfo : Propertied
    {
        public AutoSequenceAttributeInfo() : base (Names.AutoSequenceAttributeInfo){ }

        public AutoSequenceAttributeInfo(PropertyCollection properties) : base(properties) { }

        public string AttributeName()
        {
            return Properties.String(Names.AttributeName);
        }

        public AutoSequenceAttributeInfo AttributeName(string attributeName)
        {
            Properties.String(Names.AttributeName, attributeName);
            return this;
        }

        public int Width()
        {
            // Falls back to a width of 2 when none is stored.
            return Properties.IntOrDefault(Names.Width, Names.DefaultWidth).Value;
        }

        public AutoSequenceAttributeInfo Width(int width)
        {
            Properties.Int(Names.Width, width);
            return this;
        }

        public string WidthFormat()
        {
            // Builds a .NET standard numeric format string: width 2 gives "D2", which formats 7 as
            // "07". A number with more digits than the width is not truncated.
            return "D" + Width().ToString();
        }

        private static class Names
        {
            public const string AutoSequenceAttributeInfo = "AutoSequenceAttributeInfo";
            public const string AttributeName = "AttributeName";
            public const string Width = "Width";
            public const int DefaultWidth = 2;
        }
    }



    public class AutoSequenceAttributeInfoCollection : PropertiedCollection<AutoSequenceAttributeInfo>
    {
        public AutoSequenceAttributeInfoCollection(string name) : base(name, createAutoSequenceAttributeInfo) { }

        public AutoSequenceAttributeInfoCollection(PropertyCollection properties) : base(properties, createAutoSequenceAttributeInfo) { }

        /// <summary>
        /// The base collection calls this factory so that stored entries come back as typed
        /// objects.
        /// </summary>
        private static AutoSequenceAttributeInfo createAutoSequenceAttributeInfo(PropertyCollection properties)
        {
            return new AutoSequenceAttributeInfo(properties);
        }
    }
}

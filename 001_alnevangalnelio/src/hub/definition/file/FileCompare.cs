/*
 * Holds the enabled and visible switches for file comparison in a "Compare" property node.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.file
{
    [Bindable(true)]
    public class FileCompare : Propertied
    {
        #region Methods

        [Bindable(true)]
        public bool Enabled()
        {
            // Disabled unless set, while Visible defaults to true, so a fresh node reads as
            // visible but not enabled.
            return Properties.BoolOrDefault(Names.Enabled, false).Value;
        }

        public FileCompare Enabled(bool enabled)
        {
            Properties.Bool(Names.Enabled,enabled);
            return this;
        }

        [Bindable(true)]
        public bool Visible()
        {
            return Properties.BoolOrDefault(Names.Visible, true).Value;
        }

        public FileCompare Visible(bool visible)
        {
            Properties.Bool(Names.Visible, visible);
            return this;
        }

        #endregion

        #region Construction
        public FileCompare()
            : base(Names.Compare)
        { }

        public FileCompare(PropertyCollection properties)
            : base(properties)
        { }
        #endregion

        #region Nested Types
		private static class Names
        {
			/// <summary>
			/// Node and key names are literal strings rather than nameof; renaming one means values
			/// stored under the old key are no longer read.
			/// </summary>
			public const string Compare = "Compare";
			public const string Enabled = "Enabled";
            public const string Visible = "Visible";
        }
        #endregion
    }
}

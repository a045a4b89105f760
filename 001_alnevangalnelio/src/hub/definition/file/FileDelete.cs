/*
 * Holds the enabled and visible switches for deleting files in a "Delete" property node.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.file 
{
	[Bindable(true)]
    public class FileDelete : Propertied
    {
        #region Methods

        [Bindable(true)]
        public bool Enabled()
        {
            // Disabled unless set, while Visible defaults to true, so a new FileDelete reads as
            // shown but not enabled.
            return Properties.BoolOrDefault(Names.Enabled, false).Value;
        }

        public FileDelete Enabled(bool enabled)
        {
            Properties.Bool(Names.Enabled, enabled);
            return this;
        }

        [Bindable(true)]
        public bool Visible()
        {
            return Properties.BoolOrDefault(Names.Visible, true).Value;
        }

        public FileDelete Visible(bool visible)
        {
            Properties.Bool(Names.Visible, visible);
            return this;
        }

        #endregion

        #region Construction
        public FileDelete()
            : base(Names.Delete)
        { }

        public FileDelete(PropertyCollection properties)
            : base(properties)
        { }
        #endregion

        #region Nested Types
		private static class Names
        {
			/// <summary>
			/// Literal key strings: a change here stops previously stored values from being found.
			/// </summary>
			public const string Delete  = "Delete";
			public const string Enabled = "Enabled";
            public const string Visible = "Visible";
        }
        #endregion
    }
}

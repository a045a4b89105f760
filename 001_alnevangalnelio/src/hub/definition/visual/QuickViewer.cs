/*
 * A quick-viewer field definition with one setting of its own, DisplayPaging. The value is stored
 * as a bool in Properties, and the setter returns the instance for chaining.
 */
using System.ComponentModel;
using alnevan.galnelio.property;


namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class QuickViewer : Field<QuickViewer>
    {
        #region Object Model

        public override string Type => "QuickViewer";

        #region Construction

        public QuickViewer() : base(Names.QuickViewer) { }

        public QuickViewer(PropertyCollection properties) : base(properties) { }

        [Bindable(true)]
        public bool DisplayPaging()
        {
            // Passes true as the default and unwraps with .Value, so paging is shown unless
            // DisplayPaging(false) has been stored.
            return Properties.BoolOrDefault(Names.DisplayPaging, true).Value;
        }

        public QuickViewer DisplayPaging(bool displayPaging)
        {
            Properties.Bool(Names.DisplayPaging, displayPaging);
            return this;
        }

        #endregion Construction

        #endregion Object Model

        private static class Names
        {
            public const string QuickViewer = "QuickViewer";
            public const string DisplayPaging = "DisplayPaging";
        }
    }
}

/*
 * Groups the markup switches for files in a "Markup" node: enabled, visible, native-only and
 * automatic comment creation, each a boolean in the property collection.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.file
{
    [Bindable(true)]
    public class FileMarkup : Propertied
    {
        #region Methods

        [Bindable(true)]
        public bool Enabled()
        {
            // Unlike FileCompare and FileDelete, markup is enabled by default, so an unset node
            // reads as both enabled and visible.
            return Properties.BoolOrDefault(Names.Enabled, true).Value;
        }

        public FileMarkup Enabled(bool enabled)
        {
            Properties.Bool(Names.Enabled, enabled);
            return this;
        }

        [Bindable(true)]
        public bool Visible()
        {
            return Properties.BoolOrDefault(Names.Visible, true).Value;
        }

        public FileMarkup Visible(bool visible)
        {
            Properties.Bool(Names.Visible, visible);
            return this;
        }

        [Bindable(true)]
        public bool NativeOnly()
        {
            // NativeOnly and AutoCreateComments both read false until set, so a fresh node has
            // neither restriction nor automatic comments.
            return Properties.BoolOrDefault(Names.NativeOnly, false).Value;
        }

        public FileMarkup NativeOnly(bool nativeOnly)
        {
            Properties.Bool(Names.NativeOnly, nativeOnly);
            return this;
        }

        [Bindable(true)]
        public bool AutoCreateComments()
        {
            return Properties.BoolOrDefault(Names.AutoCreateComments, false).Value;
        }

        public FileMarkup AutoCreateComments(bool autoCreateComments)
        {
            Properties.Bool(Names.AutoCreateComments, autoCreateComments);
            return this;
        }

        #endregion

        #region Construction
        public FileMarkup()
            : base(Names.Markup)
        { }

        public FileMarkup(PropertyCollection properties)
            : base(properties)
        { }
        #endregion

        #region Nested Types
		/// <summary>
		/// Plain string keys: changing one means values already stored under the old key are no
		/// longer read.
		/// </summary>
		private static class Names
        {
			public const string Markup = "Markup";
			public const string Enabled = "Enabled";
            public const string Visible = "Visible";
            public const string NativeOnly = "NativeOnly";
            public const string AutoCreateComments = "AutoCreateComments";
        }
        #endregion
    }
}

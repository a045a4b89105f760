/*
 * Stores the settings for attaching a portable view: the view, a file name and a nullable flag for
 * removing earlier views. All are kept in the directive's property collection, and the setters
 * return the directive for chaining.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class AttachPortableViewDirective : Directive
    {
        /// <summary>
        /// New directives get the "AttachPortableView" name; the other constructor wraps existing
        /// properties.
        /// </summary>
        public AttachPortableViewDirective()
            : base(Names.AttachPortableView)
        {

        }

        public AttachPortableViewDirective(PropertyCollection properties)
            : base(properties)
        {

        }

        [Bindable(true)]
        public string PortableView()
        {
            return Properties.String(Names.PortableView);
        }

        public AttachPortableViewDirective PortableView(string portableView)
        {
            Properties.String(Names.PortableView, portableView);
            return this;
        }

        [Bindable(true)]
        public string FileName()
        {
            return Properties.String(Names.FileName);
        }

        public AttachPortableViewDirective FileName(string fileName)
        {
            Properties.String(Names.FileName, fileName);
            return this;
        }

        /// <summary>
        /// An unset flag reads as false through the BoolOrDefault default.
        /// </summary>
        [Bindable(true)]
        public bool? RemovePreviousPortableViews()
        {
            return Properties.BoolOrDefault(Names.RemovePreviousPortableViews, false);
        }

        /// <summary>
        /// Accepts null and passes it straight to Properties.Bool, which decides how a null is
        /// stored.
        /// </summary>
        public AttachPortableViewDirective RemovePreviousPortableViews(bool? removePreviousPortableViews)
        {
            Properties.Bool(Names.RemovePreviousPortableViews, removePreviousPortableViews);
            return this;
        }

        private static class Names
        {
            public const string AttachPortableView = "AttachPortableView";
            public const string PortableView = "PortableView";
            public const string FileName = "FileName";
            public const string RemovePreviousPortableViews = "RemovePreviousPortableViews";
        }
    }
}

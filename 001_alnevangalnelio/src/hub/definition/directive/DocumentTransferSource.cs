/*
 * Wraps the source of a document transfer, rooted under the name From and holding a single path
 * string. DocumentTransferDirective stores its properties under the Source key and rebuilds it in
 * onPropertiesSet.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class DocumentTransferSource : Propertied
    {
        [Bindable(true)]
        public string Path()
        {
            return Properties.String(Names.Path);
        }

        public DocumentTransferSource Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }

        public DocumentTransferSource() : base(Names.From) { }

        /// <summary>
        /// Used by DocumentTransferDirective to rebuild the source from its stored Source entry.
        /// </summary>
        public DocumentTransferSource(PropertyCollection properties) : base(properties) { }

        static class Names
        {
            public const string From = "From";
            public const string Path = "Path";
        }        
    }
}

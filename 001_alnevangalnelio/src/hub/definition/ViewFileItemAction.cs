/*
 * An item action rooted under the "ViewFile" key whose only setting is a Path string, exposed as
 * bindable and marked for the path editor.
 */
using alnevan.galnelio.resourcebuilder.attribute;

using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.property;

#nullable enable

namespace alnevan.galnelio.hub.definition
{
    [System.ComponentModel.Bindable(true)]
    public class ViewFileItemAction : ItemAction
    {
        private static class Names
        {
            public const string ViewFile = "ViewFile";
            public const string Path = "Path";
        }

        [System.ComponentModel.Bindable(true)]
        [PathEditor]
        public string? Path() => Properties.String(Names.Path);
        /// <summary>
        /// The parameter is named label, but its value is stored under the "Path" key.
        /// </summary>
        public ViewFileItemAction Path(string? label)
        {
            Properties.String(Names.Path, label);
            return this;
        }

        public ViewFileItemAction() : base(Names.ViewFile)
        {
        }

        public ViewFileItemAction(PropertyCollection properties) : base(properties)
        {
        }
    }
}

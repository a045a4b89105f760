/*
 * Stores a pair of paths, FromPath and ToPath, under a "Match" element; both are plain strings set
 * fluently and read back from the property collection with no defaults or checks.
 */
using System.ComponentModel;

using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.datalink
{
    [Bindable(true)]
    public class QueriedDataLinkMatch
        : Propertied
    {

        [Bindable(true)]
        [PathEditor]
        public string FromPath()
        {
            return Properties.String(Names.FromPath);
        }

        public QueriedDataLinkMatch FromPath(string path)
        {
            Properties.String(Names.FromPath, path);
            return this;
        }

        [Bindable(true)]
        [PathEditor]
        public string ToPath()
        {
            return Properties.String(Names.ToPath);
        }

        public QueriedDataLinkMatch ToPath(string path)
        {
            Properties.String(Names.ToPath, path);
            return this;
        }

        private static class Names
        {
            /// <summary>
            /// Match is the element name given to new instances; FromPath and ToPath are the stored
            /// keys.
            /// </summary>
            public const string Match = nameof(Match);

            public const string FromPath = nameof(FromPath);
            public const string ToPath = nameof(ToPath);
        }

        public QueriedDataLinkMatch()
            : base(Names.Match) { }

        public QueriedDataLinkMatch(PropertyCollection properties)
            : base(properties) { }
    }
}

/*
 * Field subtype with no settings beyond those Field provides. Its Type and its collection name
 * both come from the single FileThumbnail constant, so the two stay equal.
 */
using alnevan.galnelio.property;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class FileThumbnail : Field<FileThumbnail>
    {
        #region Names
        private static class Names
        {
            public const string FileThumbnail = nameof(FileThumbnail);
        }
        #endregion

        public override string Type => Names.FileThumbnail;

        public FileThumbnail() :
            base(Names.FileThumbnail)
        {
        }

        public FileThumbnail(PropertyCollection properties) :
            base(properties)
        {
        }
    }
}

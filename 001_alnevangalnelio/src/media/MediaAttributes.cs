/*
 * Names of the attributes a media record carries, each constant's value equal to its member name.
 */
using System;

namespace alnevan.galnelio.media
{
    /// <summary>
    /// Media attribute names.
    /// </summary>
    public static class MediaAttributes
    {
        /// <summary>
        /// The names are listed alphabetically; keep that order when adding one.
        /// </summary>
        public const string Caption = "Caption";
        public const string Comments = "Comments";
        public const string File = "File";
        public const string Image = "Image";
        public const string IncludePrint = "IncludePrint";
        public const string SourceApp = "SourceApp";
        public const string SourceAppLabel = "SourceAppLabel";
        public const string Title = "Title";
        public const string Type = "Type";
    }
}

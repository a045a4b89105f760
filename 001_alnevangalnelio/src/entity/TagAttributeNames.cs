/*
 * Holds attribute-name constants for tags and maps tag kinds to an attribute name or to a
 * localized label. Both mappings handle the same three kinds, Location, AssetType and Asset, and
 * throw NotSupportedException for any other kind. The TagAnchor and Documents constants are not
 * produced by either mapping.
 */
using System;
using alnevan.galnelio.hub.definition.visual;


namespace alnevan.galnelio.entity
{
    public static class TagAttributeNames
    {
        public const String TagAnchor = "TagAnchor";
        public const String Documents = "Documents";
        public const String Location = "Location";
        public const String AssetType = "AssetType";
        public const String Asset = "Asset";

        public static string TagKindToAttributeName(TagKind tagKind)
        {
            switch (tagKind)
            {
                case TagKind.Location:
                    return Location;
                case TagKind.AssetType:
                    return AssetType;
                case TagKind.Asset:
                    return Asset;
                default:
                    
                    throw new NotSupportedException(String.Format("TagKind {0} not supported!", tagKind));
            }  
        }

        /// <summary>
        /// The localizer receives a resource key such as Label_Asset, and its result is returned
        /// unchanged; for an unsupported kind the localizer is never called.
        /// </summary>
        public static string TagKindToLabel(TagKind tagKind, Func<String, String> localizer)
        {
            switch (tagKind)
            {
                case TagKind.Location:
                    return localizer.Invoke("Label_Location");
                case TagKind.AssetType:
                    return localizer.Invoke("Label_AssetType");
                case TagKind.Asset:
                    return localizer.Invoke("Label_Asset");
                default:

                    throw new NotSupportedException(String.Format("TagKind {0} not supported!", tagKind));
            }
        }
    }
}

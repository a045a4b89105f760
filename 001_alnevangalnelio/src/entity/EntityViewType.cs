/*
 * Holds the view type name used for portable views.
 */
using alnevan.galnelio.option;

namespace alnevan.galnelio.entity
{
        public static class EntityViewType
        {
            #region Constants...
            public const string PortableView = "PortableView";
            #endregion
        }
}

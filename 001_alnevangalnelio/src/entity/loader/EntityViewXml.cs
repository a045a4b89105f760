/*
 * Holds the xml names for entity views and reports.
 */
using System;
using System.Linq;

namespace alnevan.galnelio.entity.loader
{
    #region EntityViewXml

    /// <summary>
    /// Provides the xml names used for converting to 
    /// <see cref="alnevan.galnelio.entity.data.view.EntityView">view</see> 
    /// and <see cref="alnevan.galnelio.entity.data.view.EntityViews">views</see> objects from xml.  
    /// </summary>
    public static class EntityViewXml
    {
        /// <summary>
        /// Several values here, such as EntityDef, Invalidation, Invalidations, Ref, Where and
        /// Name, match constants in EntityDefXml, so a string alone does not show which class
        /// produced it.
        /// </summary>
        public const string EntityDef = "EntityDef";
        public const string EntityPath = "EntityPath";
        public const string EntityView = "EntityView";
        public const string EntityViews = "EntityViews";
        public const string Invalidation = "Invalidation";
        public const string Invalidations = "Invalidations";
        public const string IsDefault = "IsDefault";
        public const string Name = "Name";
        public const string Path = "Path";
        /// <summary>
        /// Report and Reports form the item and container pair; PrintableReport is a separate name.
        /// </summary>
        public const string PrintableReport = "PrintableReport";
        public const string Ref = "Ref";
        public const string Report = "Report";
        public const string Type = "Type";
        public const string View = "View";
        public const string Where = "Where";
        public const string WeightedRank = "WeightedRank";
        public const string Reports = "Reports";
    }

    #endregion EntityViewXml
}

/*
 * Property-backed description of a dashboard feed: an app list id and label, one attached entity,
 * a permission flag and a widget id. Getters read with defaults, and setters write and return this
 * for chaining.
 */
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace alnevan.galnelio.hub.dashboard
{
	public class FeedInfo : Propertied
	{
        /// <summary>
        /// Null when no id has been stored.
        /// </summary>
        public  long? AppListId()
        {
            return Properties.LongOrDefault("AppListId", null);
        }

		public FeedInfo AppListId(long? appListId)
        {
            Properties.Long("AppListId", appListId);
            return this;
		}

        public String AppListLabel()
        {
            return Properties.String("AppListLabel");
        }

        public FeedInfo AppListLabel(string appListLabel)
        {
            Properties.String("AppListLabel", appListLabel);
            return this;
        }

		/// <summary>
		/// The single entity is stored as a one-element array; this returns its first element, or
		/// null when nothing is stored.
		/// </summary>
		public EntityData Data()
        {
            var datas = Properties.EntityDatas(DataEntityDataStrings, DataEntityDataPack);
            return datas == null ? null : datas.FirstOrDefault();
        }

		public FeedInfo Data(EntityData data)
        {
            Properties.EntityDatas(DataEntityDataStrings, DataEntityDataPack, new EntityData[] { data });
            return this;
        }

		/// <summary>
		/// An unset flag reads as permitted (true).
		/// </summary>
		public Boolean IsPermitted() 
		{
            return Properties.BoolOrDefault("IsPermitted", true).Value;
        }

        public FeedInfo IsPermitted(Boolean isPermitted)
        {
            Properties.Bool("IsPermitted", isPermitted);
            return this;
        }

        /// <summary>
        /// Guid.Empty is returned when no widget id is stored.
        /// </summary>
        public  Guid WidgetId()
        {
            return Properties.GuidOrDefault("WidgetId", Guid.Empty).Value;
        }
		    public FeedInfo WidgetId(Guid id)
        {
            Properties.Guid("WidgetId", id);
            return this;
        }

        /// <summary>
        /// Property keys under which the entity array is encoded.
        /// </summary>
        private const string DataEntityDataStrings = "DataEntityDataStrings";
        private const string DataEntityDataPack = "DataEntityDataPack";

        public FeedInfo():base("FeedInfo") { }
		public FeedInfo(PropertyCollection properties) : base(properties) { }
	}
}

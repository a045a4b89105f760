/*
 * Request describing which dashboard widgets to fetch: a dashboard id, a storage flag and an
 * ordered widget collection kept in a "Widgets" property section. The collection is created lazily
 * on the first add, and onPropertiesSet rebuilds it when properties are assigned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.dashboard.widget;
using alnevan.galnelio.property;
using PropertyCollection = alnevan.galnelio.property.PropertyCollection;

namespace alnevan.galnelio.hub.dashboard
{
	public class WidgetDataRequest : Propertied
	{
		private WidgetDefCollection _widgets;

        /// <summary>
        /// Reads as 0 when no id has been stored.
        /// </summary>
        public long DashboardId()
        {
            return Properties.LongOrDefault("DashboardId", 0).Value;
        }

		public WidgetDataRequest DashboardId(long dashboardId)
        {
            Properties.Long("DashboardId", dashboardId);
            return this;
		}

        /// <summary>
        /// Defaults to true when unset.
        /// </summary>
        public Boolean UseStorage()
        {
            return Properties.BoolOrDefault("UseStorage", true).Value;
        }

		public WidgetDataRequest UseStorage(Boolean useStorage)
        {
            Properties.Bool("UseStorage", useStorage);
            return this;
		}

		public WidgetDataRequest Widget(WidgetDef widget)
        {
			createWidgets();
			_widgets.Add(widget);
            return this;
        }

        /// <summary>
        /// Returns a shared empty sequence instead of null when no widgets exist.
        /// </summary>
        public IOrdered<WidgetDef> Widgets()
        {
			return _widgets ?? OrderedHelper<WidgetDef>.Empty;
        }

        /// <summary>
        /// A null or empty input adds nothing and does not create the "Widgets" section.
        /// </summary>
        public WidgetDataRequest Widgets(IEnumerable<WidgetDef> widgets)
        {
			if (widgets != null && widgets.Any())
			{
				createWidgets();
				_widgets.AddRange(widgets);
			}
            return this;
        }

        /// <summary>
        /// Does nothing when no collection has been created.
        /// </summary>
        public WidgetDataRequest RemoveWidget(WidgetDef widget)
        {
			_widgets?.Remove(widget);
            return this;
        }

		/// <summary>
		/// Creates the collection over a new "Widgets" section only once; later adds reuse it.
		/// </summary>
		private void createWidgets() 
		{
            if (_widgets == null)
            {
                _widgets = new WidgetDefCollection(Properties.New("Widgets"));
            }
        }

        public WidgetDataRequest() : base("WidgetDataRequest") { }
		public WidgetDataRequest(PropertyCollection properties) : base(properties) { }

	    /// <summary>
	    /// A stored "Widgets" section replaces the cached collection; if none is stored, the
	    /// current one is kept.
	    /// </summary>
	    protected override void onPropertiesSet()
	    {
	        base.onPropertiesSet();

            var properties = Properties.Properties("Widgets");
            if (properties != null)
            {
                _widgets = new WidgetDefCollection(properties);
            }
	    }
	}
}

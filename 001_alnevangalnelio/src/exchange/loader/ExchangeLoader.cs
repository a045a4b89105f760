/*
 * Reads and writes an exchange as XML on top of the app-resource loader. Share settings sit in a
 * ShareSettings element, while data view definitions and data views each sit in their own
 * container element and are handed element by element to DataViewDefLoader and DataViewLoader.
 * Reading accepts a missing container, but writing always emits all three, even when they are
 * empty.
 */
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.dataview;
using alnevan.galnelio.dataview.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.exchange.loader
{
	internal class ExchangeLoader : AppResourceLoaderBase<Exchange>
	{
		#region Constructors (1) 

		public ExchangeLoader()
			: base(ExchangeXml.Exchange, ExchangeXml.Exchange)
		{ }


		#endregion Constructors 

		#region Methods (2) 

		// Protected Methods (2) 

		protected override void createFromXml(XElement exchangeXml, Exchange exchange)
		{
			// Base fields are read first, then this type's parts; createXml keeps the same order.
			base.createFromXml(exchangeXml, exchange);

			var shareSettings = exchangeXml.Element(ExchangeXml.ShareSettings);

			// Without a ShareSettings element both share-settings properties stay null.
			if (shareSettings != null)
			{
				exchange.ShareSettingsOnEndDataSource = shareSettings.GetString(ExchangeXml.OnEndDataSource);
				exchange.ShareSettingsOnEndDataView = shareSettings.GetString(ExchangeXml.OnEndDataView);
			}

			var dataViewDefsEl = exchangeXml.Element(ExchangeXml.DataViewDefs);
			if (dataViewDefsEl != null)
			{
				var dataViewDefLoader = new DataViewDefLoader();

				// Only direct DataViewDef children are loaded; other elements in the container are
				// ignored.
				foreach (var dataViewDefRow in dataViewDefsEl.Elements(DataViewXml.DataViewDef))
				{
					//add dataview definition to list
					exchange.DataViewsDef.Add(dataViewDefLoader.CreateFromXml(dataViewDefRow));
				}
			}

			var dataViewsEl = exchangeXml.Element(ExchangeXml.DataViews);
			if (dataViewsEl != null)
			{
				var dataViewLoader = new DataViewLoader();

				foreach (var dataViewRow in dataViewsEl.Elements(DataViewXml.DataView))
				{
					//add dataview to list
					exchange.DataViews.Add(dataViewLoader.CreateFromXml(dataViewRow));
				}
			}
		}

		protected override void createXml(Exchange exchange, XElement exchangeXml)
		{
			base.createXml(exchange, exchangeXml);

			var shareSettings = new XElement(ExchangeXml.ShareSettings);
			shareSettings.SetValue(ExchangeXml.OnEndDataSource, exchange.ShareSettingsOnEndDataSource);
			shareSettings.SetValue(ExchangeXml.OnEndDataView, exchange.ShareSettingsOnEndDataView);

			exchangeXml.Add(shareSettings);

			var dataViewDefs = new XElement(ExchangeXml.DataViewDefs);
			// An empty list still writes an empty DataViewDefs element, which reads back as an
			// empty list.
			if (exchange.DataViewsDef.Count > 0)
			{
				var dataViewDefLoader = new DataViewDefLoader();

				foreach (var eventMessage in exchange.DataViewsDef)
				{
					dataViewDefs.Add(dataViewDefLoader.CreateXml(eventMessage));
				}
			}
			exchangeXml.Add(dataViewDefs);
			
			var dataViews = new XElement(ExchangeXml.DataViews);
			// The same holds for data views: an empty DataViews element is written even when the
			// list is empty.
			if (exchange.DataViews.Count > 0)
			{
				var dataViewLoader = new DataViewLoader();

				foreach (var eventMessage in exchange.DataViews)
				{
					dataViews.Add(dataViewLoader.CreateXml(eventMessage));
				}
			}
			exchangeXml.Add(dataViews);
		}

		#endregion Methods 
	}
}

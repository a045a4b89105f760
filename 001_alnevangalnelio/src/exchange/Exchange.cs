/*
 * Models an exchange app resource: two share-settings names used at the end of the exchange, plus
 * lists of data views and data view definitions, tied to ExchangeLoader through the Loader
 * attribute. The default constructor starts both lists empty so the loader can add to them
 * directly.
 */
using System.Collections.Generic;
using alnevan.galnelio.appresource;
using alnevan.galnelio.dataview;
using alnevan.galnelio.exchange.loader;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.exchange
{
	/// <summary>
	/// Exchange object
	/// </summary>
	[Loader(typeof(ExchangeLoader))]
	public class Exchange : AppResourceBase
	{
		#region Private Fields (4) 

		private string _shareSettingsOnEndDataSource;
		private string _shareSettingsOnEndDataView;
		private List<DataView> _dataViews;
		private List<DataViewDef> _dataViewsDef;

		#endregion Private Fields 

		#region Public Properties (4) 

		public string ShareSettingsOnEndDataSource
		{
			get { return _shareSettingsOnEndDataSource; }
			set { _shareSettingsOnEndDataSource = value; }
		}

		public string ShareSettingsOnEndDataView
		{
			get { return _shareSettingsOnEndDataView; }
			set { _shareSettingsOnEndDataView = value; }
		}
		
		public List<DataView> DataViews
		{
			get { return _dataViews; }
			set { _dataViews = value; }
		}

		public List<DataViewDef> DataViewsDef
		{
			get { return _dataViewsDef; }
			set { _dataViewsDef = value; }
		}

		#endregion Public Properties 

		#region Constructors (2) 

		public Exchange()
		{
			DataViews = new List<DataView>();
			DataViewsDef = new List<DataViewDef>();
		}

		/// <summary>
		/// Copies the share settings and builds new lists that hold a copy of each data view and
		/// definition, passing copyKeys on to their own copy constructors; null source lists become
		/// empty lists.
		/// </summary>
		public Exchange(Exchange exchange, bool copyKeys)
		{
			ShareSettingsOnEndDataSource = exchange.ShareSettingsOnEndDataSource;
			ShareSettingsOnEndDataView = exchange.ShareSettingsOnEndDataView;

			DataViews = new List<DataView>();
			if (exchange.DataViews != null)
			{
				foreach (var dataView in exchange.DataViews)
				{
					DataViews.Add(new DataView(dataView, copyKeys));
				}
			}

			DataViewsDef = new List<DataViewDef>();
			if (exchange.DataViewsDef != null)
			{
				foreach (var dataView in exchange.DataViewsDef)
				{
					DataViewsDef.Add(new DataViewDef(dataView, copyKeys));
				}
			}
		}

		#endregion Constructors 
	}


}

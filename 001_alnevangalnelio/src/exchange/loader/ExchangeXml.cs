using System.Linq;

namespace alnevan.galnelio.exchange.loader
{
    #region ExchangeXml

    /// <summary>
    /// Provides the xml names used for converting to 
    /// and from <see cref="alnevan.galnelio.exchange.data.Exchange">exchange</see>
    /// objects to xml.  
    /// </summary>
    public static class ExchangeXml
	{
		/// <summary>
		/// Exchange element names; DataViewDefs hold definitions while DataViews hold views.
		/// </summary>
		public const string Exchange = "Exchange";
		public const string ShareSettings = "ShareSettings";
		public const string OnEndDataSource = "OnEndDataSource";
		public const string OnEndDataView = "OnEndDataView";
		public const string DataViewDefs = "DataViewDefs";
		public const string DataViewDef = "DataViewDef";
		public const string DataViews = "DataViews";
		public const string DataView = "DataView";
	}

    #endregion ExchangeXml
}

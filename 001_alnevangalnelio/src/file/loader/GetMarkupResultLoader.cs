/*
 * Converts a GetMarkupResult to and from XML. It holds an optional Markup child handled by a
 * shared FileMarkupLoader, and a MarkupItems list whose MarkupItem entries carry an item id,
 * contents, page number, author name and an optional AuthorContact entity. Both loaders are static
 * and created once, and this loader takes no session. The item element names are literal strings
 * used identically on read and write.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.utility;


namespace alnevan.galnelio.file.loader
{
	public class GetMarkupResultLoader : LoaderBase<GetMarkupResult>
	{
		#region Private/Protected Properties and Methods... ===========================
		private static EntityLoader              _entityLoader;
		private static FileMarkupLoader          _markupLoader;
		#endregion
		
		#region Constructor(s)... =====================================================
		static GetMarkupResultLoader()
		{
			_entityLoader = new EntityLoader();
			_markupLoader = new FileMarkupLoader();
		}

		public GetMarkupResultLoader()
			: base(Xml.GetMarkupResult, Xml.GetMarkupResults) {}
		#endregion

		#region Loader Implementation... ==============================================

		protected override void createFromXml(
			XElement      getMarkupResultXml,
			GetMarkupResult result)
		{
			XElement            markupXml = getMarkupResultXml.Element("Markup");
			XElement            markupItemsXml = getMarkupResultXml.Element("MarkupItems");
			
			if (markupXml != null)
				result.Markup = _markupLoader.CreateFromXml(markupXml);

			if (markupItemsXml != null)
			{
				// Each MarkupItem child becomes a new FileMarkupItem appended to result.Items in
				// document order; other child names are ignored.
				foreach (System.Xml.Linq.XElement markupItemXml in markupItemsXml.Elements("MarkupItem"))
				{
					FileMarkupItem    markupItem    = new FileMarkupItem();
					
					markupItem.ItemId               = markupItemXml.GetString("ItemId");
					markupItem.Contents             = markupItemXml.GetString("Contents");
					markupItem.Page                 = markupItemXml.GetLong("Page");
					markupItem.AuthorName           = markupItemXml.GetString("AuthorName");
					
					// AuthorContact is optional; when it is missing, AuthorContactEntity keeps the
					// new item's default.
					System.Xml.Linq.XElement      authorContactXml = markupItemXml.Element("AuthorContact");
					
					if (authorContactXml != null)
						markupItem.AuthorContactEntity = _entityLoader.CreateFromXml(authorContactXml);
				
					result.Items.Add(markupItem);
				}
			}
		}

		protected override void createXml(
			GetMarkupResult result,
			XElement   getMarkupResultXml)
		{
			XElement markupXml = _markupLoader.CreateXml(result.Markup);
			getMarkupResultXml.Add(markupXml);
		
			// A null Items list writes no MarkupItems element; an empty list still writes an empty
			// one.
			if (result.Items != null)
			{
				XElement markupItemsXml = new XElement("MarkupItems");
			
				foreach (FileMarkupItem markupItem in result.Items)
				{
					XElement markupItemXml = new XElement("MarkupItem");
					markupItemXml.SetValue("ItemId",             markupItem.ItemId);
					markupItemXml.SetValue("Contents",           markupItem.Contents);
					markupItemXml.SetValue("Page",               markupItem.Page);
					markupItemXml.SetValue("AuthorName",         markupItem.AuthorName);
	
					if (markupItem.AuthorContactEntity != null)
						markupItemXml.Add(_entityLoader.CreateXml(markupItem.AuthorContactEntity, "AuthorContact"));
						
					markupItemsXml.Add(markupItemXml);
				}
			
				getMarkupResultXml.Add(markupItemsXml);
			}
		}
		#endregion

		#region Supporting Internal Classes... ========================================
		/// <summary>
		/// Inside this loader the name Xml resolves to this nested class, not the shared utility
		/// one, so the base constructor gets these two element names.
		/// </summary>
		public static class Xml
		{
			public const string GetMarkupResult                     = "GetMarkupResult";
			public const string GetMarkupResults                    = "GetMarkupResults";
		}
		#endregion
	}
}

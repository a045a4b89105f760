/*
 * A content region supplement whose regions are read from Properties, with a separate path for
 * data stored in an older layout. onPropertiesSet first calls backwardCompatibleTransform. If that
 * matches, the regions are already built and the normal collection is skipped.
 */
using System;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
	public class AddHubDefContentRegion : HubDefContentRegion
	{
		#region Backward Compatible
		private PropertiedCollection<ContentRegion> _contentRegions;
		private const string _contentRegion = "ContentRegion";
		#endregion

		public AddHubDefContentRegion() : base("Add")
		{
		}

		public AddHubDefContentRegion(PropertyCollection properties) : base(properties)
		{
		}

		public IOrdered<ContentRegion> ContentRegions()
		{
			return _contentRegions;
		}

		protected override void onPropertiesSet()
		{
			if (backwardCompatibleTransform())
			{
				return;
			}
			_contentRegions = new PropertiedCollection<ContentRegion>(Properties);
		}

		#region Backward Compatible
		/// <summary>
		/// Matches when the property tree is named Add and holds a property whose name starts with
		/// the content region Name key, which means a single region was stored flat. In that case
		/// it wraps the whole tree as one ContentRegion under "ContentRegion", inside a new
		/// "ContentRegions" collection.
		/// </summary>
		private bool backwardCompatibleTransform()
		{
			if (Properties.PropertyName == AddSupplement.Names.Add)
			{
				if (Properties.HasProperty(HubDefContentRegion.Names.Name, PropertyCollection.PropertyMatchType.StartsWith))
				{
					if (Properties.Count > 0)
					{
						_contentRegions = new PropertiedCollection<ContentRegion>("ContentRegions");
						_contentRegions.Add(new ContentRegion(new PropertyCollection(Properties, _contentRegion)));
						return true;
					}
				}
			}
			return false;
		}
		#endregion
	}
}

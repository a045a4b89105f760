/*
 * Describes one item to download: a Path string and an optional Where condition. The condition
 * lives in a nested Where collection mirrored by the _where cache. The setter replaces any earlier
 * condition and creates the node only for a non-null condition, and onPropertiesSet rebuilds the
 * cache after base processing. Create is the factory ReferencesDownloadItemCollection uses to wrap
 * stored nodes.
 */
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition
{
	[Bindable(true)]
	public class ReferencesDownloadItem : Propertied
	{
		public static new class Names
		{
			public const string Item = "Item";
			public const string Where = "Where";
		}

		private ConditionCollection _where;

		[Bindable(true)]
		[PathEditor]
		public string Path()
		{
			return Properties.String("Path");
		}

		public ReferencesDownloadItem Path(string path)
		{
			Properties.String("Path", path);
			return this;
		}

		public ReferencesDownloadItem() : base("Item")
		{
		}

		public ReferencesDownloadItem(PropertyCollection properties) : base(properties)
		{
		}

		[Bindable(true)]
		public Condition Where()
		{
			var conditionCollection = _where;
			if (conditionCollection == null) {
				return null;
			}
			return conditionCollection.FirstOrDefault();
		}

		/// <summary>
		/// Where(null) only clears any existing condition, leaving an empty node whose getter
		/// returns null.
		/// </summary>
		public ReferencesDownloadItem Where(Condition where)
		{
			if (_where != null) {
				_where.Clear();
			}
			if (where != null) {
				if (_where == null) {
					_where = new ConditionCollection(Properties.New("Where"));
				}
				_where.Add(where);
			}
			return this;
		}

		public static ReferencesDownloadItem Create(PropertyCollection properties)
		{
			return new ReferencesDownloadItem(properties);
		}

		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();
			PropertyCollection where = Properties.Properties("Where");
			if (where != null) {
				_where = new ConditionCollection(where);
			}
		}
	}
}

/*
 * Holds one report sort entry on top of a property collection: By, Direction and Path are read and
 * written as named properties, and each setter returns the instance so calls can be chained. The
 * optional When condition is kept in a ConditionCollection backed by a child "When" property
 * collection. That collection is created on the first non-null When(condition) call, or rebound
 * from existing properties in onPropertiesSet.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using alnevan.galnelio;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.query.sort;
using alnevan.galnelio.property;

namespace alnevan.galnelio.report
{
	public class ReportSort : Propertied
	{
		private static class Names
		{
			public const string Sort = "Sort";
			public const string By = "By";
			public const string Direction = "Direction";
			public const string Path = "Path";
			public const string When = "When";
		}
		
		/// <summary>
		/// Null until a non-null condition is set or the loaded properties already contain a "When"
		/// child; When() exposes only its first entry.
		/// </summary>
		private ConditionCollection _when;
		public string By()
		{
			return Properties.String("By");
		}
		
		public ReportSort By(string by)
		{
			Properties.String("By", by);
			return this;
		}
		
		public SortDirection Direction()
		{
			// EnumOrDefault is given SortDirection.Default as the fallback value.
			return Properties.EnumOrDefault("Direction", alnevan.galnelio.hub.query.sort.SortDirection.Default);
		}
		
		public ReportSort Direction(SortDirection direction)
		{
			Properties.Enum("Direction", direction);
			return this;
		}
		
		public string Path()
		{
			return Properties.String("Path");
		}
		
		public ReportSort Path(string path)
		{
			Properties.String("Path", path);
			return this;
		}
		
		public Condition When()
		{
			if (_when != null)
			{
				return _when.FirstOrDefault();
			}
			return null;
		}
		
		/// <summary>
		/// A null argument clears any existing conditions but keeps the collection and its "When"
		/// child. A non-null argument replaces whatever was there, so exactly one condition remains
		/// afterwards.
		/// </summary>
		public ReportSort When(Condition when)
		{
			if (_when != null)
			{
				_when.Clear();
			}
			if (when != null)
			{
				if (_when == null)
				{
					_when = new ConditionCollection(Properties.New("When"));
				}
				_when.Add(when);
			}
			return this;
		}
		
		public ReportSort()
			: base("Sort")
		{
		}
		
		public ReportSort(PropertyCollection properties)
			: base(properties)
		{
		}
		
		/// <summary>
		/// Runs the base step first, then wraps any stored "When" child so When() returns
		/// conditions that were already in the properties.
		/// </summary>
		protected override void onPropertiesSet()
		{
			PropertyCollection properties;
			
			base.onPropertiesSet();
			properties = Properties.Properties("When");
			if (properties != null)
			{
				_when = new ConditionCollection(properties);
			}
		}
	}
}

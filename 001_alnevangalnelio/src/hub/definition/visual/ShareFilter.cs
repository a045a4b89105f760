/*
 * Defines a share filter field that records four data paths: the app name, the filter name, the
 * filter data source name and a partition. Each path is stored as a string in its property
 * collection and edited with the path editor. Both the base name and the Type report
 * nameof(ShareFilter), which is the text ShareFilter.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{								
	[Bindable(true)]
	public class ShareFilter : Field<ShareFilter>
	{								
		public ShareFilter()
			: base(nameof(ShareFilter))
		{ }

		public ShareFilter(PropertyCollection properties)
			: base(properties)
		{ }


        public override string Type => nameof(ShareFilter);

		#region AppNamePath (AppNamePath)

		[Bindable(true)]
		[PathEditor]
		public string AppNamePath()
		{
			// Returns whatever string is stored under the key; nothing here checks that it is a
			// valid path.
			return Properties.String(Names.AppNamePath);
		}

		public ShareFilter AppNamePath(string appNamePath)
		{
			Properties.String(Names.AppNamePath, appNamePath);
			return this;
		}
		#endregion /AppNamePath (AppNamePath)

		#region FilterNamePath (FilterNamePath)

		[Bindable(true)]
		[PathEditor]
		public string FilterNamePath()
		{
			return Properties.String(Names.FilterNamePath);
		}

		public ShareFilter FilterNamePath(string filterNamePath)
		{
			Properties.String(Names.FilterNamePath, filterNamePath);
			return this;
		}
		#endregion /FilterNamePath (FilterNamePath)

		#region PartitionPath (PartitionPath)

		[Bindable(true)]
		[PathEditor]
		public string PartitionPath()
		{
			return Properties.String(Names.PartitionPath);
		}

		public ShareFilter PartitionPath(string partitionPath)
		{
			Properties.String(Names.PartitionPath, partitionPath);
			return this;
		}
		#endregion /PartitionPath (PartitionPath)

		#region FilterDataSourceNamePath (FilterDataSourceNamePath)

		[Bindable(true)]
		[PathEditor]
		public string FilterDataSourceNamePath()
		{
			return Properties.String(Names.FilterDataSourceNamePath);
		}

		public ShareFilter FilterDataSourceNamePath(string filterDataSourceNamePath)
		{
			Properties.String(Names.FilterDataSourceNamePath, filterDataSourceNamePath);
			return this;
		}
		#endregion /FilterDataSourceNamePath (FilterDataSourceNamePath)

		/// <summary>
		/// Declared protected rather than private, so derived types can reach these keys; each key
		/// equals its own constant name, for example AppNamePath.
		/// </summary>
		protected static class Names
		{			
			public const string AppNamePath = nameof(AppNamePath);
			public const string FilterNamePath = nameof(FilterNamePath);			
			public const string FilterDataSourceNamePath = nameof(FilterDataSourceNamePath);
			public const string PartitionPath = nameof(PartitionPath);
			
		}
	}
}

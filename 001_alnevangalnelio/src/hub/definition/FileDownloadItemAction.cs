/*
 * File download action with a Lock flag and an optional Include object. Include is cached in a
 * field and stored as a child collection, and onPropertiesSet recreates the cached object from
 * that child.
 */
using alnevan.galnelio.hub.definition.logaction;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition
{
	[Bindable(true)]
	public class FileDownloadItemAction : ItemAction
	{
		#region Lock

		[Bindable(true)]
		public bool Lock()
		{
			// An unset Lock reads as false.
			return Properties.BoolOrDefault(Names.Lock, false).Value;
		}

		public FileDownloadItemAction Lock(bool fileLock)
		{
			Properties.Bool(Names.Lock, fileLock);

			return this;
		}
		#endregion
		#region Include

		private FileDownloadInclude _include;

		[Bindable(true)]
		public FileDownloadInclude Include()
		{
			return _include;
		}

		public FileDownloadItemAction Include(FileDownloadInclude include)
		{
			// The cache is assigned first and the child collection is written next. A null include
			// writes null as the child.
			_include = include;

			Properties.Properties(Names.Include, include != null ? include.Properties : null);

			return this;
		}
		#endregion
		#region overrides

		/// <summary>
		/// When no Include child exists, the cached object is kept as it was.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			property.PropertyCollection includeProperties = Properties.Properties(Names.Include);

			if(includeProperties != null)
			{
				_include = new FileDownloadInclude(includeProperties);
			}
		}
		#endregion
		#region constructors

		public FileDownloadItemAction() : base(Names.FileDownload)
		{
		}

		public FileDownloadItemAction(property.PropertyCollection properties) : base(properties)
		{
		}
		#endregion
		#region internals

		static class Names
		{
			public const string FileDownload = "FileDownload";

			public const string Lock = "Lock";

			public const string Include = "Include";
		}
		#endregion
	}
}

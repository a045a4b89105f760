/*
 * One entry of a multi-file download, made of a Path, a FilePath and at most one Condition. The
 * condition is kept in a ConditionCollection under Where, which is created on the first non-null
 * assignment and rebound from existing properties in onPropertiesSet. The static Create method is
 * the factory that FilesDownloadItemCollection uses.
 */
using System.Linq;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition
{
	[Bindable(true)]
	public class FilesDownloadItem : Propertied
	{
		#region Path

		[Bindable(true)]
        [PathEditor]
        public string Path()
		{
			return Properties.String("Path");
		}

		public FilesDownloadItem Path(string path)
		{
			Properties.String("Path", path);

			return this;
		}
		#endregion
		#region FilePath

		[Bindable(true)]
        [PathEditor]
        public string FilePath()
        {
            return Properties.String("FilePath");
        }

        public FilesDownloadItem FilePath(string filePath)
        {
            Properties.String("FilePath", filePath);

            return this;
        }
        #endregion

        #region Where

        private ConditionCollection _where;

		[Bindable(true)]
		public Condition Where()
		{
            // Only the first condition in the collection is exposed, and the result is null when
            // there is no collection or it is empty.
            return _where?.FirstOrDefault();
        }

		public FilesDownloadItem Where(Condition where)
		{
			// The collection is emptied first so the item never holds more than one condition.
			// Passing null only clears it and keeps the empty collection.
			_where?.Clear();

			if(where != null)
			{
				if(_where == null)
				{
					_where = new ConditionCollection(Properties.New(Names.Where));
				}

				_where.Add(where);
			}

			return this;
		}
		#endregion
		#region constructors

		public FilesDownloadItem() : base(Names.Item)
		{
		}

		public FilesDownloadItem(PropertyCollection properties) : base(properties)
		{
		}

		/// <summary>
		/// This static factory matches the delegate that FilesDownloadItemCollection hands to its
		/// base.
		/// </summary>
		public static FilesDownloadItem Create(PropertyCollection properties)
		{
			return new FilesDownloadItem(properties);
		}
		#endregion
		#region overrides

		/// <summary>
		/// A missing Where child leaves _where as it was.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			PropertyCollection properties = Properties.Properties(Names.Where);

			if(properties != null)
			{
				_where = new ConditionCollection(properties);
			}
		}
		#endregion
		#region internals

		public static class Names
		{
			public const string Item = "Item";

			public const string Where = "Where";
		}
		#endregion
	}
}

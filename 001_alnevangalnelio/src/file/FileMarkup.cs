/*
 * Holds markup for a file version in two forms: FileMarkup carries the raw Data, the target file
 * and a key, and FileMarkupItem carries one item's page, author and contents. Both have copy
 * constructors that make new objects instead of sharing keys or author entities.
 */
using System;

using alnevan.galnelio.common;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.file
{
	public class FileMarkup
	{
		private Guid _fileGuid;
		private long _fileVersionId;
		private string _data;		
		private EntityKey _key;
		FileMarkupSource _source;

		public FileMarkup()
		{
			this.Key = new EntityKey();
		}

		/// <summary>
		/// Copies Data, FileGuid, FileVersionId and Source. Key is cloned through EntityKey's copy
		/// constructor only when copyKeys is true and the source has a key; otherwise it gets a
		/// fresh EntityKey, so both constructors leave Key non-null.
		/// </summary>
		public FileMarkup(FileMarkup fileMarkup, bool copyKeys)
		{
			this.Data = fileMarkup.Data;
			this.FileGuid = fileMarkup.FileGuid;
			this.FileVersionId = fileMarkup.FileVersionId;
			this.Source = fileMarkup.Source;
			
			if (copyKeys && fileMarkup.Key != null)
			{
				this.Key = new EntityKey(fileMarkup.Key);
			}
			else
			{
				this.Key = new EntityKey();
			}
		}

		public Guid FileGuid 
		{ 
			get{return _fileGuid;}
			set{_fileGuid=value;}
		}
		public long FileVersionId 
		{ 
			get{return _fileVersionId;}
			set{_fileVersionId=value;}
		}
		public string Data 
		{ 
			get{return _data;}
			set{_data=value;}
		}						
		public EntityKey Key
		{ 
			get{return _key;}
			set{_key=value;}
		}	
		public FileMarkupSource Source
		{
			get { return _source; }
			set { _source = value; }
		}
	}

	public class FileMarkupItem
	{
		private string _itemId;	// must be specified as a string as could be guid or composed as a multigroup name e.g. name:id, name:id
		private string _contents;
		private long _page;
		private string _authorName;
		private Entity _authorContactEntity; 

		public string ItemId
		{
			get {return _itemId;}
			set {_itemId = value;}
		}
		public string Contents 
		{ 
			get{return _contents;}
			set{_contents=value;}
		}
		public long Page 
		{ 
			get{return _page;}
			set{_page=value;}
		}
		public string AuthorName 
		{ 
			get{return _authorName;}
			set{_authorName=value;}
		}
		public Entity AuthorContactEntity
		{
			get { return _authorContactEntity; }
			set { _authorContactEntity = value; }
		}

		public FileMarkupItem()
		{
		}

		/// <summary>
		/// The author entity is rebuilt through Entity's copy constructor when present and stays
		/// null otherwise. The other fields are assigned directly.
		/// </summary>
		public FileMarkupItem(FileMarkupItem markupItem)
		{
			this.ItemId = markupItem.ItemId;
			this.Contents = markupItem.Contents;
			this.Page = markupItem.Page;
			this.AuthorName = markupItem.AuthorName;
			if (markupItem.AuthorContactEntity != null)
			{
				this.AuthorContactEntity = new Entity(markupItem.AuthorContactEntity, true, true);
			}
		}
	}
}

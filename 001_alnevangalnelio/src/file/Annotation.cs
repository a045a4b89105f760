namespace alnevan.galnelio.file
{
	/// <summary>
	/// Contains information about a Markup Annotation.
	/// </summary>
	public class Annotation
	{
		/// <summary>
		/// Initializes a new instance of the Annotation class.
		/// </summary>
		public Annotation()
		{
		}

		/// <summary>
		/// Constructor that copies from another Annotation.
		/// </summary>
		/// <param name="annotation">The annotation to copy.</param>
		public Annotation( Annotation annotation )
		{
			// Copies all five fields; a field added to this class must also be copied here or
			// copies lose it. A null argument throws NullReferenceException.
			Id = annotation.Id;
			Page = annotation.Page;
			CreationDateString = annotation.CreationDateString;
			ModifiedDateString = annotation.ModifiedDateString;
			Author = annotation.Author;
		}

		/// <summary>
		/// Gets or sets the id.
		/// </summary>
		public string Id
		{
			get
			{
				return _id;
			}
			set
			{
				_id = value;
			}
		}

		/// <summary>
		/// Gets or sets the page.
		/// </summary>
		public string Page
		{
			get
			{
				return _page;
			}
			set
			{
				_page = value;
			}
		}

		/// <summary>
		/// Gets or sets the creation date of the markup.
		/// </summary>
		public string CreationDateString
		{
			get
			{
				// Dates are held as strings and never parsed here, so their format is whatever the
				// producer supplied.
				return _creationDateString;
			}
			set
			{
				_creationDateString = value;
			}
		}

		/// <summary>
		/// Gets or sets the last modified date of the markup.
		/// </summary>
		public string ModifiedDateString
		{
			get
			{
				return _modifiedDateString;
			}
			set
			{
				_modifiedDateString = value;
			}
		}

		/// <summary>
		/// Gets or sets the author of the markup.
		/// </summary>
		public string Author
		{
			get
			{
				return _author;
			}
			set
			{
				_author = value;
			}
		}

		#region Members
		private string _id;
		private string _page;
		private string _creationDateString;
		private string _modifiedDateString;
		private string _author;
		#endregion
	}
}

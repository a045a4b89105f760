using System.IO;

namespace alnevan.galnelio.@file
{
	/// <summary>
	/// Represents a composite PDF file.
	/// </summary>
	/// <remarks>
	/// <para>A composite PDF consists of one or more PDFs ("portions") that are serialized into a single PDF file ("burst").</para>
	/// </remarks>
	public class CompositePdf
	{
		/// <summary>
		/// File found at the specified burst location.
		/// </summary>
		public FileItem FileItem
		{
			get;
			set;
		}

		/// <summary>
		/// Stores the file item as given; the public setter lets it be replaced later.
		/// </summary>
		public CompositePdf( FileItem fileItem )
		{
			this.FileItem = fileItem;
		}
	}
}

using System.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.file
{
	/// <summary>
	/// Represents a portion in a composite PDF.
	/// </summary>
	/// <remarks>
	/// <para>Portions come in three flavors:
	/// <list type="bullet">
	/// <item>Individual file - Represents a single PDF file to be serialized into the composite PDF file.</item>
	/// <item>Composite file - Represents a composite PDF file which will be serialized into this composite PDF file.</item>
	/// <item>Empty file - Represents a blank sheet, this can be obtained from the generator and placed to create blank space between material in the composte PDF file.</item>
	/// </list>
	/// </para>
	/// </remarks>
	public class CompositePdfItem
	{
		/// <summary>
		/// Only the constructor or a subclass can change this and the other protected setters;
		/// WatermarkText alone can be set publicly.
		/// </summary>
		public CompositePdfItemState State
		{
			get;
			protected set;
		}
		/// <summary>
		/// Relative path to a PDF file to be included in the composite PDF file.
		/// </summary>
		public string FilePath
		{
			get;
			protected set;
		}
		/// <summary>
		/// Caption text that can be displayed along with the item in a list.
		/// </summary>
		public string Description
		{
			get;
			protected set;
		}
		/// <summary>
		/// Watermarking text to be applied across the portion when serialized.
		/// </summary>
		/// <remarks>
		/// To watermark the entire composite PDF file, apply watermarking text to the Watermark property of
		/// the top level CompositePdfItem.
		/// </remarks>
		public string WatermarkText
		{
			get;
			set;
		}

		/// <summary>
		/// FileItem for source file if the composite burst item is based on an external file (i.e. an individual file).
		/// </summary>
		public FileItem SourceFileItem
		{
			get;
			protected set;
		}

		/// <summary>
		/// sourceFileItem defaults to null for portions not based on an external file; the other
		/// arguments are stored without checks.
		/// </summary>
		public CompositePdfItem( CompositePdfItemState state, string filePath, string description, FileItem sourceFileItem = null )
		{
			this.State = state;
			this.FilePath = filePath;
			this.Description = description;
			this.SourceFileItem = sourceFileItem;
		}
	}
}

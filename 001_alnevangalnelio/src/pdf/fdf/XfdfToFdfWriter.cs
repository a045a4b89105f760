/*
 * Serializes XFDF annotations into an FDF file: a header, one indirect object per annotation and
 * per associated object, then catalog object 1 listing every annotation under /Annots, and a
 * trailer pointing at it. WriteFdf runs StartFile, AddXfdfObject for each item and EndFile in that
 * order, and _fdf is assigned only there, so the other public steps need an open writer from it.
 * CurrentIndex moves past the highest object number each annotation used, so numbers never
 * collide.
 */
using System.Collections.Generic;
using System.Drawing;
using System;
using System.IO;
using System.Linq;
using System.Text;

using alnevan.galnelio.pdf.color;
using alnevan.galnelio.pdf.fdf.pdfGeneration;
using alnevan.galnelio.pdf.xelement;


namespace alnevan.galnelio.pdf.fdf
{
	public class XfdfToFdfWriter
	{
		private const string _OBJECT_HEADER = "{0} 0 obj";
		private const string _OBJECT_REFERENCE = " {0} 0 R";
		private const string _REFERENCE_IDENTIFIER = "/BBObjPtr_";

		public const int FlattenedAnnotation = 708;
		/// <summary>
		/// Starts at 2 because EndFile always writes the catalog as object 1.
		/// </summary>
		public int CurrentIndex { get; private set; } = 2;
		private bool _fileClosed;
		private StringBuilder _annotationsReference = new StringBuilder();
		private HashSet<string> _usedResources = new HashSet<string>();
		private Dictionary<string, int> _objectMap = new Dictionary<string, int>();
		private PdfBinaryWriter _fdf;
		private Queue<string> _pendingResourceToAdd = new Queue<string>();

		private PdfObject _root;
		private PdfDictionary _annotsDictionary;

		public PdfDocument Document { get; }

		public XfdfToFdfWriter()
		{
			Document = PdfDocument.DocumentForFdf();
			_root = new PdfObject(1, Document, ObjectType.Dictionary);
			_annotsDictionary = new PdfDictionary(_root);
		}

		public void WriteFdf(FileStream fileStream, IEnumerable<XfdfBase> xfdfAnnots)
		{
			using (_fdf = new PdfBinaryWriter(fileStream))
			{
				StartFile();
				foreach (var xfdfAnnot in xfdfAnnots)
					AddXfdfObject(xfdfAnnot);

				EndFile();
				_fdf.Flush();
			}
		}

		public void StartFile()
		{
			_fileClosed = false;
			_fdf.WriteString("%FDF-1.2\n");
		}

		public bool AddXfdfObject(XfdfBase xfdf)
		{
			var fdfWrapper = new FdfObjectWrapper(_root, CurrentIndex);
			// Only a successful export is referenced and written; on false nothing is output and
			// CurrentIndex stays, so the number is reused.
			if (xfdf.ExportToFdf(Document, fdfWrapper))
			{
				var annots = _annotsDictionary.GetKeyValue("/Annots");
				if (annots == null)
					_annotsDictionary.AddFormat("/Annots", "[{0} 0 R]", CurrentIndex);
				else
					_annotsDictionary.Add("/Annots", ((string) annots.Value).Replace("]", string.Format(" {0} 0 R]", CurrentIndex)));

				_annotationsReference.Append(string.Format(_OBJECT_REFERENCE, fdfWrapper.ProposedIndex));

				writeObject(fdfWrapper);

				// Tracks the highest number used: annotation 2 with associated objects 3 and 4
				// leaves CurrentIndex at 5.
				var lastIndex = Math.Max(fdfWrapper.ProposedIndex, CurrentIndex);
				if (fdfWrapper.AssociatedObjects?.Any() == true)
				{
					fdfWrapper.AssociatedObjects.ForEach(associatedObject =>
					{
						writeObject(associatedObject);
						lastIndex = Math.Max(associatedObject.ProposedIndex, lastIndex);
					});
				}

				CurrentIndex = lastIndex + 1;
				

				var success = true;
				// Generated annotations are numbered from the updated CurrentIndex; &= does not
				// short-circuit, so every one is attempted and one failure makes the result false.
				fdfWrapper.GeneratedAnnotations?.ForEach(annot => success &= AddXfdfObject(annot));
				return success;
			}

			return false;
		}

		private void writeObject(FdfObjectWrapper fdfWrapper)
		{
			// Stream bytes win over a stream string, and each is cleared after writing so a
			// repeated write omits the stream.
			_fdf.WriteString(string.Format(_OBJECT_HEADER + "\n", fdfWrapper.ProposedIndex));
			_fdf.WriteString(fdfWrapper.Dictionary + "\n");

			if (fdfWrapper.StreamBytes != null)
			{
				_fdf.WriteString("stream" + "\n");
				_fdf.Write(fdfWrapper.StreamBytes);
				_fdf.WriteString("endstream" + "\n");
				fdfWrapper.StreamBytes = null;
			}
			else if (!string.IsNullOrEmpty(fdfWrapper.StreamValue))
			{
				_fdf.WriteString("stream" + "\n");
				_fdf.WriteString(fdfWrapper.StreamValue + "\n");
				_fdf.WriteString("endstream" + "\n");
				fdfWrapper.StreamValue = null;
			}

			_fdf.WriteString("endobj" + "\n");
		}

		/// <summary>
		/// Writes a bare endobj and resets CurrentIndex to 0, returning false if it was already 0;
		/// WriteFdf never calls it.
		/// </summary>
		public bool EndObject()
		{
			if (CurrentIndex != 0)
			{
				_fdf.WriteString("endobj" + "\n");
				CurrentIndex = 0;
				return true;
			}

			return false;
		}

		public void EndFile()
		{
			_fdf.WriteString("1 0 obj" + "\n");
			// The collected /Annots dictionary text becomes the value of /FDF, matching the
			// trailer's /Root 1 0 R.
			_fdf.WriteString("<</FDF" + _annotsDictionary + "/Type/Catalog>>" + "\n");

			_fdf.WriteString("endobj" + "\n");
			_fdf.WriteString("trailer" + "\n");
			_fdf.WriteString("<</Root 1 0 R>>" + "\n");
			_fdf.WriteString("%%EOF" + "\n");

			_fileClosed = true;
		}

		public static string ColorFromAlnevanColor(AlnevanPdfColor color)
		{
			// Alpha is dropped; the result is an array, "[0.502]" for mid gray or "[1 0 0]" for
			// red.
			return ColorToString(System.Drawing.Color.FromArgb(color.R, color.G, color.B), ColorToStr.Array);
		}
		/// <summary>
		/// Color.Empty gives "[]" for arrays and "" otherwise; equal components collapse to one
		/// gray value unless allComponents is set, so (128,128,128) stroking gives "0.502 G" and
		/// (255,0,0) non-stroking gives "1 0 0 rg".
		/// </summary>
		internal static string ColorToString(System.Drawing.Color Color, ColorToStr Code, bool allComponents = false)
		{
			string first;
			if (Color == System.Drawing.Color.Empty)
			{
				if (Code != ColorToStr.Array)
					return "";
				else
					return "[]";
			}

			if (Color.R == Color.G && Color.R == Color.B && !allComponents)
			{
				first = ColorComponent(Color.R);
				switch (Code)
				{
					case ColorToStr.Stroking:
						return first + " G";
					case ColorToStr.NonStroking:
						return first + " g";
					case ColorToStr.Array:
						return "[" + first + "]";
				}
			}
			else
			{
				string second;
				string third;

				first = ColorComponent(Color.R);
				second = ColorComponent(Color.G);
				third = ColorComponent(Color.B);

				switch (Code)
				{
					case ColorToStr.Stroking:
						return first + " " + second + " " + third + " RG";
					case ColorToStr.NonStroking:
						return first + " " + second + " " + third + " rg";
					case ColorToStr.Array:
						return "[" + first + " " + second + " " + third + "]";
				}
			}

			// Reached only when Code matches none of the three handled cases.
			return "";
		}

		/// <summary>
		/// Clamps to 0..1 with bare "0" and "1" at the ends; otherwise one to four decimals, so 51
		/// gives "0.2" and 128 gives "0.502".
		/// </summary>
		public static string ColorComponent(int Comp)
		{
			if (Comp <= 0)
				return "0";
			else if (Comp >= 255)
				return "1";
			else
				return (Comp / 255.0).ToString("0.0###", NFI.PeriodDecSep);
		}
	}
}

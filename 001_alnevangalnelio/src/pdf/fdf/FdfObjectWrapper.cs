/*
 * Pairs a PDF dictionary with an object numbered by a proposed index, and collects the extra
 * objects and follow-up annotations that exporting one annotation produces. Associated objects
 * take consecutive numbers after the wrapper's own index, so with index 5 the first gets 6 and the
 * second 7. The writer emits the wrapper, then its associated objects, then adds each generated
 * annotation as a new top-level annotation.
 */
using System.Collections.Generic;

using alnevan.galnelio.pdf.fdf.pdfGeneration;
using alnevan.galnelio.pdf.xelement;

namespace alnevan.galnelio.pdf.fdf
{
	public class FdfObjectWrapper
	{
		/// <summary>
		/// Offset from ProposedIndex for the next associated object; it rises only when an object
		/// is actually added.
		/// </summary>
		private int _associatedOjects = 1;
		public readonly int ProposedIndex;

		public PdfDictionary Dictionary { get; }
		public PdfObject Object { get; }
		public byte[] StreamBytes { get; set; }
		public string StreamValue { get; set; }
		public List<FdfObjectWrapper> AssociatedObjects { get; private set; }
		public List<XfdfBase> GeneratedAnnotations { get; private set; }

		public FdfObjectWrapper(PdfObject parent, int proposedIndex)
		{
			Dictionary = new PdfDictionary(parent);
			ProposedIndex = proposedIndex;
			Object = new PdfObject(proposedIndex, parent.Document, ObjectType.Dictionary, "/Annot");
		}

		internal FdfObjectWrapper(PdfDictionary dictionary, PdfDocument document, ObjectType objectType, int proposedIndex)
		{
			Dictionary = dictionary;
			ProposedIndex = proposedIndex;
			Object = new PdfObject(proposedIndex, document, objectType);
		}

		public FdfObjectWrapper AddAssociatedObject(PdfDocument document, XfdfBase xfdfObject, bool addAsChild = true)
		{
			// The child is numbered before export; if ExportToFdf returns false, null is returned
			// and the counter is unchanged, so the next call reuses that number.
			var associatedObject = new FdfObjectWrapper(Object, ProposedIndex + _associatedOjects);
			if (xfdfObject.ExportToFdf(document, associatedObject))
			{
				if (AssociatedObjects == null)
					AssociatedObjects = new List<FdfObjectWrapper>();

				AssociatedObjects.Add(associatedObject);
				if (addAsChild)
					associatedObject.Dictionary.AddRefNo("/Parent", ProposedIndex);

				++_associatedOjects;
				return associatedObject;
			}

			return null;
		}

		public FdfObjectWrapper AddAssociatedObject(PdfObject pdfObject, bool addAsChild = false)
		{
			// Wraps an existing object without exporting anything, so it always succeeds; unlike
			// the other overload it adds no /Parent link by default.
			var associatedObject = new FdfObjectWrapper(pdfObject.Dictionary, pdfObject.Document, pdfObject.ObjectType, ProposedIndex + _associatedOjects);

			if (AssociatedObjects == null)
				AssociatedObjects = new List<FdfObjectWrapper>();

			AssociatedObjects.Add(associatedObject);
			if (addAsChild)
				associatedObject.Dictionary.AddRefNo("/Parent", ProposedIndex);

			++_associatedOjects;
			return associatedObject;
		}

		/// <summary>
		/// Both lists are created lazily and stay null when empty, which is why the writer reads
		/// them through null-conditional calls.
		/// </summary>
		public void AddGeneratedAnnotation(XfdfBase xfdfBase)
		{
			if (GeneratedAnnotations == null)
				GeneratedAnnotations = new List<XfdfBase>();

			GeneratedAnnotations.Add(xfdfBase);
		}
	}
}

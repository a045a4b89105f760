/*
 * A pin annotation that reports itself as a Stamp subtype. It carries initials, a number, an id,
 * an X/Y position, and the page size and rotation it sits on.
 */
using alnevan.galnelio.pdf.fdf;

namespace alnevan.galnelio.pdf.xfdf
{
	public class XfdfPin : xelement.XfdfBase
	{
		public override FdfEnums.AnnotationSubType SubType => FdfEnums.AnnotationSubType.Stamp;

		public string Initials { get; set; }
		public string Number { get; set; }
		public string Id { get; set; }


		public int PageRotation { get; set; }

		public double PageHeight { get; set; }
		public double PageWidth { get; set; }

		public double X { get; set; }
		public double Y { get; set; }
	}
}

/*
 * AnnotationQuad stores four corner points as eight doubles. It can be built from points, a
 * rectangle or an eight-value array, and read back as arrays, a list, a bounding rectangle or
 * comma-joined XFDF text. PdfXDocExtensions adds XElement helpers that read a child's inner
 * content, append child elements holding text or raw content, and set numeric attributes formatted
 * with the invariant culture.
 */
using alnevan.galnelio.geometry;
using alnevan.galnelio.pdf.fdf;
using alnevan.galnelio.utility;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;

namespace alnevan.galnelio.pdf.xelement
{
	public struct AnnotationQuad
	{
		public double X1;
		public double Y1;
		public double X2;
		public double Y2;
		public double X3;
		public double Y3;
		public double X4;
		public double Y4;

		public AlnevanPoint P1
		{
			get
			{
				return new AlnevanPoint(X1, Y1);
			}
		}
		public AlnevanPoint P2
		{
			get
			{
				return new AlnevanPoint(X2, Y2);
			}
		}
		public AlnevanPoint P3
		{
			get
			{
				return new AlnevanPoint(X3, Y3);
			}
		}
		public AlnevanPoint P4
		{
			get
			{
				return new AlnevanPoint(X4, Y4);
			}
		}

		public AlnevanRect Rect
		{
			get
			{
				// The bounding box takes the minimum and maximum over all four corners, so the
				// order of the points does not matter; for example, corners (0,10), (5,0), (0,0)
				// and (5,10) give X 0, Y 0, width 5 and height 10.
				var left = Math.Min(Math.Min(X1, X2), Math.Min(X3, X4));
				var top = Math.Min(Math.Min(Y1, Y2), Math.Min(Y3, Y4));
				var right = Math.Max(Math.Max(X1, X2), Math.Max(X3, X4));
				var bottom = Math.Max(Math.Max(Y1, Y2), Math.Max(Y3, Y4));
				return new AlnevanRect(left, top, right - left, bottom - top);
			}
		}

		public AnnotationQuad(double x1, double y1, double x2, double y2, double x3, double y3, double x4, double y4)
		{
			X1 = x1;
			Y1 = y1;
			X2 = x2;
			Y2 = y2;
			X3 = x3;
			Y3 = y3;
			X4 = x4;
			Y4 = y4;
		}

		public AnnotationQuad(AlnevanPoint p1, AlnevanPoint p2, AlnevanPoint p3, AlnevanPoint p4)
		{
			X1 = p1.X;
			Y1 = p1.Y;
			X2 = p2.X;
			Y2 = p2.Y;
			X3 = p3.X;
			Y3 = p3.Y;
			X4 = p4.X;
			Y4 = p4.Y;
		}

		/// <summary>
		/// Corners are filled as (X,Y), (X+W,Y), (X,Y+H), (X+W,Y+H), so P1 and P4 are diagonal; for
		/// example, rect X 2, Y 3, width 4, height 5 gives (2,3), (6,3), (2,8), (6,8).
		/// </summary>
		public AnnotationQuad(AlnevanRect r)
		{
			X1 = r.X;
			Y1 = r.Y;
			X2 = r.X + r.Width;
			Y2 = r.Y;
			X3 = r.X;
			Y3 = r.Y + r.Height;
			X4 = r.X + r.Width;
			Y4 = r.Y + r.Height;
		}

		/// <summary>
		/// Only the first four points are read and any extras are ignored; fewer than four throws
		/// IndexOutOfRangeException, and a null array throws NullReferenceException.
		/// </summary>
		public AnnotationQuad(AlnevanPoint[] points) : this(points[0], points[1], points[2], points[3])
		{
		}

		public AnnotationQuad(double[] coords)
		{
			if (coords == null || coords.Length != 8)
			{
				throw new ArgumentException("Must have 8 coordinates", nameof(coords));
			}
			X1 = coords[0];
			Y1 = coords[1];
			X2 = coords[2];
			Y2 = coords[3];
			X3 = coords[4];
			Y3 = coords[5];
			X4 = coords[6];
			Y4 = coords[7];
		}

		public double[] ToDoubleArray()
		{
			return new double[] {
				X1, Y1,
				X2, Y2,
				X3, Y3,
				X4, Y4
			};
		}

		public AlnevanPoint[] ToPointArray()
		{
			return new AlnevanPoint[] { P1, P2, P3, P4 };
		}

		public List<AlnevanPoint> ToList()
		{
			return new List<AlnevanPoint>() { P1, P2, P3, P4 };
		}

		/// <summary>
		/// Produces eight comma-separated numbers in X1,Y1,…,X4,Y4 order, each formatted by
		/// ToXfdfPointValueString.
		/// </summary>
		public override string ToString()
		{
			return X1.ToXfdfPointValueString() + "," +
				Y1.ToXfdfPointValueString() + "," +
				X2.ToXfdfPointValueString() + "," +
				Y2.ToXfdfPointValueString() + "," +
				X3.ToXfdfPointValueString() + "," +
				Y3.ToXfdfPointValueString() + "," +
				X4.ToXfdfPointValueString() + "," +
				Y4.ToXfdfPointValueString();
		}
	}

	public static class PdfXDocExtensions
	{
		/// <summary>
		/// Returns null when no child has that name; otherwise returns the first matching child's
		/// inner content.
		/// </summary>
		public static string GetChildElementInnerContent(this XElement element, XName name)
		{
			XElement child = element.Element(name);
			return child == null ? null : child.GetInnerContent();
		}

		/// <summary>
		/// Always appends a new child even if one with that name exists, so calling it twice gives
		/// two children.
		/// </summary>
		public static void SetChildElementInnerContent(this XElement element, XName name, string content)
		{
			var child = new XElement(name);
			child.Add(new XText(content));
			element.Add(child);
		}

		/// <summary>
		/// Works like SetChildElementInnerContent but wraps the content in XRaw instead of XText.
		/// </summary>
		public static void SetChildElementRawContent(this XElement element, XName name, string content)
		{
			var child = new XElement(name);
			child.Add(new XRaw(content));
			element.Add(child);
		}

		/// <summary>
		/// Each EnsureSetValue overload formats with the invariant culture, so 1.5 is written as
		/// "1.5" whatever the thread's culture is; SetAttributeValue replaces an attribute that
		/// already exists.
		/// </summary>
		public static void EnsureSetValue(this XElement element, XName attributeName, int value)
		{
			element.SetAttributeValue(attributeName, value.ToString(NumberFormatInfo.InvariantInfo));
		}

		public static void EnsureSetValue(this XElement element, XName attributeName, decimal value)
		{
			element.SetAttributeValue(attributeName, value.ToString(NumberFormatInfo.InvariantInfo));
		}

		public static void EnsureSetValue(this XElement element, XName attributeName, double value)
		{
			element.SetAttributeValue(attributeName, value.ToString(NumberFormatInfo.InvariantInfo));
		}
	}
}

/*
 * Places a pin image on the page overlay and keeps three positions of it in step: PinXfdfPoint in
 * page coordinates, PinCanvasPoint after page rotation, and PinContentPoint as the anchor inside
 * the image. Setting Pin copies the pin's X and Y into PinXfdfPoint and recomputes the other two.
 * Dragging goes the other way: UpdateLocation converts the new location back to an unrotated page
 * point, writes it onto the Pin, recomputes, and then notifies PinUpdatesPublisher.
 */
using System;
using alnevan.galnelio.geometry;
using alnevan.galnelio.pdf.color;
using alnevan.galnelio.pdf.overlay.annotations.rotation;
using alnevan.galnelio.pdf.pins;
using alnevan.galnelio.pdf.xelement;
using alnevan.galnelio.pdf.xfdf;

namespace alnevan.galnelio.pdf.overlay.annotations
{
	public class PinAnnotation : Annotation
	{
		public AlnevanPoint PinXfdfPoint { get; set; }

		public AlnevanPoint PinCanvasPoint { get; set; }

		public AlnevanPoint PinContentPoint { get; set; }

		public byte[] ImageData { get; set; }

		public const double PinWidth = 56d;
		public const double PinHeight = 56d;
		/// <summary>
		/// Width used when the pin reports IsAlnevanPin; both pin kinds share PinHeight.
		/// </summary>
		public const double AlnevanPinWidth = 180d;

		private Pin pin;
		public Pin Pin
		{
			get
			{
				return pin;
			}
			set
			{
				pin = value;
				PinXfdfPoint = new AlnevanPoint(Pin.X, Pin.Y);
				UpdateRotation(false);
			}
		}

		/// <summary>
		/// The XFDF page is pin.Page - 1, so a pin on page 3 is stored as page 2.
		/// </summary>
		public PinAnnotation(Pin pin, byte[] imageData, PageRotationEngine rotationEngine) : base(new XfdfPin()
		{
			Name = pin.Id,
			Page = pin.Page - 1
		}, rotationEngine)
		{
			ImageData = imageData ?? throw new ArgumentNullException(nameof(imageData));
			// Assigning through the setter fills PinXfdfPoint and PinCanvasPoint here, before the
			// style defaults below are set.
			Pin = pin ?? throw new ArgumentNullException(nameof(pin));

			Color = AlnevanPdfColors.Black;
			Opacity = 1.0;
			FillColor = AlnevanPdfColors.Red;
			FillOpacity = 1.0;
			Fringe = new double[4];
			LineWidth = 1.0;
			Style = "solid";
			ShowBorder = false;
		}

		/// <summary>
		/// The Pin setter and UpdateLocation pass false, so RevertRotation runs only for callers
		/// that use the default.
		/// </summary>
		public override void UpdateRotation(bool revertFirst = true)
		{
			if (revertFirst)
			{
				RevertRotation();
			}
			PinCanvasPoint = RotationEngine.RotateXfdfPointToCanvasPoint(PinXfdfPoint);
			// The anchor is the bottom centre of the pin image, for example (28, 56) for a
			// standard pin or (90, 56) for a wider Alnevan pin.
			PinContentPoint = new AlnevanPoint((IsAlnevanPin ? AlnevanPinWidth : PinWidth) / 2, PinHeight);
			ContentRect = new AlnevanRect(0, 0, IsAlnevanPin ? AlnevanPinWidth : PinWidth, PinHeight);
		}

		public bool IsAlnevanPin => Pin?.IsAlnevanPin ?? false;

		public override void UpdateSize(AlnevanSize newSize)
		{
			UpdateRect(new AlnevanRect(X, Y, newSize.Width, newSize.Height));
		}

		public override void UpdateRect(AlnevanRect newRect)
		{
		}

		public override void UpdateLocation(AlnevanPoint location)
		{

			var scaledLocation = location.Scale(ZoomLevel);
			var locations = new System.Collections.Generic.List<AlnevanPoint> { scaledLocation };
			var points = RotationEngine.ConvertNewAnnotationPointsToUnrotatedXfdfPoints(locations);
			PinXfdfPoint = points[0];
			Pin.X = PinXfdfPoint.X;
			Pin.Y = PinXfdfPoint.Y;
			UpdateRotation(false);
			// The pin's coordinates and rotation are refreshed before the publisher is told, so
			// subscribers read the new position.
			PinUpdatesPublisher.PinUpdated(this, Pin);
			UpdateAnnotation();
		}

		public override string ToString()
		{
			// Reports Pin.Number rather than the pin's Id.
			return String.Format("Pin ID: {0}, X: {1}, Y: {2}", Pin.Number, this.X, this.Y);
		}
	}
}

using alnevan.galnelio.geometry;
using alnevan.galnelio.pdf.color;
using alnevan.galnelio.pdf.overlay.annotations.rotation;
using alnevan.galnelio.pdf.xelement;
using System;
using System.Drawing;


namespace alnevan.galnelio.pdf.overlay.annotations {
	public partial class StampAnnotation : Annotation {

        #region Public Properties

        /// <summary>
        /// Null when the base XFDF element is not an XfdfStamp, because `as` yields null instead of
        /// throwing.
        /// </summary>
        public XfdfStamp Stamp => XfdfBase as XfdfStamp;

        public byte[] ImageData { get; set; }

        public string Subject { get; set; }

        public string Title { get; set; }

        public bool IsDraft { get; set; }

        public bool IsAlnevanPin { get; private set; }

        public bool IsLegacyPin { get; private set; }

        public bool IsStampEditable {
            get {
                // Drafts and domain admins can always edit. For anyone else, only the Locked flag
                // blocks editing.
                if (IsDraft || IsCurrentUserDomainAdmin) {
                    return true;
                }

                if (Flags.ContainsAnnotationFlag(AnnotationFlags.Locked)) {
                    return false;
                }

                return true;
            }
        }
        #endregion

        public StampAnnotation(XfdfStamp xfdfStamp, PageRotationEngine rotationEngine) : base(xfdfStamp, rotationEngine) {
            byte[] imageData = null;

            // A stamp with neither a subject nor a title counts as a pin. The defaults below then
            // fill both with "Stamp", so this check must come before them.
            if (xfdfStamp.Subject == null && xfdfStamp.Title == null) {
                IsAlnevanPin = true;
            }

            Subject = xfdfStamp.Subject ?? "Stamp";
            Title = xfdfStamp.Title ?? "Stamp";

            if (xfdfStamp.Appearance == null) {

                //Decode
                imageData = System.Convert.FromBase64String(xfdfStamp.ImageData.Split(',')[1]);
            }

            ImageData = imageData;
            ShowBorder = false;
        }

        public StampAnnotation(XfdfStamp stamp, byte[] imageArray, AlnevanRect imageRect, PageRotationEngine rotationEngine) : base(stamp, rotationEngine) {
            ImageData = imageArray;
            Subject = stamp.Subject ?? "Stamp";
            Title = stamp.Title ?? "Stamp";
            IsDraft = stamp.IsDraft;

            // The incoming rect is in zoomed canvas units. At zoom 2, a 200-wide rect becomes 100
            // wide.
            imageRect.Scale(1 / ZoomLevel, 1 / ZoomLevel);
            CanvasRect = imageRect;
            // The stored XFDF rect is kept unrotated and is derived from the page size. CanvasRect
            // keeps the rotated on-screen placement.
            var unRotatedRect = RotationEngine.UnRotateRect(CanvasRect );
            XfdfRect = unRotatedRect.ToXfdfRect(PageSize);
            ContentRect = new AlnevanRect(0, 0, Width, Height);

            //XFDF attributes translated to Alnevan Control
            Color = AlnevanPdfColors.Black;
            FillColor = AlnevanPdfColors.Transparent;
            FillOpacity = 1;
            // Four zero fringe values, so the stamp has no inset around its drawing.
            Fringe = new double[4];
            LineWidth = 1;
            Style = "solid";
            ShowBorder = false;
        }
    }
}

/*
 * Turns a pin kind plus label and number into SVG text, and through a registered
 * ISvgImageGenerator into PNG bytes. A second static class forwards pin-change notifications to
 * one registered callback. Both keep their collaborator in a static field, so registration has to
 * happen first: until then PNG returns null and PinUpdated does nothing. Each registration
 * replaces the previous one.
 */
using alnevan.galnelio.desktop;
using alnevan.galnelio.pdf.overlay;
using alnevan.galnelio.pdf.overlay.annotations;
using Org.BouncyCastle.Asn1.Ocsp;
using System;
using System.Xml;
using System.Xml.Linq;

namespace alnevan.galnelio.pdf.pins
{
    public static class PinSvgHelper
    {
        public enum PIN { Open, Closed, Map }

        /// <summary>
        /// Shared by every caller in the process; null until RegisterSvgImageCreator runs.
        /// </summary>
        private static ISvgImageGenerator _svgImageCreator;

        public static void RegisterSvgImageCreator(ISvgImageGenerator svgImageCreator)
        {
            _svgImageCreator = svgImageCreator;
        }

        /// <summary>
        /// Values outside the enum fall back to the closed pin, the same as PIN.Closed.
        /// </summary>
        public static string GetPinSVG(PIN pin, string label, string number)
        {
            string source;
            switch (pin)
            {
                case PIN.Map:
                    source = PinDefinitions.MapPin;
                    break;
                case PIN.Open:
                    source = PinDefinitions.OpenPin;
                    break;
                case PIN.Closed:
                    source = PinDefinitions.ClosedPin;
                    break;
                default:
                    source = PinDefinitions.ClosedPin;
                    break;
            }


            var doc = XElement.Parse(source);
            // Every text element with a matching id is overwritten, not just the first; a null
            // label or number gives that element empty content.
            foreach (var elem in doc.Descendants("text"))
            {
                if (elem.Attribute("id")?.Value == "Label")
                {
                    elem.Value = label;
                }
                if (elem.Attribute("id")?.Value == "Number")
                {
                    elem.Value = number;
                }
            }
            return doc.ToString();
        }

        public static byte[] PNG(PIN pin, string label, string number, float size)
        {
            // Map pins go to the generator without a size argument, so the size parameter is
            // ignored for them.
            if (pin == PIN.Map)
            {
                var doc = new XmlDocument();
                doc.LoadXml(GetPinSVG(pin, label, number));

                if (_svgImageCreator != null)
                    return _svgImageCreator.ImageFromDocument(doc, PIN.Map);
            }
            else
            {
                var doc = new XmlDocument();
                // Truncates before multiplying. For example, size 100 gives 100/48 = 2.08, which
                // becomes 2, times 3 = 6. Any size under 48 gives 0.
                var pinSize = 3 * (int)(size / 48f);

                doc.LoadXml(GetPinSVG(pin, label, number));

                if (_svgImageCreator != null)
                    return _svgImageCreator.ImageFromDocument(doc, PIN.Map, pinSize);
            }

            return null;
        }

        /// <summary>
        /// Scales width and height separately with the same truncation. For example, width 150
        /// gives 3 × 3 = 9, while height 40 gives 0.
        /// </summary>
        public static byte[] PNG(PIN pin, string label, string number, float width, float height)
        {
            var doc = new XmlDocument();
            var markerWidth = 3 * (int)(width / 48f);
            var markerHeight = 3 * (int)(height / 48f);

            doc.LoadXml(GetPinSVG(pin, label, number));

            if (_svgImageCreator != null)
                return _svgImageCreator.ImageFromDocument(doc, PIN.Map, (float)markerWidth, (float)markerHeight);

            return null;
        }
    }

    public static class PinUpdatesPublisher
    {
        /// <summary>
        /// Holds a single subscriber; registering null turns notifications off.
        /// </summary>
        private static Action<PinAnnotation, Pin> _onPinUpdated;
        
        public static void RegisterPinUpdatePublisher(Action<PinAnnotation, Pin> onPinUpdated)
        {
            _onPinUpdated = onPinUpdated;
        }

        /// <summary>
        /// Does nothing until a callback is registered.
        /// </summary>
        public static void PinUpdated(PinAnnotation annotation, Pin pin) 
        {
            _onPinUpdated?.Invoke(annotation, pin);
        }
    }
}

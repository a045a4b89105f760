/*
 * Maps Adjustment objects to and from XML and hands each daylight transition to
 * AdjustmentTransitionLoader. Reading takes the two dates and the delta from named values, and
 * builds a transition only where its child element exists. Writing emits the same names, so the
 * names here and in createFromXml must change together or a round trip loses data.
 */
using System.Xml.Linq;

using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.timezone;

namespace alnevan.galnelio.timezone.loader
{
    public class AdjustmentLoader : LoaderBase<Adjustment>
    {
        public AdjustmentLoader()
            : base("Adjustment", "Adjustments")
        {
        }

        protected override void createFromXml(XElement adjustmentXml, Adjustment adjustment)
        {
            adjustment.DateEnd = adjustmentXml.GetDateTime("DateEnd");
            adjustment.DateStart = adjustmentXml.GetDateTime("DateStart");
            adjustment.DaylightDelta = adjustmentXml.GetTimeSpan("DaylightDelta");

            // A missing DaylightTransitionStart or DaylightTransitionEnd element leaves that
            // property untouched; it neither assigns null nor creates an empty transition.
            var transitionStartXml = adjustmentXml.Element("DaylightTransitionStart");
            if(transitionStartXml != null)
            {
                adjustment.DaylightTransitionStart = new AdjustmentTransitionLoader().CreateFromXml(transitionStartXml);
            }

            var transitionEndXml = adjustmentXml.Element("DaylightTransitionEnd");
            if(transitionEndXml != null)
            {
                adjustment.DaylightTransitionEnd = new AdjustmentTransitionLoader().CreateFromXml(transitionEndXml);
            }
            
        }

        protected override void createXml(Adjustment adjustment, XElement adjustmentXml)
        {
            adjustmentXml.SetValue("DateStart", adjustment.DateStart);
            adjustmentXml.SetValue("DateEnd", adjustment.DateEnd);
            adjustmentXml.SetValue("DaylightDelta", adjustment.DaylightDelta);
            // Each transition goes under a child element named after its property, matching what
            // createFromXml looks up.
            adjustmentXml.Add(new AdjustmentTransitionLoader().CreateXml(adjustment.DaylightTransitionStart, "DaylightTransitionStart"));
            adjustmentXml.Add(new AdjustmentTransitionLoader().CreateXml(adjustment.DaylightTransitionEnd, "DaylightTransitionEnd"));

        }
    }
}

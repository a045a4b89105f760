/*
 * Maps an AdjustmentTransition to and from XML as six named values, one per property. The base is
 * set up with the names AdjustmentTransition and AdjustmentTransitions. AdjustmentLoader creates
 * one of these for each of an Adjustment's two transitions, passing either the child element it
 * found or the element name to write under.
 */
using System.Xml.Linq;

using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.timezone;

namespace alnevan.galnelio.timezone.loader
{
    public class AdjustmentTransitionLoader : LoaderBase<AdjustmentTransition>
    {
        public AdjustmentTransitionLoader()
            : base("AdjustmentTransition", "AdjustmentTransitions")
        {
        }

        protected override void createFromXml(XElement adjustmentTransitionXml, AdjustmentTransition adjustmentTransition)
        {
            adjustmentTransition.Day = adjustmentTransitionXml.GetInt("Day");
            // This is the only read here that passes GetEnum a value besides the name, Sunday.
            adjustmentTransition.DayOfWeek = adjustmentTransitionXml.GetEnum("DayOfWeek", System.DayOfWeek.Sunday);
            adjustmentTransition.IsFixedDateRule = adjustmentTransitionXml.GetBool("IsFixedDateRule");
            adjustmentTransition.Month = adjustmentTransitionXml.GetInt("Month");
            adjustmentTransition.TimeOfDay = adjustmentTransitionXml.GetDateTime("TimeOfDay");
            adjustmentTransition.Week = adjustmentTransitionXml.GetInt("Week");
            
        }

        protected override void createXml(AdjustmentTransition adjustmentTransition, XElement adjustmentTransitionXml)
        {
            adjustmentTransitionXml.SetValue("Day", adjustmentTransition.Day);
            // The cast to object makes this call bind to a SetValue overload that takes object,
            // not one matching the enum's own type.
            adjustmentTransitionXml.SetValue("DayOfWeek", (object)adjustmentTransition.DayOfWeek);
            adjustmentTransitionXml.SetValue("IsFixedDateRule", adjustmentTransition.IsFixedDateRule);
            adjustmentTransitionXml.SetValue("Month", adjustmentTransition.Month);
            adjustmentTransitionXml.SetValue("TimeOfDay", adjustmentTransition.TimeOfDay);
            adjustmentTransitionXml.SetValue("Week", adjustmentTransition.Week);
        }
    }
}

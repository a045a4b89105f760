/*
 * Holds a chronology entry directive's entity expression, data expression and label suffix as
 * strings in its property collection, using literal keys that each getter shares with its setter.
 * It passes its own type to the generic Directive base, and setters return the directive for
 * chaining.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class ChronologyEntryDirective : Directive<ChronologyEntryDirective>
    {
        public ChronologyEntryDirective()
            : base(Names.ChronologyEntry)
        {

        }

        public ChronologyEntryDirective(PropertyCollection properties)
            : base(properties)
        {

        }

        public string EntityExpression()
        {
            return Properties.String("EntityExpression");
        }

        public ChronologyEntryDirective EntityExpression(string entityExpression)
        {
            Properties.String("EntityExpression", entityExpression);
            return this;
        }

        public string DataExpression()
        {
            return Properties.String("DataExpression");
        }

        public ChronologyEntryDirective DataExpression(string dataExpression)
        {
            Properties.String("DataExpression", dataExpression);
            return this;
        }


        /// <summary>
        /// Stored and returned unchanged; nothing here appends it to any label.
        /// </summary>
        public string LabelSuffix()
        {
            return Properties.String("LabelSuffix");
        }

        public ChronologyEntryDirective LabelSuffix(string labelSuffix)
        {
            Properties.String("LabelSuffix", labelSuffix);
            return this;
        }

        /// <summary>
        /// Only the directive name is listed here; the setting keys are literals in the methods
        /// above.
        /// </summary>
        public static class Names
        {
            public const string ChronologyEntry = "ChronologyEntry";
        }
    }
}

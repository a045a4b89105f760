/*
 * Keeps the settings of a time difference expression as strings in the inherited property
 * collection: a start, an end, and values to add and subtract. Each pair of overloads reads or
 * writes one key, and each setter returns the instance so calls chain.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.expression
{
    public class TimeDiffExpression : Expression<TimeDiffExpression>
    {
        public string Start()
        {
            return Properties.String(Names.Start);
        }
        public TimeDiffExpression Start(string start)
        {
            Properties.String(Names.Start, start);
            return this;
        }

        public string End()
        {
            return Properties.String(Names.End);
        }
        public TimeDiffExpression End(string end)
        {
            Properties.String(Names.End, end);
            return this;
        }

        public string Add()
        {
            return Properties.String(Names.Add);
        }
        public TimeDiffExpression Add(string add)
        {
            Properties.String(Names.Add, add);
            return this;
        }

        public string Subtract()
        {
            return Properties.String(Names.Subtract);
        }
        public TimeDiffExpression Subtract(string subtract)
        {
            Properties.String(Names.Subtract, subtract);
            return this;
        }

        /// <summary>
        /// The parameterless constructor passes the name "TimeDiff" to the base. The other wraps an
        /// existing property collection, so any values already stored under Start, End, Add or
        /// Subtract are read back as they are.
        /// </summary>
        public TimeDiffExpression() : base(Names.TimeDiff) { }
        public TimeDiffExpression(PropertyCollection properties) : base(properties) { }

        private class Names
        {
            public const string Start = "Start";
            public const string End = "End";
            public const string Add = "Add";
            public const string Subtract = "Subtract";
            public const string TimeDiff = "TimeDiff";
        }
    }
}

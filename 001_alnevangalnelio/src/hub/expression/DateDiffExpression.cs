/*
 * Describes a DateDiff expression whose Start and End values are strings kept in the inherited
 * property collection. Each setter writes its value and returns the same instance, so calls chain.
 * The parameterless constructor passes the same "DateDiff" name that ExpressionCollection maps
 * back to this type.
 */
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.expression
{
    public class DateDiffExpression : Expression<DateDiffExpression>
    {
        #region Public Properties

        public string Start() { return Properties.String(Names.Start); }
        public DateDiffExpression Start(string start)
        {
            Properties.String(Names.Start, start);
            return this;
        }

        public string End() { return Properties.String(Names.End); }
        public DateDiffExpression End(string end)
        {
            Properties.String(Names.End, end);
            return this;
        }

        #endregion

        #region Constructors

        public DateDiffExpression() :
            base(Names.DateDiff) { }

        public DateDiffExpression(PropertyCollection properties) :
            base(properties) { }

        #endregion

        #region Private Classes

        /// <summary>
        /// Keys under which Start and End are stored; Start() and End() read the same keys their
        /// setters write.
        /// </summary>
        private class Names
        {
            #region Constants

            public const string Start = "Start";
            public const string End = "End";
            public const string DateDiff = "DateDiff";

            #endregion
        }

        #endregion
    }
}

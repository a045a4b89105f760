/*
 * Describes an aggregate feed: an entity feed that carries an ordered list of expressions such as
 * Count or Sum, kept under an "Expressions" property node. The list is created lazily by the first
 * Expression call or by prepare, or it is rebuilt in onPropertiesSet, where each stored child
 * becomes an expression through ExpressionFactory. Readers get OrderedHelper's empty list until
 * then.
 */
using System.ComponentModel;

using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.feed.expression;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.feed
{
    [Bindable(true)]
    public class AggregateDef : EntityFeedDef
    {
        /// <summary>
        /// Stays null until an expression is added, prepare runs, or loaded properties contain an
        /// Expressions node.
        /// </summary>
        private PropertiedCollection<Expression> _expressions;

        #region Methods

        public AggregateDef Expression(Expression expression)
        {
            createExpressions();
            _expressions.Add(expression);
            return this;
        }

        [Bindable(true)]
        public IOrdered<Expression> Expressions()
        {
            return _expressions ?? OrderedHelper<Expression>.Empty;
        }

        public AggregateDef RemoveExpression(Expression expression)
        {
            if (_expressions != null)
            {
                _expressions.Remove(expression);
            }

            return this;
        }

        private void createExpressions()
        {
            if (_expressions == null)
            {
                _expressions = new PropertiedCollection<Expression>(Properties.New(Names.Expressions));
            }
        }
        #endregion

        #region Construction
        public AggregateDef()
            : base(Names.Aggregate)
        { }

        public AggregateDef(PropertyCollection properties)
            : base(properties)
        { }
        #endregion

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // When no Expressions node is stored, the null-conditional leaves the field null; a
            // child with an unknown name makes ExpressionFactory return null for that entry.
            _expressions = Properties.Properties(Names.Expressions)
                ?.ToPropertiedCollection<Expression>((p) => ExpressionFactory.Create(p));
        }

        protected override void prepare()
        {
            base.prepare();

            createExpressions();
        }

        private static class Names
        {
            public const string Expressions = nameof(Expressions);
            /// <summary>
            /// Must stay "Aggregate", the string FeedDefFactory switches on to rebuild this type
            /// from stored properties.
            /// </summary>
            public const string Aggregate = nameof(Aggregate);
        }
    }
}

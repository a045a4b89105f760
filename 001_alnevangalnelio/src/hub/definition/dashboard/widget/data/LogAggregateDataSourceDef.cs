/*
 * A log data source named "LogAggregate" that carries an ordered list of expressions. The list is
 * created under an "Expressions" child on the first added expression. On load it is rebuilt
 * through ExpressionFactory.Create, which picks each expression's concrete type. When that child
 * is absent on load the field becomes null, and Expressions() then returns the shared empty set.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.feed.expression;
using alnevan.galnelio.property;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.definition.dashboard.widget.data
{
	public class LogAggregateDataSourceDef : LogDataSourceDef
	{
        PropertiedCollection<Expression> _expressions;
	    public LogAggregateDataSourceDef Expression (Expression expression)
	    {
	        createExpressions ();
	        _expressions.Add (expression);

	        return this;
	    }

	    public IOrdered<Expression> Expressions ()
	    {
            return (IOrdered<Expression>) _expressions ?? OrderedHelper<Expression>.Empty;
	    }

	    public LogAggregateDataSourceDef RemoveExpression(Expression expression)
	    {
	        _expressions?.Remove (expression);
	        return this;
	    }

	    private void createExpressions()
	    {
	        if (_expressions == null)
	            _expressions = new PropertiedCollection<Expression>(Properties.New("Expressions"));
	    }

        public LogAggregateDataSourceDef() : base("LogAggregate") { }

		public LogAggregateDataSourceDef (PropertyCollection properties) : base (properties) { }

	    protected override void onPropertiesSet ()
	    {
	        base.onPropertiesSet ();

	        _expressions = Properties.Properties("Expressions")
	            ?.ToPropertiedCollection<Expression>(ExpressionFactory.Create);
	    }
    }
}

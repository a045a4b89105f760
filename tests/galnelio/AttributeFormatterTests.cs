/*
 * Checks how hub code follows dotted attribute paths on an EntityData record: in a formula
 * variable, in data conditions, and in AttributeFormatter filtering a list of child records.
 */
using System.Collections.Generic;
using System.Globalization;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.variable;
using alnevan.galnelio.hub.directive.variable;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.formatter;
using Xunit;

namespace Program.Tests.galnelio
{
    public class AttributeFormatterTests
    {
        /// <summary>
        /// The order has Qty 3 and one child under Lines with Qty 4, so the paths Qty and Lines.Qty
        /// read different values.
        /// </summary>
        private static EntityData order()
        {
            var line = new EntityData();
            line.Decimal("Qty", 4m);
            var order = new EntityData();
            order.Decimal("Qty", 3m);
            order.Add("Lines", line);
            return order;
        }

        [Fact]
        public void AFormulaVariableReadsTheAttributesItsPathsName()
        {
            var formula = new FormulaVariable().Expression(new FormulaVariableExpression().Body("{Qty} * {Lines.Qty}"));
            formula.Name("Total");
            var values = new Dictionary<string, VariableValue>();

            // A formula of paths alone reads the record, not the runtime context.
            new HostVariableGenerator(null, order(), new[] { formula }).GenerateInto(values);

            // The formula {Qty} * {Lines.Qty} gives 3 * 4 = 12, and the value is read as a string
            // and parsed under the invariant culture.
            Assert.Equal(12m, decimal.Parse(values["Total"].String(), CultureInfo.InvariantCulture));
        }

        [Fact]
        public void AHubConditionComparesTheAttributeItsPathNames()
        {
            var record = order();

            // Lines.Qty reaches the child's 4, while Qty reads the order's 3, which is above 2 and
            // not below it.
            Assert.True(ConditionEvaluator.Evaluate(new DataCondition().Path("Lines.Qty").ConditionType(DataConditionType.EqualTo).Value("4"), record));
            Assert.True(ConditionEvaluator.Evaluate(new DataCondition().Path("Qty").ConditionType(DataConditionType.GreaterThan).Value("2"), record));
            Assert.False(ConditionEvaluator.Evaluate(new DataCondition().Path("Qty").ConditionType(DataConditionType.LessThan).Value("2"), record));
        }

        [Fact]
        public void AListConditionWithoutATypeComparesForEquality()
        {
            var record = new EntityData();
            record.Add("Lines", new EntityData().String("Code", "A").String("Kind", "x"));
            record.Add("Lines", new EntityData().String("Code", "B").String("Kind", "y"));
            // The parameters ask for list handling and filter the Lines children on Kind equal to
            // x, with no condition type given.
            var parameters = new Dictionary<string, string> { { "entity", "list" }, { "conditionpath", "Kind" }, { "conditionvalue", "x" } };

            // Only the first child has Kind x, so its Code, A, is the expected text.
            var text = new AttributeFormatter(true).AttributeToString(record, "Lines.Code", EntityAttributeDataType.Text, parameters);

            Assert.Equal("A", text);
        }
    }
}

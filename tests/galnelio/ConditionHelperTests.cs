/*
 * Runs the ordering operators of ConditionHelper.ConditionsMet against a Due attribute stored as
 * Date and then as DateTime, compared with date-only strings.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.condition;
using alnevan.galnelio.entity;
using Xunit;

namespace Program.Tests.galnelio
{
    public class ConditionHelperTests
    {
        [Theory]
        [InlineData(EntityAttributeDataType.Date)]
        [InlineData(EntityAttributeDataType.DateTime)]
        public void ADateAttributeIsOrderedByItsDate(EntityAttributeDataType dataType)
        {
            var order = new Entity("Sales.Order", new EntityKey { Id = 1 });
            order.AddAttribute("Due", dataType, new DateTime(2024, 6, 1, 9, 30, 0));

            // Wraps one attribute rule in a list, so each assertion changes only the operator and
            // the value.
            bool met(OperatorType op, string value) => ConditionHelper.ConditionsMet(order, new List<Conditional>
            {
                new Conditional { Type = ConditionalType.Attribute, Name = "Due", Operator = op, Value = value }
            });

            Assert.True(met(OperatorType.IsGreaterThan, "2024-05-01"));
            Assert.True(met(OperatorType.IsGreaterThanOrEqualTo, "2024-06-01"));
            Assert.True(met(OperatorType.IsLessThan, "2024-07-01"));
            Assert.True(met(OperatorType.IsLessThanOrEqualTo, "2024-06-01"));
            // Due is 1 June at 09:30, yet greater than 2024-06-01 is false while greater-or-equal
            // is true, so only the date part is compared.
            Assert.False(met(OperatorType.IsGreaterThan, "2024-06-01"));
        }
    }
}

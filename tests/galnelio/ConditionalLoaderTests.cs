/*
 * Checks ConditionalLoader with two shapes: a NotIsNullOrEmpty group holding a nested attribute
 * rule, reloaded and then evaluated by ConditionHelper, and a plain rule whose data type was never
 * set.
 */
using System.Collections.Generic;
using alnevan.galnelio.condition;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.entity;
using Xunit;

namespace Program.Tests.galnelio
{
    public class ConditionalLoaderTests
    {
        [Fact]
        public void ANotIsNullOrEmptyGroupKeepsItsNestedConditionsThroughSaveAndLoadAndHoldsWhenTheyHold()
        {
            // The group keeps its rule in Conditionals, so the loader has to write and read that
            // nested list as well as the group's own fields.
            var group = new Conditional { Type = ConditionalType.NotIsNullOrEmpty };
            group.Conditionals.Add(new Conditional { Type = ConditionalType.Attribute, Name = "Number", Operator = OperatorType.IsNotEmpty });
            var loader = new ConditionalLoader();

            Conditional back = loader.CreateFromXml(loader.CreateXml(group));

            Assert.Equal(ConditionalType.NotIsNullOrEmpty, back.Type);
            Assert.Equal("Number", Assert.Single(back.Conditionals).Name);
            var numbered = new Entity("Sales.Order", new EntityKey { Id = 1 });
            numbered.AddAttribute("Number", EntityAttributeDataType.Text, "SO-1");
            var blank = new Entity("Sales.Order", new EntityKey { Id = 2 });
            // An empty Number fails IsNotEmpty, so the reloaded group must hold for SO-1 and fail
            // for this entity.
            blank.AddAttribute("Number", EntityAttributeDataType.Text, "");
            Assert.True(ConditionHelper.ConditionsMet(numbered, new List<Conditional> { back }));
            Assert.False(ConditionHelper.ConditionsMet(blank, new List<Conditional> { back }));
        }

        [Fact]
        public void ARuleBuiltInCodeIsSavedWithoutADataType()
        {
            var rule = new Conditional { Type = ConditionalType.Attribute, Name = "Number", Operator = OperatorType.IsNotEmpty };

            var xml = new ConditionalLoader().CreateXml(rule);

            // No DataType attribute is written when the type was left unset, and reading the XML
            // back gives EntityAttributeDataType.Default.
            Assert.Null(xml.Attribute("DataType"));
            Assert.Equal(EntityAttributeDataType.Default, new ConditionalLoader().CreateFromXml(xml).DataType);
        }
    }
}

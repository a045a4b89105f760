/*
 * Checks how HostVariableGenerator fills a dictionary with cost variable values for an EntityData
 * item. The runtime context is faked with MapHandlerTests.Fake, answering by member name. The
 * tests cover an active cost unit total, a sum over matched entities, a cost item total taken from
 * a data source inside an optimizer scope, and a work breakdown segment chosen by label through a
 * hub with an overridden ordinal lookup. Values are compared as strings, so 12.5m is expected as
 * 12.5.
 */
using System.Collections.Generic;
using alnevan.galnelio.currency;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.context;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.hub.definition.variable;
using alnevan.galnelio.hub.definition.variable.cost;
using alnevan.galnelio.hub.directive.variable;
using alnevan.galnelio.hub.entity;
using Xunit;
using Assert = Xunit.Assert;

namespace Program.Tests.galnelio
{
    public class HostVariableGeneratorTests
    {
        [Fact]
        public void AnActiveCostUnitTotalIsTheContextEntitysTotalForItsActiveUnit()
        {
            // The item holds its total under BudgetTotalValue, and the context below names Budget
            // as the active unit; the expected 12.5 comes from that attribute.
            var item = new EntityData().Currency("BudgetTotalValue", 12.5m);
            // get_EntityDatas is the getter of the EntityDatas property, since the fake matches on
            // the invoked method's name. Every other member falls back to its default.
            var context = MapHandlerTests.Fake<IRuntimeContext>.Make(name => name switch
            {
                "get_EntityDatas" => new[] { item },
                "GetActiveCostUnitName" => "Budget",
                _ => null,
            });
            var cost = new CostVariable();
            cost.Add(new ActiveCostUnitTotalVariableItem().Name("Total"));
            var values = new Dictionary<string, VariableValue>();

            new HostVariableGenerator(context, item, new Variable[] { cost }).GenerateInto(values);

            Assert.Equal("12.5", values["Total"].String());
        }

        [Fact]
        public void ACostUnitSumAddsUpTheTotalsOfTheMatchedEntities()
        {
            var item = new EntityData().Currency("Total", 7.25m);
            // Every call on the context returns its default here, so the sum of 7.25 comes only
            // from the item's Total, matched through the {EventSource} token.
            var context = MapHandlerTests.Fake<IRuntimeContext>.Make(_ => null);
            var cost = new CostVariable();
            cost.Add(new CostUnitSumVariableItem().Name("Sum").Entities("{EventSource}"));
            var values = new Dictionary<string, VariableValue>();

            new HostVariableGenerator(context, item, new Variable[] { cost }).GenerateInto(values);

            Assert.Equal("7.25", values["Sum"].String());
        }

        [Fact]
        public void ACostItemTotalAddsTheMatchedEntitysCostForItsActiveUnitOutsideTheListedUnits()
        {
            var item = new EntityData().Id(5);
            var cost = new Entity("Sales.Order", new EntityKey { Id = 5 });
            cost.SetValueCurrency("CostProjectedTotal", 4.5m);
            // The active unit CostProjected is not among the listed units, which name only
            // CostOriginal. The expected 4.5 is the CostProjectedTotal of the entity returned by
            // ExecuteDataSource, whose key id 5 matches the item's id, while Query returns no
            // entities.
            var context = MapHandlerTests.Fake<IRuntimeDirectiveContext>.Make(name => name switch
            {
                "get_EntityDatas" => new[] { item },
                "GetActiveCostUnitName" => "CostProjected",
                "ExecuteDataSource" => new[] { cost },
                "Query" => new EntityData[0],
                _ => null,
            });
            var costVariable = new CostVariable();
            costVariable.Add(new CostItemTotalVariableItem().Name("Total").CostUnits("CostOriginal").Entities("{EventSource}"));
            var values = new Dictionary<string, VariableValue>();

            // The generator runs inside the optimizer scope, which is given the same context, the
            // item and a directive holding the cost variable. The scope is disposed once the
            // values are generated.
            using (new VariableDataOptimizerScope(context, new[] { item }, new Directive[] { new VariablesDirective { costVariable } }))
            {
                new HostVariableGenerator(context, item, new Variable[] { costVariable }).GenerateInto(values);
            }

            Assert.Equal("4.5", values["Total"].String());
        }

        [Fact]
        public void ASegmentValueChosenByLabelIsTheSegmentAtTheLabelsOrdinal()
        {
            // The key A|B|C holds three bar-separated segments. The hub maps the Phase label to
            // ordinal 2, and the expected B shows that ordinal 2 picks the second segment.
            var item = new EntityData().Add("WorkBreakdownItem", new EntityData().String("ItemKey", "A|B|C"));
            var context = MapHandlerTests.Fake<IRuntimeContext>.Make(name => name == "get_EntityDatas" ? new[] { item } : null);
            var cost = new CostVariable();
            cost.Add(new WorkBreakdownSegmentValueVariableItem().Name("Phase").Segment(new WorkBreakdownSegmentParameters().Label("Phase")));
            var values = new Dictionary<string, VariableValue>();

            // The generator is run while the SegmentHub exists, so its overridden label lookup is
            // the one in effect for the Phase parameter.
            using (new SegmentHub())
            {
                new HostVariableGenerator(context, item, new Variable[] { cost }).GenerateInto(values);
            }

            Assert.Equal("B", values["Phase"].String());
        }

        /// <summary>
        /// Hub stub whose only real answer is the segment ordinal: Phase maps to 2 and any other
        /// label to 0. Every other override returns false or null.
        /// </summary>
        private class SegmentHub : HubInstance
        {
            public SegmentHub() : base("acme") { }
            public override int GetWorkBreakdownSegmentOrdinalByLabel(long partitionId, string segmentLabel) => segmentLabel == "Phase" ? 2 : 0;
            public override bool EvaluatePlatformCondition(Condition condition, ConditionEvaluatorContext context) => false;
            public override string EvaluateDataTagConditionValue(DataTagCondition dataTagCondition, ConditionEvaluatorContext context) => null;
            protected override EntityData loadForFill(EntityData entityData, IEnumerable<FillInclusion> fillInclusions) => null;
            public override bool ShouldInvolve(EntityData parentEntity, string attributeName, EntityData childEntity) => false;
            public override ICompiledEntityDef GetEntityDef(string entityDefName) => null;
            public override CurrencyDefinition GetCurrencyDefinition(string currencyCode) => null;
            public override EntityData GetWorkBreakdownSegmentConfiguration(long partitionId) => null;
        }
    }
}

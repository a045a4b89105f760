/*
 * Holds three string settings for a work breakdown item analysis, each kept under its own key in
 * the property collection. ResolveSettings produces a separate copy. In that copy each setting
 * that is a single expression is evaluated against a runtime context, and the others pass through
 * unchanged. The stored definition therefore keeps its expressions and can be resolved again in
 * another context.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class WorkBreakdownItemAnalysisSettings : TypedSettings<WorkBreakdownItemAnalysisSettings>
    {
        public WorkBreakdownItemAnalysisSettings() : base()
        {
        }

        public WorkBreakdownItemAnalysisSettings(PropertyCollection properties)
            : base(properties)
        {
        }

        [Bindable(true)]
        public string AnalysisType()
        {
            return Properties.String("AnalysisType");
        }


        public WorkBreakdownItemAnalysisSettings AnalysisType(string analysisType)
        {
            Properties.String("AnalysisType", analysisType);

            return this;
        }

        [Bindable(true)]
        [CostUnitEditor]
        public string ExpenseCostUnitNames()
        {
            return Properties.String("ExpenseCostUnitNames");
        }

        public WorkBreakdownItemAnalysisSettings ExpenseCostUnitNames(string costUnits)
        {
            Properties.String("ExpenseCostUnitNames", costUnits);

            return this;
        }

        [Bindable(true)]
        [CostUnitEditor]
        public string FundingCostUnitNames()
        {
            return Properties.String("FundingCostUnitNames");
        }

        public WorkBreakdownItemAnalysisSettings FundingCostUnitNames(string costUnits)
        {
            Properties.String("FundingCostUnitNames", costUnits);

            return this;
        }

        /// <summary>
        /// Results go to a fresh instance made with the parameterless constructor rather than to
        /// this one, so only the three settings below are set on it.
        /// </summary>
        public override WorkBreakdownItemAnalysisSettings ResolveSettings(IRuntimeContext context, System.Action<WorkBreakdownItemAnalysisSettings> onResolved)
        {
            WorkBreakdownItemAnalysisSettings resolvedSetting = new WorkBreakdownItemAnalysisSettings();
            string fundingCostUnit = FundingCostUnitNames();
            string expenseCostUnit = ExpenseCostUnitNames();
            string analysisType = AnalysisType();

            // Only a string that IsSingleExpression accepts is parsed and evaluated to a string,
            // and any other value is copied as is. The same rule repeats for the expense names and
            // the analysis type.
            if (hub.expression.ExpressionParser.IsSingleExpression(fundingCostUnit))
            {
                string newFundingCostUnit =
                      hub.expression.ExpressionParser.Parse(fundingCostUnit, null).EvaluateToString(context, null);
                resolvedSetting.FundingCostUnitNames(newFundingCostUnit);
            }
            else
            {
                resolvedSetting.FundingCostUnitNames(fundingCostUnit);
            }

            if (hub.expression.ExpressionParser.IsSingleExpression(expenseCostUnit))
            {
                string newExpenseCostUnit =
                      hub.expression.ExpressionParser.Parse(expenseCostUnit, null).EvaluateToString(context, null);
                resolvedSetting.ExpenseCostUnitNames(newExpenseCostUnit);
            }
            else
            {
                resolvedSetting.ExpenseCostUnitNames(expenseCostUnit);
            }

            if (hub.expression.ExpressionParser.IsSingleExpression(analysisType))
            {
                string newAnalysisType =
                      hub.expression.ExpressionParser.Parse(analysisType, null).EvaluateToString(context, null);
                resolvedSetting.AnalysisType(newAnalysisType);
            }
            else
            {
                resolvedSetting.AnalysisType(analysisType);
            }


            // The base class also runs with the same context and callback; its return value is
            // dropped, and the caller gets the copy built here.
            base.ResolveSettings(context, onResolved);
            return resolvedSetting;
        }
    }
}

using alnevan.galnelio.hub;
using alnevan.galnelio.hub.expression;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    /// <summary>
    /// Settings whose string values may each be one expression, evaluated per runtime context by
    /// ResolveSettings.
    /// </summary>
    [Bindable(true)]
    public class WorkBreakdownItemSelectSettings : TypedSettings<WorkBreakdownItemSelectSettings>
    {
        public WorkBreakdownItemSelectSettings() : base() { }

        public WorkBreakdownItemSelectSettings(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Determines whether to show only budgeted codes.
        /// </summary>
        /// <returns></returns>
        [Bindable(true)]
        public string ShowOnlyBudgetedCodes()
        {
            // Kept as a string, not a bool, so it can hold an expression that is resolved later.
            return Properties.String("ShowOnlyBudgetedCodes");
        }

        /// <summary>
        /// Sets whether to show only budgeted codes.
        /// </summary>
        /// <returns></returns>
        public WorkBreakdownItemSelectSettings ShowOnlyBudgetedCodes(string show)
        {
            Properties.String("ShowOnlyBudgetedCodes", show);
            return this;
        }

        /// <summary>
        /// Gets the funding cost unit names to show.
        /// </summary>
        /// <returns></returns>
        [Bindable(true)]
        public string FundingCostUnitNames()
        {
            return Properties.String("FundingCostUnitNames");
        }

        /// <summary>
        /// Sets the funding cost unit names to show.
        /// </summary>
        /// <returns></returns>
        public WorkBreakdownItemSelectSettings FundingCostUnitNames(string names)
        {
            Properties.String("FundingCostUnitNames", names);
            return this;
        }

        /// <summary>
        /// Gets the WBS item types to allow selection.
        /// </summary>
        /// <returns></returns>
        [Bindable(true)]
        public string ItemType()
        {
            return Properties.String("ItemType");
        }

        /// <summary>
        /// Sets the WBS item types to allow selection.
        /// </summary>
        /// <returns></returns>
        public WorkBreakdownItemSelectSettings ItemType(string itemType)
        {
            Properties.String("ItemType", itemType);
            return this;
        }

        /// <summary>
        /// Resolves the settings.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="onResolved">On resolved.</param>      
        /// <returns></returns>
        public override WorkBreakdownItemSelectSettings ResolveSettings(IRuntimeContext context, Action<WorkBreakdownItemSelectSettings> onResolved)
        {
            // Resolution builds a new instance, so the receiver keeps its unresolved expressions
            // and can be resolved again for another context.
            var me = new WorkBreakdownItemSelectSettings();

            var showonlybudgetedcodes = ShowOnlyBudgetedCodes();
            var fundingCostUnitNames = FundingCostUnitNames();
            var itemType = ItemType();

            // Only a value that is a single expression is evaluated. Any other value, such as
            // literal text, is copied unchanged.
            if (ExpressionParser.IsSingleExpression(showonlybudgetedcodes))
            {
                // The evaluated result is stored as a string, whatever type the expression
                // produces.
                var resolved = ExpressionParser.Parse(showonlybudgetedcodes, null).EvaluateToString(context, null);
                me.ShowOnlyBudgetedCodes(resolved);
            }
            else
                me.ShowOnlyBudgetedCodes(showonlybudgetedcodes);

            if (ExpressionParser.IsSingleExpression(fundingCostUnitNames))
            {
                var resolved = ExpressionParser.Parse(fundingCostUnitNames, null).EvaluateToString(context, null);
                me.FundingCostUnitNames(resolved);
            }
            else
                me.FundingCostUnitNames(fundingCostUnitNames);

            if (ExpressionParser.IsSingleExpression(itemType))
            {
                var resolved = ExpressionParser.Parse(itemType, null).EvaluateToString(context, null);
                me.ItemType(resolved);
            }
            else
                me.ItemType(itemType);

            // The base call receives onResolved and the context, but its return value is not used.
            // The caller gets "me".
            base.ResolveSettings(context, onResolved);

            return me;
        }
    }
}

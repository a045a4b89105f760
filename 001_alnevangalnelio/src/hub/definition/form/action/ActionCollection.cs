/*
 * Typed collection of form actions that builds each stored entry as the matching Action subclass,
 * chosen by the entry's property name.
 */
using alnevan.galnelio.hub.definition.form.action.bidding;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.form.action
{
    public class ActionCollection : PropertiedCollection<Action>
    {
        public ActionCollection(string collectionName)
            : base(collectionName, createAction)
        {
        }

        public ActionCollection(PropertyCollection properties)
            : base(properties, createAction)
        {
        }

        /// <summary>
        /// Each case string matches the name an action is created under; for example, FormAction
        /// and EventAction use Form and Event, so their saved entries load back as the same type.
        /// Any name not listed here, including a misspelled one, yields null.
        /// </summary>
        private static Action createAction(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case "Assertion": return new AssertionAction(properties);
                case "CashflowForecast": return new CashflowForecastAction(properties);
                case "CapitalPlanning": return new CapitalPlanningAction(properties);
                case "EarnedValue": return new EarnedValueAction(properties);
                case "BidLevelingExport": return new BidLevelingExportAction(properties);
                case "Event": return new EventAction(properties);
                case "Map": return new MapAction(properties);
                case "Item": return new ItemAction(properties);
                case "Items": return new ItemsAction(properties);
                case "Print": return new PrintAction(properties);
                case "Refresh": return new RefreshAction(properties);
                case "Save": return new SaveAction(properties);
                case "StepTo": return new StepToAction(properties);
                case "Variables": return new VariablesAction(properties);
                case "Form": return new FormAction(properties);
                case "View": return new ViewAction(properties);
            }
            return null;
        }
    }
}

/*
 * Describes one step's view as a fluent wrapper over a property collection: each scalar getter and
 * setter reads or writes a named key, and each setter returns the same instance so calls can be
 * chained. Conditions and the part reference live in nested property collections and are also
 * cached in fields. onPropertiesSet rebuilds those caches from stored properties, so a loaded
 * StepView behaves like one built through its setters. StepViewCollection turns nested collections
 * under the "StepViews" key into StepView items.
 */
using System.Linq;
using alnevan.galnelio.app.parts;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;

#nullable enable

namespace alnevan.galnelio.hub.definition
{
    public class StepView : Propertied, IAppPartReference
    {
        public string? Actors() => Properties.String(Names.Actors);

        public StepView Actors(string? actors)
        {
            Properties.String(Names.Actors, actors);
            return this;
        }

        public string? ViewDef() => Properties.String(Names.ViewDef);

        public StepView ViewDef(string? viewDef)
        {
            Properties.String(Names.ViewDef, viewDef);
            return this;
        }

        public string? Action() => Properties.String(Names.Action);

        public StepView Action(string? action)
        {
            Properties.String(Names.Action, action);
            return this;
        }

        /// <summary>
        /// Passes 0 as the default to LongOrDefault and unwraps the nullable result, so a step
        /// whose Id was never set reports 0.
        /// </summary>
        public long Id() => Properties.LongOrDefault(Names.Id, 0).Value;

        public StepView Id(long id)
        {
            Properties.Long(Names.Id, id);
            return this;
        }

        private static class Names
        {
            public const string Actors = "Actors";
            public const string View = "View";
            public const string ViewDef = "ViewDef";
            public const string Action = "Action";
            public const string Id = "Id";
            public const string Condition = "Condition";
        }

        /// <summary>
        /// Stays null until the Condition setter runs or a stored "Condition" collection is loaded;
        /// while it is null the getter returns null.
        /// </summary>
        private ConditionCollection? _conditions;
        
        /// <summary>
        /// Only the first stored condition is returned, even when several were added.
        /// </summary>
        [System.ComponentModel.Bindable(true)]
        public Condition? Condition() => _conditions?.FirstOrDefault();
        
        /// <summary>
        /// A non-null call appends rather than replaces, so after setting A and then B the getter
        /// still returns A. A null argument only makes sure the nested "Condition" collection
        /// exists.
        /// </summary>
        public StepView Condition(Condition? condition)
        {
            if (_conditions == null)
            {
                _conditions = new ConditionCollection(Properties.New(Names.Condition)!);
            }

            if (condition != null)
            {
                _conditions.Add(condition);
            }

            return this;
        }

        private alnevan.galnelio.app.parts.PartsReference? _partReference;
        public alnevan.galnelio.app.parts.PartsReference? PartReference() => _partReference;

        /// <summary>
        /// Stores the part's own property collection nested under the literal key "PartReference"
        /// and caches the wrapper. onPropertiesSet reads the same literal back, so the two strings
        /// must stay identical.
        /// </summary>
        public StepView PartReference(alnevan.galnelio.app.parts.PartsReference? partReference)
        {
            Properties.Properties("PartReference", partReference?.Properties);
            _partReference = partReference;
            return this;
        }

        public StepView() : base(Names.View)
        {
        }

        public StepView(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Runs after the property collection is assigned. A nested collection is wrapped only when
        /// it is present; otherwise the cached field keeps its current value.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            
            var conditionProperties = Properties.Properties(Names.Condition);
            if (conditionProperties != null)
            {
                _conditions = new ConditionCollection(conditionProperties);
            }
            
            var partsReferenceProperties = Properties.Properties("PartReference");
            if (partsReferenceProperties != null)
            {
                _partReference = new alnevan.galnelio.app.parts.PartsReference(partsReferenceProperties);
            }
        }
    }

    public class StepViewCollection : PropertiedCollection<StepView>
    {
        public StepViewCollection() : base(Names.StepView, createStepView)
        {
        }

        public StepViewCollection(PropertyCollection properties) : base(properties, createStepView)
        {
        }

        /// <summary>
        /// Factory handed to the base collection so that each nested property collection becomes a
        /// StepView.
        /// </summary>
        private static StepView createStepView(PropertyCollection properties)
        {
            return new StepView(properties);
        }

        private static class Names
        {
            public const string StepView = "StepViews";
        }
    }
}

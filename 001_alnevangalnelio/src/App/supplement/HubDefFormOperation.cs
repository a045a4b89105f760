/*
 * Defines form operations and the actions they carry. A HubDefFormOperation keeps an ordered,
 * lazily created action collection under an Actions child: the first Action call builds it,
 * onPropertiesSet rebinds it to an existing child, and Actions() falls back to an empty ordered
 * set. HubDefFormOperationAction extends the form-action Action type with an UpdateMode. Its
 * Create factory feeds HubDefFormOperationActionCollection, while HubDefFormOperation.Create feeds
 * HubDefFormOperationCollection. Both factories recognise only the name Update.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.form.action;
using alnevan.galnelio.property;
using System;
using Action = alnevan.galnelio.hub.definition.form.action.Action;

namespace alnevan.galnelio.app.supplement
{
    using bidding = alnevan.galnelio.hub.definition.form.action.bidding;

    //////////////////////////////////////////////////////////////////////////////
    //                     Auto-Generated Abstract HubDefFormOperation          //
    //////////////////////////////////////////////////////////////////////////////

    public abstract class HubDefFormOperation : Propertied
    {
        /// <summary>
        /// Null until the first Action call or until onPropertiesSet finds an Actions child;
        /// Actions() hides that null.
        /// </summary>
        private HubDefFormOperationActionCollection _actions;

        /// <summary>
        /// Only a property-collection constructor exists, so operations are built from existing
        /// properties rather than from a bare name.
        /// </summary>
        public HubDefFormOperation(PropertyCollection properties) : base(properties) { }

        public string Name()
        {
            return Properties.String("Name");
        }

        public HubDefFormOperation Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        public IOrdered<HubDefFormOperationAction> Actions()
        {
            return _actions ?? OrderedHelper<HubDefFormOperationAction>.Empty;
        }

        public HubDefFormOperation Action(HubDefFormOperationAction action)
        {
            // Lazy creation keeps Properties.New(Names.Actions) from running for operations that
            // never receive an action.
            if(_actions == null) { _actions = new HubDefFormOperationActionCollection(Properties.New(Names.Actions)); }
            _actions.Add(action);
            return this;
        }

        protected override void onPropertiesSet()
        {
            // An absent Actions child leaves the field unchanged rather than clearing it.
            var props = Properties.Properties(Names.Actions);
            if(props != null)
            {
                _actions = new HubDefFormOperationActionCollection(props);
            }
        }

        public static HubDefFormOperation Create(PropertyCollection properties)
        {
            // Matches the literal "Update"; any other name yields null.
            switch(properties.PropertyName)
            {
                case "Update": return new UpdateHubDefFormOperation(properties);
            }
            return null;
        }

        internal class Names
        {
            public const string Actions = "Actions";
        }
    }

    // UpdateHubDefFormOperation declares that an Action Collection for an already defined form is being updated
    public class UpdateHubDefFormOperation : HubDefFormOperation
    {
        public UpdateHubDefFormOperation(PropertyCollection properties) : base(properties) { }

        internal new class Names
        {
            public const string Update = "Update";
        }
    }

    //////////////////////////////////////////////////////////////////////////////
    //                    Auto-Generated HubDefFormOperationAction              //
    //////////////////////////////////////////////////////////////////////////////

    public class HubDefFormOperationAction : Action
    {

        public HubDefFormOperationAction(string name) : base(name) { }
        public HubDefFormOperationAction(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Holds the Mode and Update property names; Update is the name Create matches on.
        /// </summary>
        internal class Names
        {
            public const string Mode = "Mode";
            public const string Update = "Update";
        }

        /// <summary>
        /// Read through EnumOrNull, while the setter below writes a plain string, so the text is
        /// only interpreted as an UpdateMode on read.
        /// </summary>
        public UpdateMode? Mode()
        {
            return Properties.EnumOrNull<UpdateMode>(Names.Mode);
        }
        public HubDefFormOperationAction Mode(string mode)
        {
            Properties.String(Names.Mode, mode);
            return this;
        }

        public static HubDefFormOperationAction Create(PropertyCollection properties)
        {
            switch(properties.PropertyName)
            {
                // Names.Update is "Update", so an entry named Update becomes an
                // UpdateHubDefFormOperationAction and every other name yields null.
                case Names.Update: return new UpdateHubDefFormOperationAction(properties);
            }
            return null;
        }

        /// <summary>
        /// Maps a property collection's name to one of sixteen concrete action types, and returns
        /// null for an unmatched name. BidLevelingExport is taken through the bidding namespace
        /// alias, and Action here is aliased to the form-action type so it does not clash with
        /// System.Action. Unlike Create, this is an instance method, yet it does not consult this
        /// action's own properties.
        /// </summary>
        public Action createAction(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case AssertionAction.Names.Assertion: return new AssertionAction(properties);
                case CashflowForecastAction.Names.CashflowForecast: return new CashflowForecastAction(properties);
                case CapitalPlanningAction.Names.CapitalPlanning: return new CapitalPlanningAction(properties);
                case EarnedValueAction.Names.EarnedValue: return new EarnedValueAction(properties);
                case bidding.BidLevelingExportAction.Names.BidLevelingExport: return new bidding.BidLevelingExportAction(properties);
                case EventAction.Names.Event: return new EventAction(properties);
                case MapAction.Names.Map: return new MapAction(properties);
                case ItemAction.Names.Item: return new ItemAction(properties);
                case ItemsAction.Names.Items: return new ItemsAction(properties);
                case PrintAction.Names.Print: return new PrintAction(properties);
                case RefreshAction.Names.Refresh: return new RefreshAction(properties);
                case SaveAction.Names.Save: return new SaveAction(properties);
                case StepToAction.Names.StepTo: return new StepToAction(properties);
                case VariablesAction.Names.Variables: return new VariablesAction(properties);
                case FormAction.Names.Form: return new FormAction(properties);
                case ViewAction.Names.View: return new ViewAction(properties);
            }
            return null;
        }
    }

    public class UpdateHubDefFormOperationAction : HubDefFormOperationAction
    {

        /// <summary>
        /// Its own nested Names hides the inherited one, so Names.Update here resolves to the
        /// constant declared just below; the parameterless constructor names the action Update.
        /// </summary>
        public UpdateHubDefFormOperationAction() : base(Names.Update) { }
        public UpdateHubDefFormOperationAction(PropertyCollection properties) : base(properties) { }

        internal class Names
        {
            public const string Update = "Update";
        }
    }

    //////////////////////////////////////////////////////////////////////////////
    //                    Auto-Generated Collection HubDefFormOperationActionCollection  //
    //////////////////////////////////////////////////////////////////////////////

    public class HubDefFormOperationActionCollection : PropertiedCollection<HubDefFormOperationAction>
    {

        /// <summary>
        /// Both constructors hand HubDefFormOperationAction.Create to the base, so the factory
        /// paired with this collection is Create, not createAction.
        /// </summary>
        public HubDefFormOperationActionCollection(String collectionName)
        : base(collectionName, HubDefFormOperationAction.Create) { }

        public HubDefFormOperationActionCollection(PropertyCollection properties)
        : base(properties, HubDefFormOperationAction.Create) { }
    }

    //////////////////////////////////////////////////////////////////////////////
    //                    Auto-Generated Collection HubDefFormOperationCollection  //
    //////////////////////////////////////////////////////////////////////////////

    public class HubDefFormOperationCollection : PropertiedCollection<HubDefFormOperation>
    {
        /// <summary>
        /// HubDefForm uses this collection for its Operations child.
        /// </summary>
        public HubDefFormOperationCollection(String collectionName)
        : base(collectionName, HubDefFormOperation.Create) { }

        public HubDefFormOperationCollection(PropertyCollection properties)
        : base(properties, HubDefFormOperation.Create) { }
    }
}

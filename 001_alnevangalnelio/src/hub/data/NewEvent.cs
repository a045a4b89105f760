/*
 * Hub event named New that describes one entity creation. It carries an optional cost block, a
 * data path, an entity definition name, a ResolveHubPath flag and a list of start parameters,
 * optionally tied to a HubPath passed to the base constructor. Scalar values live directly in the
 * property collection. The cost and the start parameters are cached in fields next to their child
 * collections and restored by onPropertiesSet.
 */
using alnevan.galnelio.parameter;
namespace alnevan.galnelio.hub.data
{
    using System.Collections.Generic;
    using parameter;
    using property;
    using resourcebuilder.attribute;
    using System.Linq;


    public class NewEvent : HubEvent<NewEvent>
    {
        private NewEventCost _cost;
        private PropertiedCollection<ParameterPropertied> _startParameters;

        private static class Names
        {
            public const string NewEvent = "NewEvent";
            public const string Cost = "Cost";
            public const string DataPath = "Path";
            public const string EntityDef = "EntityDef";
            public const string ResolveHubPath = "ResolveHubPath";
        }

        public override string EventName
        {
            get { return "New"; }
        }

        public NewEvent() : base(Names.NewEvent)
        {
        }

        public NewEvent(HubPath hubPath) : base(Names.NewEvent, hubPath)
        {
        }

        public NewEvent(PropertyCollection properties) : base(properties)
        {
        }

        public override string GetEventLabel()
        {
            // With no hub path and entity definition Order the label is -Order, since a null
            // string concatenates as empty.
            return this.HubPath()?.ToString() + "-" + EntityDef();
        }

        public NewEventCost Cost()
        {
            return _cost;
        }

        public NewEvent Cost(NewEventCost cost)
        {
            _cost = cost;
            Properties.Properties(Names.Cost, cost == null ? null : cost.Properties);
            return this;
        }

        public string DataPath()
        {
            // The data path is stored under the key Path, not DataPath.
            return Properties.String(Names.DataPath);
        }

        public NewEvent DataPath(string dataPath)
        {
            Properties.String(Names.DataPath, dataPath);
            return this;
        }

        public string EntityDef()
        {
            return Properties.String(Names.EntityDef);
        }

        public NewEvent EntityDef(string entityDef)
        {
            Properties.String(Names.EntityDef, entityDef);
            return this;
        }

        public bool ResolveHubPath()
        {
            // A missing entry reads as false.
            return Properties.BoolOrDefault(Names.ResolveHubPath, false).Value;
        }

        public NewEvent ResolveHubPath(bool resolveHubPath)
        {
            Properties.Bool(Names.ResolveHubPath, resolveHubPath);
            return this;
        }

        public IEnumerable<ParameterPropertied> StartParameters()
        {
            return _startParameters ?? Enumerable.Empty<ParameterPropertied>();
        }

        public NewEvent StartParameters(IEnumerable<ParameterPropertied> parameters)
        {
            // Each call starts a fresh StartParameters child and refills it, so the field no
            // longer refers to earlier parameters; a null sequence throws in the foreach.
            _startParameters = new PropertiedCollection<ParameterPropertied>(Properties.New("StartParameters"));
            foreach (var parameter in parameters)
            {
                _startParameters.Add(parameter);
            }

            return this;
        }

        public NewEvent StartParameter(ParameterPropertied parameter)
        {
            // Creates the child lazily so single additions accumulate, unlike the bulk setter,
            // which replaces.
            if (_startParameters == null)
            {
                _startParameters = new PropertiedCollection<ParameterPropertied>(Properties.New("StartParameters"));
            }

            _startParameters.Add(parameter);
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var p = Properties.Properties(Names.Cost);
            if (p != null)
            {
                _cost = new NewEventCost(p);
            }

            // The StartParameters key is a literal here and in both setters, so all three
            // spellings must agree.
            p = Properties.Properties("StartParameters");
            if (p != null)
            {
                _startParameters = new PropertiedCollection<ParameterPropertied>(p);
            }
        }
    }
}

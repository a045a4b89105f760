/*
 * A recurrence field definition. It stores the paths of the start date, end date and recurrence
 * definition, a switch for removing a whole series, and a cached RecurrenceDefinition object.
 * Path() is redirected to the definition path. The start and end paths fall back to built-in
 * defaults when unset. The Definitions object is kept in a field and mirrored in the "Definitions"
 * child of Properties; onPropertiesSet rebuilds it after loading.
 */
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    using property;
    using resourcebuilder.attribute;

    [Bindable(true)]
    public class Recurrence : Field<Recurrence>
    {

        #region variables

        /// <summary>
        /// Cached RecurrenceDefinition. It is set by Definitions(...) or rebuilt from the
        /// "Definitions" child in onPropertiesSet, and stays null when neither has happened.
        /// </summary>
        private RecurrenceDefinition _definitions;

        #endregion variables

        public override string Path()
        {
            // The field's own path is the definition path, so whatever binds through Path() gets
            // the definition value rather than a separately stored path.
            return DefinitionPath();
        }

        [Bindable(true)]
        [PathEditor]
        public string StartDatePath()
        {
            // With no stored StartDatePath the result is "Date"; likewise EndDatePath falls back
            // to "EndDate". Storing a value replaces the default.
            return Properties.String(Names.StartDatePath) ?? DefaultRecurrencePaths.StartDate;
        }


        public Recurrence StartDatePath(string startDate)
        {
            Properties.String(Names.StartDatePath, startDate);

            return this;
        }

        [Bindable(true)]
        [PathEditor]
        public string EndDatePath()
        {
            return Properties.String(Names.EndDatePath) ?? DefaultRecurrencePaths.EndDate;
        }


        public Recurrence EndDatePath(string endDate)
        {
            Properties.String(Names.EndDatePath, endDate);

            return this;
        }

        [Bindable(true)]
        [PathEditor]
        public string DefinitionPath()
        {
            return Properties.String(Names.DefinitionPath);
        }


        public Recurrence DefinitionPath(string frequency)
        {
            Properties.String(Names.DefinitionPath, frequency);

            return this;
        }

        [Bindable(true)]
        public bool? EnableSeriesRemoval()
        {
            // Returns a nullable bool with true passed as the default, so callers must handle
            // bool? rather than bool.
            return Properties.BoolOrDefault(Names.EnableSeriesRemoval, true);
        }

        public Recurrence EnableSeriesRemoval(bool enableRemoval)
        {
            Properties.Bool(Names.EnableSeriesRemoval, enableRemoval);

            return this;
        }

        [Bindable(true)]
        public RecurrenceDefinition Definitions()
        {
            return _definitions;
        }

        public Recurrence Definitions(RecurrenceDefinition definitions)
        {
            // The properties are stored under the key "Definitions", the value of
            // Names.RecurrenceDefinition, and null is stored when definitions is null. The object
            // is then cached for the getter.
            Properties.Properties(Names.RecurrenceDefinition, definitions == null ? null : definitions.Properties);

            _definitions = definitions;
            return this;
        }


        #region Object Model

        public override string Type { get { return Names.Recurrence; } }

        #region Construction

        public Recurrence() : base(Names.Recurrence) { }

        public Recurrence(PropertyCollection properties) : base(properties) { }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // A loaded "Definitions" child is wrapped into a new RecurrenceDefinition. When the
            // child is absent, the cached field is left as it was.
            var defs = Properties.Properties(Names.RecurrenceDefinition);
            if(defs!=null)
                _definitions = new RecurrenceDefinition(defs);
        }

        #endregion Construction

        #endregion Object Model

        /// <summary>
        /// Fallback path names for the start and end values. StartDate and EndDate are used by the
        /// path getters above.
        /// </summary>
        private static class DefaultRecurrencePaths
        {
            public const string StartDate = "Date";
            public const string StartTime = "Time";
            public const string EndDate = "EndDate";
            public const string EndTime = "EndTime";
        }

        /// <summary>
        /// Property keys. RecurrenceDefinition maps to the stored key "Definitions", which differs
        /// from the constant's name.
        /// </summary>
        private static class Names
        {
            public const string Recurrence = "Recurrence";
            public const string RecurrenceDefinition = "Definitions";
            public const string DefinitionPath = "DefinitionPath";
            public const string StartDatePath = "StartDatePath";
            public const string EndDatePath = "EndDatePath";
            public const string EnableSeriesRemoval = "EnableSeriesRemoval";
        }
    }
}

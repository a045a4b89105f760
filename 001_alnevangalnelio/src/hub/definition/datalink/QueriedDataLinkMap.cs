/*
 * One value mapping of a queried data link: a From path, a To path, an optional condition, a match
 * type and a nullable clear-if-no-match flag. The condition lives in a child ConditionCollection,
 * which onPropertiesSet wraps when it is stored and setCondition creates on demand, and it holds
 * at most one entry.
 */
using System.ComponentModel;
using System.Linq;

using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.datalink
{
    [Bindable(true)]
    public class QueriedDataLinkMap
        : Propertied
    {
        private ConditionCollection _conditions;

        [Bindable(true)]
        [PathEditor]
        public string To()
        {
            return Properties.String(Names.To);
        }

        public QueriedDataLinkMap To(string to)
        {
            Properties.String(Names.To, to);
            return this;
        }

        [Bindable(true)]
        [PathEditor]
        public string From()
        {
            return Properties.String(Names.From);
        }

        public QueriedDataLinkMap From(string from)
        {
            Properties.String(Names.From, from);
            return this;
        }

        [Bindable(true)]
        public bool? ClearIfNoMatch()
        {
            return Properties.BoolOrDefault(Names.ClearIfNoMatch);
        }

        public QueriedDataLinkMap ClearIfNoMatch(bool? clearIfNoMatch)
        {
            // The setter takes bool?, so null is passed through to the stored flag.
            Properties.Bool(Names.ClearIfNoMatch, clearIfNoMatch);
            return this;
        }

        [Bindable(true)]
        public MatchType MatchType()
        {
            // MatchType.Default is returned when unset. The enum is reached through its namespace
            // because the method named MatchType would otherwise be found first.
            return Properties.EnumOrDefault(Names.MatchType, definition.datalink.MatchType.Default);
        }

        public QueriedDataLinkMap MatchType(MatchType matchType)
        {
            Properties.Enum(Names.MatchType, matchType);
            return this;
        }

        [Bindable(true)]
        public Condition Condition()
        {
            return _conditions?.FirstOrDefault();
        }

        public QueriedDataLinkMap Condition(Condition condition)
        {
            setCondition(condition);
            return this;
        }

        private void setCondition(Condition condition)
        {
            // Unlike ExcelField's condition setters, this creates the child collection even for a
            // null condition, so Condition(null) on a new map leaves an empty Condition child and
            // Condition() returns null.
            if (_conditions == null)
                _conditions = new ConditionCollection(Properties.New(Names.Condition));
            else
                _conditions.Clear();

            // Only a non-null condition is added, which keeps the collection at zero or one
            // entries.
            if (condition != null)
                _conditions.Add(condition);
        }

        private static class Names
        {
            public const string Map = nameof(Map);

            public const string To = nameof(To);
            public const string From = nameof(From);

            public const string Condition = nameof(Condition);
            public const string ClearIfNoMatch = nameof(ClearIfNoMatch);
            public const string MatchType = nameof(MatchType);
        }

        public QueriedDataLinkMap()
            : base(Names.Map) { }

        public QueriedDataLinkMap(PropertyCollection properties)
            : base(properties) { }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var c = Properties.Properties(Names.Condition);
            if (null != c)
                _conditions = new ConditionCollection(c);
        }
    }
}

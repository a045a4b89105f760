/*
 * Holds the match settings of a worksheet mapping. Mode, Method and Action are enum entries with
 * fallbacks. Directives sit in a lazily created DirectiveCollection under the Directives key, and
 * a single match condition sits in a ConditionCollection under the Condition key. onPropertiesSet
 * rebuilds the condition and directive collections from stored properties when those keys exist.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.hub.definition.embeddedworksheet
{
    public class EmbeddedWorksheetMappingMatch : property.Propertied
    {
        private static class Names
        {
            public const string Match = "Match";
        }

        private ConditionCollection _matchCondition;
        private DirectiveCollection _directives;

        public EmbeddedWorksheetMappingMatch() : base(Names.Match) { }

        public EmbeddedWorksheetMappingMatch(property.PropertyCollection properties) : base(properties) { }

        [Bindable(true)]
        public MatchMode Mode()
        {
            // Falls back to MatchMode.None when no Mode is read, while Method and Action below
            // fall back to their Default members.
            return Properties.EnumOrDefault(nameof(Mode), MatchMode.None);
        }

        public EmbeddedWorksheetMappingMatch Mode(MatchMode mode)
        {
            Properties.Enum(nameof(Mode), mode);
            return this;
        }

        [Bindable(true)]
        public MatchMethod Method()
        {
            return Properties.EnumOrDefault(nameof(Method), MatchMethod.Default);
        }

        public EmbeddedWorksheetMappingMatch Method(MatchMethod method)
        {
            Properties.Enum(nameof(Method), method);
            return this;
        }

        [Bindable(true)]
        public MatchAction Action()
        {
            return Properties.EnumOrDefault(nameof(Action), MatchAction.Default);
        }

        public EmbeddedWorksheetMappingMatch Action(MatchAction action)
        {
            Properties.Enum(nameof(Action), action);
            return this;
        }

        public EmbeddedWorksheetMappingMatch Directive(Directive directive)
        {
            createDirectives();
            _directives.Add(directive);
            return this;
        }

        private void createDirectives()
        {
            if (_directives == null)
            {
                _directives = new DirectiveCollection(Properties.New(nameof(Directives)));
            }
        }

        /// <summary>
        /// Requires a prior Directive call or loaded directives, since _directives is only created
        /// there.
        /// </summary>
        public EmbeddedWorksheetMappingMatch RemoveDirective(Directive directive)
        {
            _directives.Remove(directive);
            return this;
        }

        [Bindable(true)]
        [IsSorted(false)]
        public IOrdered<Directive> Directives()
        {
            // The cast of a null field gives null, so an unset collection yields the shared empty
            // sequence.
            return ((IOrdered<Directive>)_directives) ?? OrderedHelper<Directive>.Empty;
        }

        [Bindable(true)]
        public Condition Condition()
        {
            // Returns the first stored condition, or null when none was ever set or the last set
            // passed null.
            return _matchCondition?.FirstOrDefault();
        }

        /// <summary>
        /// Clearing before adding means each call replaces the earlier condition, so a collection
        /// written only through this setter holds at most one. The collection is created under the
        /// Condition key on the first non-null condition.
        /// </summary>
        public EmbeddedWorksheetMappingMatch Condition(Condition condition)
        {
            _matchCondition?.Clear();

            if (condition != null)
            {
                if (_matchCondition == null)
                {
                    _matchCondition = new ConditionCollection(Properties.New(nameof(Condition)));
                }

                _matchCondition.Add(condition);
            }

            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // An absent key leaves the cached collection unchanged.
            PropertyCollection matchCondition = Properties.Properties(nameof(Condition));
            if (matchCondition != null)
            {
                _matchCondition = new ConditionCollection(matchCondition);
            }

            PropertyCollection directives = Properties.Properties(nameof(Directives));
            if (directives != null)
            {
                _directives = new DirectiveCollection(directives);
            }
        }
    }
}

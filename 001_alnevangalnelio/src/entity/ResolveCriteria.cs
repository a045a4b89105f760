/*
 * Represents one criterion of a Resolve: path, value and operator strings stored directly in its
 * properties, plus an optional list of conditions kept in a Conditions sub-collection. The list is
 * wrapped by a ConditionCollection. The setter creates it on first use, or onPropertiesSet
 * rebuilds it when loaded properties already hold one.
 */
using System;
using System.Linq;
using alnevan.galnelio.property;
using alnevan.galnelio.hub.condition;
using System.ComponentModel;

namespace alnevan.galnelio.entity
{
    [Bindable(true)]
    public class ResolveCriteria : Propertied
    {
        private static class Names
        {
            public const String Criteria = "Criteria";
        }

        private ConditionCollection _conditions;

        public ResolveCriteria() : base(Names.Criteria)
        {
        }

        public ResolveCriteria(PropertyCollection properties) : base(properties)
        {
        }

        [Bindable(true)]
        public Condition Conditions()
        {
            // Only the first condition is exposed; the result is null when no collection exists or
            // when the collection holds none.
            return _conditions == null ? null : this._conditions.FirstOrDefault();
        }

        public ResolveCriteria Conditions(Condition condition)
        {
            // The first call creates the Conditions sub-collection through Properties.New; later
            // calls reuse it and append to it.
            if (this._conditions == null)
            {
                this._conditions = new ConditionCollection(Properties.New("Conditions"));
            }
            // A null condition still creates the collection but adds nothing, so Conditions() then
            // returns null.
            if (condition != null)
            {
                this._conditions.Add(condition);
            }
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // This runs after the properties are assigned, so criteria loaded from stored data get
            // their condition wrapper without the setter being called.
            PropertyCollection conditionPropertyCollection = Properties.Properties("Conditions");

            if (conditionPropertyCollection != null)
            {
                _conditions = new ConditionCollection(conditionPropertyCollection);
            }
        }

        [Bindable(true)]
        [resourcebuilder.attribute.PathEditor]
        public string Path()
        {
            return Properties.String("Path");
        }

        public ResolveCriteria Path(string path)
        {
            Properties.String("Path", path);
            return this;
        }

        [Bindable(true)]
        public string Value()
        {
            return Properties.String("Value");
        }

        public ResolveCriteria Value(string value)
        {
            Properties.String("Value", value);
            return this;
        }

        [Bindable(true)]
        public string Operator()
        {
            return Properties.String("Operator");
        }

        public ResolveCriteria Operator(string op)
        {
            Properties.String("Operator", op);
            return this;
        }
    }
}

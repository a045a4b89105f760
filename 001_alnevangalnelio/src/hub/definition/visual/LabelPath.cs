/*
 * One candidate label path, optionally guarded by a single condition; LabelPathEvaluator picks the
 * first candidate whose condition holds. The Path string lives in Properties. The condition sits
 * in a ConditionCollection under the Condition key, created on the first non-null set or wrapped
 * from stored data in onPropertiesSet.
 */
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class LabelPath : Propertied
    {
        /// <summary>
        /// Holds at most one condition when filled through the setter; while it is null or empty,
        /// evaluation treats the path as unconditional.
        /// </summary>
        private ConditionCollection _condition;

        public string Path()
        {
            return Properties.String(Names.Path);
        }

        [Bindable(true)]
        [PathEditor]
        public LabelPath Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }

        protected static class Names
        {
            public const string LabelPath = "LabelPath";
            public const string Condition = "Condition";
            public const string Path = "Path";
        }

        public LabelPath() : base(Names.LabelPath)
        {
        }

        public LabelPath(PropertyCollection properties) : base(properties)
        {
        }

        [Bindable(true)]
        public Condition Condition()
        {
            return _condition?.FirstOrDefault();
        }

        /// <summary>
        /// Clears and then adds, so the newest condition replaces the old one; null empties the
        /// collection and Condition() then returns null.
        /// </summary>
        public LabelPath Condition(Condition condition)
        {
            _condition?.Clear();
            if (condition != null)
            {
                if (_condition == null)
                {
                    _condition = new ConditionCollection(Properties.New(Names.Condition));
                }
                _condition.Add(condition);
            }
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Access the Condition properties directly without attempting to create a new one
            PropertyCollection conditionProperties = Properties.Properties(Names.Condition);
            if (conditionProperties != null)
            {
                _condition = new ConditionCollection(conditionProperties);
            }
        }
    }
}

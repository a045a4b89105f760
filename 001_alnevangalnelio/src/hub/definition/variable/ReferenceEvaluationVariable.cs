/*
 * Defines a "ReferenceEvaluation" variable with Id and Entities strings plus a nested
 * ReferenceEvaluationChecks object. The checks are kept in two places: as a nested property
 * collection under "Checks" and as the cached _checks wrapper that Checks() returns. The setter
 * updates both, and onPropertiesSet rebuilds the wrapper from the stored collection, so the two
 * stay in step whichever way the data arrives.
 */
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;

namespace alnevan.galnelio.hub.definition.variable
{
    [System.ComponentModel.Bindable(true)]
    public class ReferenceEvaluationVariable : Variable<ReferenceEvaluationVariable>, IReferenceEvaluation
    {
        public static class Names
        {
            public const string ReferenceEvaluation = "ReferenceEvaluation";
        }


        /// <summary>
        /// Cached wrapper over the "Checks" nested collection; it is null until it is set or
        /// rebuilt.
        /// </summary>
        private ReferenceEvaluationChecks _checks;

        public ReferenceEvaluationVariable() : base(Names.ReferenceEvaluation)
        {

        }

        public ReferenceEvaluationVariable(PropertyCollection properties) : base(properties)
        {

        }

        [System.ComponentModel.Bindable(true)]
        [ExpressionEditor]
        public string Id() => Properties.String("Id");

        public ReferenceEvaluationVariable Id(string id)
        {
            Properties.String("Id", id);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        public string Entities() => Properties.String("Entities");

        public ReferenceEvaluationVariable Entities(string entities)
        {
            Properties.String("Entities", entities);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        public ReferenceEvaluationChecks Checks() => _checks;

        public ReferenceEvaluationVariable Checks(ReferenceEvaluationChecks checks)
        {
            // Passing null stores null under "Checks" and clears the cache, so Checks() then
            // returns null.
            Properties.Properties("Checks", checks != null ? checks.Properties : null);
            _checks = checks;
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var props = Properties.Properties("Checks");
            // When no "Checks" collection is stored, the existing cache is left as it is.
            if (props != null)
            {
                _checks = new ReferenceEvaluationChecks(props);
            }
        }
    }
}

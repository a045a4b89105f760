/*
 * Condition holding an entity id (edited as an expression), an entities string and an optional
 * checks object. The checks live both as a nested property collection under "Checks" and as a
 * cached ReferenceEvaluationChecks. The setter updates both forms, and onPropertiesSet rebuilds
 * the cached object from the stored properties.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.condition;

[Bindable(true)]
public class ReferenceEvaluationCondition : Condition, IReferenceEvaluation, IPropertied
{
    private ReferenceEvaluationChecks _checks;

    [Bindable(true)]
    [ExpressionEditor]
    public string Id() => Properties.String("Id");
    public ReferenceEvaluationCondition Id(string id)
    {
        Properties.String("Id", id);
        return this;
    }

    public ReferenceEvaluationCondition() : base(Names.ReferenceEvaluation) { }

    [Bindable(true)]
    public string Entities() => Properties.String("Entities");
    public ReferenceEvaluationCondition Entities(string entities)
    {
        Properties.String("Entities", entities);
        return this;
    }

    public ReferenceEvaluationCondition(PropertyCollection properties) : base(properties) { }

    [Bindable(true)]
    public ReferenceEvaluationChecks Checks() => _checks;
    public ReferenceEvaluationCondition Checks(ReferenceEvaluationChecks checks)
    {
        // Writing the nested properties together with the field keeps the stored and cached forms
        // in step; passing null stores null and clears the cache.
        Properties.Properties("Checks", checks?.Properties);
        _checks = checks;

        return this;
    }

    protected override void onPropertiesSet()
    {
        // If no "Checks" collection is stored, the cached object is left as it was.
        var checks = Properties.Properties("Checks");
        if (checks != null)
            _checks = new ReferenceEvaluationChecks(checks);
    }

    private static class Names
    {
        public const string ReferenceEvaluation = "ReferenceEvaluation";
    }
}

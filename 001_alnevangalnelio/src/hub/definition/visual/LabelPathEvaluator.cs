/*
 * Chooses a label path for an entity from a LabelPathCollection.
 */
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.expression;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.definition.visual
{
    public static class LabelPathEvaluator
    {
        /// <summary>
        /// Walks the entries in order, skips those with an empty Path, and returns the first whose
        /// condition is absent or evaluates true against the entity data, right-side data and
        /// flags. If none match, returns Default when it is non-empty, else null; a null collection
        /// also gives null. For entries A with a false condition, an empty path, then B with no
        /// condition, the result is B.
        /// </summary>
        public static string Evaluate(LabelPathCollection labelPaths, EntityData entityData, EntityData rightSideEntityData = null, Dictionary<string, Flag> flags = null)
        {
            if (labelPaths != null)
            {
                foreach (var labelPathDef in labelPaths)
                {
                    if (!string.IsNullOrEmpty(labelPathDef.Path()))
                    {
                        var condition = labelPathDef.Condition();
                        if (
                                condition == null 
                                || ConditionEvaluator.Evaluate(condition, entityData, rightSideEntityData, flags)
                           )
                        {
                            return labelPathDef.Path();
                        }
                    }
                }

                if (!string.IsNullOrEmpty(labelPaths.Default()))
                {
                    return labelPaths.Default();
                }
            }
            return null;
        }
    }
}

/*
 * An entity definition supplement that adds an action to EntityDefPropertied, with a factory that
 * uses the entry name to choose between a plain definition, an action-tagged one and null.
 */
using System;
using System.Linq;
using alnevan.galnelio.property;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.app.supplement
{
    public class EntityDef : EntityDefPropertied {
        public SupplementAction SupplementAction() {
            return Properties.EnumOrDefault<SupplementAction>("SupplementAction", app.supplement.SupplementAction.None);
        }

        public EntityDef SupplementAction(SupplementAction action) {
            Properties.String("SupplementAction", action.ToString());
            return this;
        }

        #region Constructors

        public EntityDef(PropertyCollection properties) : base(properties) {
        }

        #endregion

        #region Create

        public static EntityDef Create(PropertyCollection properties) {
            switch (properties.PropertyName) {
                case ConstantNames.Add:
                case ConstantNames.Update:
                case ConstantNames.Remove:
                    // An "Add", "Update" or "Remove" entry with any child returns null; an empty
                    // one falls through and gets that action.
                    if (properties.Count() > 0) return null;
                    break;
                case "EntityDef":
                    return new EntityDef(properties);
                default:
                    return null;
            }
            SupplementAction action;
            // Case-insensitive; a failed parse leaves the enum's default as the action.
            Enum.TryParse<SupplementAction>(properties.PropertyName, true, out action);
            return new EntityDef(properties).SupplementAction(action);
        }

        #endregion
    }
}

/*
 * Base type for the data-migration actions, each a Propertied wrapper over its own property
 * collection. Create is the factory that turns a stored collection back into the matching subclass
 * by its property name.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.app.deployment.migratedata
{
    public abstract class Action: Propertied
    {
        public Action(string name):
            base(name)
        {
        }
        public Action(PropertyCollection properties):
            base(properties)
        {
        }

        /// <summary>
        /// Matches PropertyName against each subclass name, taken from Names constants, nameof or
        /// literals; a collection named Iterate yields an Iterate, while an unknown name returns
        /// null instead of throwing.
        /// </summary>
        internal static  Action Create(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case Iterate.Names.Iterate:
                    return new Iterate(properties);
                case IterateItems.Names.IterateItems:
                    return new IterateItems(properties);
                case HubRecall.Names.HubRecall:
                    return new HubRecall(properties);
                case UpdateHubPath.Names.UpdateHubPath:
                    return new UpdateHubPath(properties);
                case DoaToApprovalSignature.Names.DoaToApprovalSignature:
                    return new DoaToApprovalSignature(properties);
                // nameof ties these cases to the class names, so renaming a class changes the name
                // it matches.
                case nameof(RtfToText):
                    return new RtfToText(properties);
                case nameof(Custom):
                    return new Custom(properties);
                case nameof(RemoveLegacyTasks):
                    return new RemoveLegacyTasks(properties);
                case nameof(ChangeLegacyStep):
                    return new ChangeLegacyStep(properties);
                case "Repair":
                    return new Repair(properties);
                case "SetValue":
                    return new SetValue(properties);
                default:
                    return null;
            }
        }
    }
}

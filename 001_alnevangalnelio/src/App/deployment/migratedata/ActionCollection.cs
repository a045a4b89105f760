/*
 * Keeps migration actions under the Actions name, with Action.Create handed to the base collection
 * as the item factory in both constructors.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.app.deployment.migratedata
{
    public class ActionCollection: PropertiedCollection<Action>
    {
        #region Construction/Destruction
        internal static class Names
        {
            public const string Actions = "Actions";
        }

        public ActionCollection():
            base(Names.Actions, Action.Create)
        {
        }
        public ActionCollection(PropertyCollection properties):
            base(properties, Action.Create)
        {
        }
        #endregion
    }
}

/*
 * Holds an optional set of names in AutoNumbered, which stays null until it is assigned.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.hub.entity
{
    public class EntityState
    {
        #region Properties
        public HashSet<string> AutoNumbered { get; set; }
        #endregion

        #region Initialize
        public EntityState()
        {
        }
        #endregion
    }
}

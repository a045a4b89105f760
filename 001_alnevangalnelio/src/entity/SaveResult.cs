/*
 * Reports the outcome of a save: either a list of errors, or the saved entities together with
 * their state before saving, depending on which constructor built it.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.message;

namespace alnevan.galnelio.entity
{
    public class SaveResult
    {
        public List<ErrorMessage> Errors { get; protected set; }

        public bool HasErrors
        {
            // True only when the error list exists and holds at least one entry, so a result built
            // by the entity constructor, which leaves Errors null, yields false.
            get { return Errors != null && Errors.Count > 0; }
        }

        public List<Entity> Entities { get; protected set; }
        public List<Entity> EntitiesBeforeSave { get; protected set; }

        public Entity FirstEntity
        {
            get
            {
                return Entities.FirstOrDefault();
            }
        }

        public SaveResult(List<ErrorMessage> errors)
        {
            this.Errors = errors;
        }

        public SaveResult(List<Entity> entities, List<Entity> entitiesBeforeSave)
        {
            this.Entities = entities;
            this.EntitiesBeforeSave = entitiesBeforeSave;
        }
    }
}

/*
 * Legacy hub operation that adds an Actor value to the base Name.
 */
using alnevan.galnelio.task.notification;
using alnevan.galnelio.utility;
using alnevan.galnelio.workflow;

namespace alnevan.galnelio.hub.definition.legacy.operation
{
    public class LegacySaveOperation : LegacyHubOperation
    {
        private string _actor;

        public string Actor
        {
            get
            {
                return _actor;
            }
            set
            {
                _actor = value;
            }
        }

        public LegacySaveOperation()
        {

        }

        public LegacySaveOperation(LegacySaveOperation createTaskOperation) : base(createTaskOperation)
        {

        }

        /// <summary>
        /// Returns a new LegacySaveOperation built by the copy constructor, which passes the source
        /// to the base constructor so its Name is kept.
        /// </summary>
        public override LegacyHubOperation Copy()
        {
            return new LegacySaveOperation(this);
        }
    }
}

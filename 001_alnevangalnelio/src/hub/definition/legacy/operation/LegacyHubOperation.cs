/*
 * Base type for legacy hub operations, holding only Name. Subtypes override Copy to clone
 * themselves, and calling Copy on the base type itself throws NotImplementedException.
 */
using System;

namespace alnevan.galnelio.hub.definition.legacy.operation
{
    public class LegacyHubOperation
    {
        private string _name;

        public LegacyHubOperation() { }

        public LegacyHubOperation(LegacyHubOperation operation)
        {
            Name = operation.Name;
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public virtual LegacyHubOperation Copy()
        {
            throw new NotImplementedException();
        }
    }
}

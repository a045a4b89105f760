/*
 * Migration action holding only an entity definition name, stored as a string and set through a
 * chaining setter; its DoaToApprovalSignature name is what Action.Create matches to rebuild it.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.app.deployment.migratedata
{
    [Bindable(true)]
    public class DoaToApprovalSignature : Action
    {
        #region Construction/Destruction
        internal static class Names
        {
            public const string DoaToApprovalSignature = "DoaToApprovalSignature";
            public const string EntityDefName = "EntityDefName";
        }
        public DoaToApprovalSignature() :
            base(Names.DoaToApprovalSignature)
        {
        }

        public DoaToApprovalSignature(PropertyCollection properties) :
            base(properties)
        {
        }
        #endregion

        #region Methods
        [Bindable(true)]
        [EntityDefEditor(true, true)]
        public string EntityDefName()
        {
            // Reads a literal key equal to Names.EntityDefName, so both refer to the same stored
            // value.
            return Properties.String("EntityDefName");
        }
        public DoaToApprovalSignature EntityDefName(string entityDefName)
        {
            Properties.String("EntityDefName", entityDefName);
            return this;
        }
        #endregion
    }
}

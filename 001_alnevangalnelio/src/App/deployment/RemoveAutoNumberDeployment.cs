/*
 * Holds the settings of a RemoveAutoNumber deployment: the name of an entity definition and the
 * name of one of its attributes, both stored as strings in the property collection under the keys
 * from Names. Each getter reads its key, and each setter writes it and returns the same instance
 * so calls can be chained.
 */
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.app.deployment
{
    [Bindable(true)]
    public class RemoveAutoNumberDeployment: AppDeployment
    {
        #region Construction/Destruction
        /// <summary>
        /// Key strings shared by the getters and setters; the parameterless constructor passes
        /// RemoveAutoNumber as the property name.
        /// </summary>
        public static class Names
        {
            public const string RemoveAutoNumber = "RemoveAutoNumber";
            public const string EntityDefName = "EntityDefName";
            public const string AttributeName = "AttributeName";
        }
        public RemoveAutoNumberDeployment() :
            base(Names.RemoveAutoNumber)
        {
        }
        public RemoveAutoNumberDeployment(property.PropertyCollection properties) :
            base(properties)
        {
        }
        #endregion

        #region Methods
        [Bindable(true)]
        [EntityDefEditor(true, true)]
        public string EntityDefName()
        {
            return Properties.String(Names.EntityDefName);
        }
        public RemoveAutoNumberDeployment EntityDefName(string entityDefName)
        {
            Properties.String(Names.EntityDefName, entityDefName);
            return this;
        }

        [Bindable(true)]
        [EntityDefAttributeEditor(Names.EntityDefName)]
        public string AttributeName()
        {
            return Properties.String(Names.AttributeName);
        }
        public RemoveAutoNumberDeployment AttributeName(string attributeName)
        {
            Properties.String(Names.AttributeName, attributeName);
            return this;
        }

        /// <summary>
        /// Writes under the literal key Id, which has no matching getter in this class.
        /// </summary>
        public RemoveAutoNumberDeployment Id(string id)
        {
            Properties.String("Id", id);
            return this;
        }
        #endregion
    }
}

/*
 * Copy operation named EntityToText that adds an AttributePath string to the Path and From it
 * inherits from Copy; Copy.Create matches the name when loading a stored instance.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.app.deployment.migratedata
{
    [Bindable(true)]
    public class CopyEntityToText : Copy
    {
        #region Construction/Destruction
        internal class Names
        {
            public const string EntityToText = "EntityToText";
            public const string AttributePath = "AttributePath";
        }
        public CopyEntityToText() :
            base(Names.EntityToText)
        {
        }

        public CopyEntityToText(PropertyCollection properties) :
            base(properties)
        {
        }
        #endregion

        #region Methods
        [Bindable(true)]
        [PathEditor]
        public string AttributePath()
        {
            return Properties.String(Names.AttributePath);
        }
        /// <summary>
        /// Returns this concrete type so chained calls can still reach AttributePath, whereas the
        /// inherited Path and From setters return Copy.
        /// </summary>
        public CopyEntityToText AttributePath(string attributePath)
        {
            Properties.String(Names.AttributePath, attributePath);
            return this;
        }
        #endregion
    }
}

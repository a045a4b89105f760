/*
 * Holds the settings of an entity set repair, adding two optional flags to EntitySetDeployment,
 * each stored as a nullable bool under a key taken from its method name through nameof. The
 * parameterless constructor passes InstallEntitySet as the property name.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.app.deployment
{
    public class RepairEntitySetDeployment: EntitySetDeployment
    {
        #region Construction/Destruction
        public RepairEntitySetDeployment() :
            base("InstallEntitySet")
        {
        }
        public RepairEntitySetDeployment(PropertyCollection properties) :
            base(properties)
        {
        }
        #endregion

        #region Methods
        [Bindable(true)]
        public bool? RepairClientIds()
        {
            // Null is passed as the fallback for an unset flag; because the key comes from nameof,
            // renaming the method changes the stored key.
            return Properties.BoolOrDefault(nameof(RepairClientIds), null);
        }
        public EntitySetDeployment RepairClientIds(bool? repairClientIds)
        {
            Properties.Bool(nameof(RepairClientIds), repairClientIds);
            return this;
        }

        [Bindable(true)]
        public bool? CorrectDuplicates()
        {
            return Properties.BoolOrDefault(nameof(CorrectDuplicates), null);
        }
        public EntitySetDeployment CorrectDuplicates(bool? correctDuplicates)
        {
            Properties.Bool(nameof(CorrectDuplicates), correctDuplicates);
            return this;
        }

        /// <summary>
        /// Writes the literal Id key and returns this concrete type so chaining keeps access to the
        /// repair flags.
        /// </summary>
        public RepairEntitySetDeployment Id(string id)
        {
            Properties.String("Id", id);
            return this;
        }
        #endregion
    }
}

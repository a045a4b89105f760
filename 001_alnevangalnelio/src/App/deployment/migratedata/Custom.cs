/*
 * Holds a custom migration action by name and entity definition, plus any number of parameter sets
 * read from a ParameterSets child collection.
 */
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace alnevan.galnelio.app.deployment.migratedata
{
    [Bindable(true)]
    public class Custom : Action
    {
        #region Construction/Destruction
        /// <summary>
        /// Custom matches the nameof(Custom) case in Action.Create; Parameters is the key read from
        /// each parameter set.
        /// </summary>
        public static class Names
        {
            public const string Custom = "Custom";
            public const string Parameters = "Parameters";
        }
        /// <summary>
        /// Unlike the other actions, this class has no parameterless constructor, so the caller
        /// supplies the property name.
        /// </summary>
        public Custom(string name) :
            base(name)
        {
        }
        public Custom(property.PropertyCollection properties) :
            base(properties)
        {
        }
        #endregion

        #region Methods
        [Bindable(true)]
        public string Name()
        {
            return Properties.String("Name");
        }
        public Custom Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        [Bindable(true)]
        [EntityDefEditor(true, true)]
        public string EntityDefName()
        {
            return Properties.String("EntityDefName");
        }
        public Custom EntityDefName(string entityDefName)
        {
            Properties.String("EntityDefName", entityDefName);
            return this;
        }

        /// <summary>
        /// Reads the Parameters string from each entry of the ParameterSets child in order, so two
        /// entries give a two-element array; with no such child it returns null rather than an
        /// empty array, and there is no setter.
        /// </summary>
        public string[] ParameterSets()
        {
            property.PropertyCollection parameterSets =  Properties.Properties("ParameterSets");
            if (parameterSets != null)
            {
                List<string> parametersList = new List<string>();
                foreach(var parameters in parameterSets)
                {
                    parametersList.Add(parameters.String(Names.Parameters));
                }
                return parametersList.ToArray();
            }
            return null;
        }
        #endregion
    }
}

/*
 * Wraps a property collection as a named credential entry. Its Name value is read through a
 * parameterless method and written through a chaining overload. A collection type builds one entry
 * from each property collection it holds.
 */
using System;
using alnevan.galnelio.property;
using alnevan.galnelio.common;
using alnevan.galnelio.command;
using System.ComponentModel;

namespace alnevan.galnelio.configuration
{
    [Bindable(true)]
    public class CredentialConfiguration : Propertied
    {
        #region " Constructors "
        /// <summary>
        /// A new entry is created from the CredentialConfiguration name. The other constructor
        /// wraps properties that are already loaded.
        /// </summary>
        public CredentialConfiguration() : base(Names.CredentialConfiguration) {}
        public CredentialConfiguration(PropertyCollection properties) : base(properties) {}
        #endregion

        #region " Accesors "

        [Bindable(true)]
        public string Name()
        {
            return Properties.String(Names.Name);
        }

        /// <summary>
        /// Writes Name into the underlying properties and returns this instance, so several setters
        /// can be chained in one expression.
        /// </summary>
        public CredentialConfiguration Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }
        
        #endregion

        #region " Names "
		/// <summary>
		/// Holds the property keys that the constructor and the accessors share, so reads and
		/// writes use the same Name key.
		/// </summary>
		private static class Names
		{
			public const string CredentialConfiguration = "CredentialConfiguration";
			public const string Name = "Name";
		}
		#endregion
    }

    /// <summary>
    /// Collection of credential entries built from property collections through createCredentialConfiguration.
    /// </summary>
    [Bindable(true)]
    public class CredentialConfigurationCollection : PropertiedCollection<CredentialConfiguration>
    {
        #region " Constructors "
        public CredentialConfigurationCollection(String name) : base(name, createCredentialConfiguration) { }
        public CredentialConfigurationCollection(PropertyCollection properties) : base(properties, createCredentialConfiguration) { }
        #endregion

        private static CredentialConfiguration createCredentialConfiguration(PropertyCollection properties)
        {
            return new CredentialConfiguration(properties);
        }
    }
}

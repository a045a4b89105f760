/*
 * Holds an SSO connection's nullable id, name and label under fixed string keys in its Properties
 * bag. Each setter returns this so calls can be chained.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.authentication
{
    public class DomainSsoConnection : Propertied
    {
        public DomainSsoConnection() : base("DomainSsoConnection") { }

        public DomainSsoConnection(PropertyCollection properties) : base(properties) { }

        public long? Id()
        {
            // No fallback is given, so Id() returns a nullable long.
            return Properties.LongOrDefault("Id");
        }

        /// <summary>
        /// Accepts null, which is passed on to Properties.Long as is.
        /// </summary>
        public DomainSsoConnection Id(long? id)
        {
            Properties.Long("Id", id);
            return this;
        }
        public string Name()
        {
            return Properties.String("Name");
        }
        public DomainSsoConnection Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }
        public string Label()
        {
            return Properties.String("Label");
        }
        public DomainSsoConnection Label(string name)
        {
            Properties.String("Label", name);
            return this;
        }
    }
}

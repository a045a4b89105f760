/*
 * Models a tree of hosted domains on top of property collections. HostedDomains holds a list of
 * HostedDomain entries. Each HostedDomain holds a domain key and a list of HostedDomainEndpoint
 * entries, and each endpoint holds a name and a URI. Scalar values are read and written directly
 * on the underlying properties. The lists are cached PropertiedCollection wrappers: each is
 * created on the first add, and onPropertiesSet rebuilds it from nested properties when a whole
 * collection is assigned. Add methods return the parent, so calls can be chained.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.property;

namespace alnevan.galnelio.domain
{
    public class HostedDomains : Propertied
    {
        public IEnumerable<HostedDomain> Domains()
        {
            // When nothing has been added or loaded, this returns an empty sequence rather than
            // null.
            return _domains ?? Enumerable.Empty<HostedDomain>();
        }

        public HostedDomains Domain(HostedDomain value)
        {
            if (_domains == null)
            {
                // The list is stored under the key Domain (singular), which onPropertiesSet reads
                // back.
                _domains = new PropertiedCollection<HostedDomain>(Properties.New(Names.Domain));
            }

            _domains.Add(value);
            return this;
        }

        private PropertiedCollection<HostedDomain> _domains;

        public HostedDomains() : base(Names.HostedDomains)
        {
        }

        public HostedDomains(PropertyCollection properties) : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var domains = Properties.Properties(Names.Domain);
            // When the assigned properties have no Domain entry, the existing cached list is kept.
            if (domains != null)
            {
                _domains = new PropertiedCollection<HostedDomain>(domains);
            }
        }

        public static class Names
        {
            public const string HostedDomains = nameof(HostedDomains);
            public const string Domain = nameof(Domain);
        }
    }

    public class HostedDomain : Propertied
    {
        public string DomainKey()
        {
            return Properties.String(Names.DomainKey);
        }

        public HostedDomain DomainKey(string value)
        {
            Properties.String(Names.DomainKey, value);
            return this;
        }

        public IEnumerable<HostedDomainEndpoint> Endpoints()
        {
            return _endpoints ?? Enumerable.Empty<HostedDomainEndpoint>();
        }

        public HostedDomain Endpoint(HostedDomainEndpoint value)
        {
            if (_endpoints == null)
            {
                // Endpoint lists are stored under Endpoints (plural), while each endpoint is
                // created under the name Endpoint.
                _endpoints = new PropertiedCollection<HostedDomainEndpoint>(Properties.New(Names.Endpoints));
            }

            _endpoints.Add(value);
            return this;
        }

        private PropertiedCollection<HostedDomainEndpoint> _endpoints;

        /// <summary>
        /// The item name Domain matches the list key that HostedDomains uses.
        /// </summary>
        public HostedDomain() : base(Names.Domain)
        {
        }

        public HostedDomain(PropertyCollection properties) : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var endpoints = Properties.Properties(Names.Endpoints);
            if (endpoints != null)
            {
                _endpoints = new PropertiedCollection<HostedDomainEndpoint>(endpoints);
            }
        }

        public static class Names
        {
            public const string Domain = nameof(Domain);
            public const string DomainKey = nameof(DomainKey);
            public const string Endpoints = nameof(Endpoints);
        }
    }

    public class HostedDomainEndpoint : Propertied
    {
        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public HostedDomainEndpoint Name(string value)
        {
            Properties.String(Names.Name, value);
            return this;
        }

        public string Uri()
        {
            return Properties.String(Names.Uri);
        }

        public HostedDomainEndpoint Uri(string value)
        {
            // Name and Uri are stored as plain strings. Nothing checks that the URI is well
            // formed.
            Properties.String(Names.Uri, value);
            return this;
        }

        public HostedDomainEndpoint() : base(Names.Endpoint)
        {
        }

        public HostedDomainEndpoint(PropertyCollection properties) : base(properties)
        {
        }

        public static class Names
        {
            public const string Endpoint = nameof(Endpoint);
            public const string Name = nameof(Name);
            public const string Uri = nameof(Uri);
        }
    }
}

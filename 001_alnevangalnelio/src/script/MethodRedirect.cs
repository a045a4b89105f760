/*
 * Pairs a From name with a To name in two forms: MethodRedirect stores them in plain fields, while
 * MethodRedirectPropertied keeps them in its inherited PropertyCollection under the keys "From"
 * and "To". Its setters return the same instance, so calls can be chained.
 */
using alnevan.generators;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using System;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.script
{
    public class MethodRedirect
    {
        private string _from;
        private string _to;

        public string From
        {
            get { return _from;}
            set { _from = value;}
        }
        public string To
        {
            get { return _to; }
            set { _to = value; }
        }

        public MethodRedirect()
        {
        }

    }

    [StringProperty("From")]
    [StringProperty("To")]
    [Bindable(true)]
    public class MethodRedirectPropertied : Propertied, IBuild
    {
        public MethodRedirectPropertied()
            : base("MethodRedirectPropertied")
        { 
        }

        public MethodRedirectPropertied(PropertyCollection properties)
            : base(properties)
        { 
        }

        /// <summary>
        /// Reads the "From" entry from Properties; the overload that takes a string writes it.
        /// </summary>
        [Bindable(true)]
        public String From()
        {
            return Properties.String("From");
        }

        /// <summary>
        /// Returning this lets From(a).To(b) set both keys on one object.
        /// </summary>
        public MethodRedirectPropertied From(String from)
        {
            Properties.String("From", from);
            return this;
        }

        [Bindable(true)]
        public String To()
        {
            return Properties.String("To");
        }

        public MethodRedirectPropertied To(String to)
        {
            Properties.String("To", to);
            return this;
        }

        /// <summary>
        /// Adds nothing to the base behaviour.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
        }

        /// <summary>
        /// Preparing this type for a build does no work.
        /// </summary>
        void IBuild.Prepare()
        {
        }
    }
}

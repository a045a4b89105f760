/*
 * Base for share filter restrictions, keeping its data in Properties. ApplyToPath is an overloaded
 * get/set pair over the ApplyToPath property, and the setter returns this so calls can be chained.
 */
using System;

using alnevan.galnelio.property;

namespace alnevan.galnelio.sharefilters
{
    public abstract class Restriction : Propertied
    {
        #region Constructors
        public Restriction(string name) : base(name) { }

        public Restriction(PropertyCollection properties) : base(properties) { }

        #endregion

        public string ApplyToPath()
        {
            return Properties.String(Names.ApplyToPath);
        }

        public Restriction ApplyToPath(string applyToPath)
        {
            Properties.String(Names.ApplyToPath, applyToPath);
            return this;
        }

        static class Names
        {
            public const string ApplyToPath = "ApplyToPath";
        }
    }

}

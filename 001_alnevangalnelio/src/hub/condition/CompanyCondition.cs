/*
 * Condition stored under the name "Company" with two settings kept in Properties: a CompanyIs
 * value read as Is and a Path string. Each setter writes its property and returns this, so calls
 * chain from a new CompanyCondition.
 */
using alnevan.galnelio.property;
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.condition
{
    [Bindable(true)]
    public class CompanyCondition : Condition
    {
        private static class Names
        {
            public const string Company = "Company";

            public const string Is = "Is";
            public const string Path = "Path";
        }

        /// <summary>
        /// When Is was never set, the getter returns CompanyIs.Default rather than failing.
        /// </summary>
        [Bindable(true)] public CompanyIs Is() => Properties.EnumOrDefault<CompanyIs>(Names.Is, CompanyIs.Default);
        public CompanyCondition Is(CompanyIs companyIs) { Properties.Enum(Names.Is, companyIs); return this; }

        [Bindable(true)][PathEditor] public string Path() => Properties.String(Names.Path);
        public CompanyCondition Path(string path) { Properties.String(Names.Path, path); return this; }

        public CompanyCondition() : base("Company")
        {
        }

        public CompanyCondition(PropertyCollection properties) : base(properties)
        {
        }
    }
}

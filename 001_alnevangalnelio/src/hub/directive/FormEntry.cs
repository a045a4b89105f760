/*
 * Describes a form directive entry: a form name and a load-defaults flag kept in properties, plus
 * binding sources held only on the object. It derives from Entry directly, so it has none of the
 * EntryOf chaining helpers.
 */
using alnevan.galnelio.hub.bindingSource;
using alnevan.galnelio.property;
using Newtonsoft.Json;

namespace alnevan.galnelio.hub.directive
{
    public class FormEntry : Entry
    {
        public static class Names
        {
            public const string Form = "Form";
            public const string FormName = "FormName";
            public const string LoadDefaults = "LoadDefaults";
        }

        /// <summary>
        /// JsonIgnore keeps the binding sources out of Json.NET serialization of this object, so
        /// they travel only in memory.
        /// </summary>
        [JsonIgnore]
        public BindingSource[] BindingSources { get; set; }

        public string FormName()
        {
            return Properties.String(Names.FormName);
        }

        public FormEntry FormName(string formName)
        {
            Properties.String(Names.FormName, formName);
            return this;
        }

        public bool LoadDefaults()
        {
            // A missing flag reads as true, so defaults load unless explicitly turned off.
            return Properties.BoolOrDefault(Names.LoadDefaults, true).Value;
        }

        public FormEntry LoadDefaults(bool loadDefaults)
        {
            Properties.Bool(Names.LoadDefaults, loadDefaults);
            return this;
        }

        public FormEntry() : base(Names.Form)
        {

        }

        public FormEntry(PropertyCollection properties) : base(properties)
        {

        }
    }
}

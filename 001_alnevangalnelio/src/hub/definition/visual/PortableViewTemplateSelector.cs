/*
 * A definition object for a portable-view template selector, with a label, an app name, a view
 * name, a view label, a show-label flag and a list of templates. Each value is kept in the
 * inherited Properties store, and each setter returns the same instance so calls can be chained.
 * The templates setter turns each PortableViewTemplate into a plain Propertied entry of four
 * strings. When the definition is localized, the label and view label are passed through a
 * tokenizer. When a data tag is applied, its label replaces the label.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.portableview;
using alnevan.galnelio.property;
using alnevan.galnelio.ui;


namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class PortableViewTemplateSelector : Visual<PortableViewTemplateSelector>, ILabeled
    {
        /// <summary>
        /// Cached collection used only by the Templates setter. It is created on the first call
        /// from Properties.New("Templates") and reused after that. The Templates getter does not
        /// read it.
        /// </summary>
        private PropertiedCollection<Propertied> _templates;

        public PortableViewTemplateSelector() : base("PortableViewTemplateSelector") { }

        public PortableViewTemplateSelector(PropertyCollection properties) : base(properties) { }

        [Bindable(true)]
        public string Label()
        {
            return Properties.String("Label");
        }

        public PortableViewTemplateSelector Label(string label)
        {
            Properties.String("Label", label);
            return this;
        }

        [Bindable(false)]
        public string AppName()
        {
            return Properties.String("AppName");
        }

        public PortableViewTemplateSelector AppName(string value)
        {
            Properties.String("AppName", value);
            return this;
        }

        [Bindable(true)]
        public string ViewName()
        {
            return Properties.String("ViewName");
        }

        public PortableViewTemplateSelector ViewName(string value)
        {
            Properties.String("ViewName", value);
            return this;
        }

        [Bindable(true)]
        public string ViewLabel()
        {
            return Properties.String("ViewLabel");
        }

        public PortableViewTemplateSelector ViewLabel(string value)
        {
            Properties.String("ViewLabel", value);
            return this;
        }

        [Bindable(true)]
        public bool ShowLabel()
        {
            // A null default is passed, so an unset value comes back as null and the ?? turns it
            // into true. The label is therefore shown unless ShowLabel(false) has been stored.
            return Properties.BoolOrDefault("ShowLabel", null) ?? true;
        }

        public PortableViewTemplateSelector ShowLabel(bool value)
        {
            Properties.Bool("ShowLabel", value);
            return this;
        }

        [Bindable(false)]
        public PropertiedCollection<Propertied> Templates()
        {
            // Reads the "Templates" entries from the property store on every call, so it returns
            // whatever the setter or loaded properties put there.
            return Properties.Propertied<Propertied>("Templates");
        }

        public PortableViewTemplateSelector Templates(System.Collections.Generic.IEnumerable<PortableViewTemplate> value)
        {
            // Setting the templates replaces the old list rather than adding to it. Clearing the
            // cached collection first keeps earlier entries from building up when the setter is
            // called more than once.
            _templates?.Clear();
            _templates = _templates ?? new PropertiedCollection<Propertied>(Properties.New("Templates"));

            // Each template becomes a generic "PortableViewTemplate" Propertied entry holding Key,
            // PortableViewName, Name and AppName as strings. Readers get them back through
            // Templates() as untyped entries.
            _templates.AddRange(value.Select(t =>
            {
                var propertied = (new Propertied("PortableViewTemplate"));

                // The key is stored as its string form, so anything that reads it back has to
                // parse that text.
                propertied.Properties.String(
                    "Key", t.Key.ToString()
                );
                propertied.Properties.String(
                    "PortableViewName", t.PortableViewName
                );
                propertied.Properties.String(
                    "Name", t.Name
                );
                propertied.Properties.String(
                    "AppName", t.AppName
                );

                return propertied;
            }));

            return this;
        }

        public override string Type => "PortableViewTemplateSelector";

        protected override void culturize(Func<string, string> tokenizer)
        {
            // The base class is localized first, and then the two display strings of this type.
            // Only Label and ViewLabel go through the tokenizer; ViewName and AppName stay as they
            // are.
            base.culturize(tokenizer);

            this.Label(tokenizer(this.Label()));
            ViewLabel(tokenizer(ViewLabel()));
        }

        public override void ApplyDataTag(DataTag dataTag)
        {
            base.ApplyDataTag(dataTag);

            // A null tag leaves the current label unchanged. A non-null tag overwrites it, even
            // when the tag's label is null.
            if (dataTag != null)
            {
                Label(dataTag.Label);
            }
        }
    }
}

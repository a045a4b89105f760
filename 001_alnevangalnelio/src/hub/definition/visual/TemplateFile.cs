/*
 * Describes a template file by file name, template name, identifier, version number, label and
 * default flag. Each is a separate entry in Properties with a getter and a fluent setter that
 * returns this. Unlike the visuals, it carries no Bindable attributes.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.visual
{
    public class TemplateFile : Propertied
    {
        public TemplateFile() : 
            base("TemplateFile")
        {
        }

        public TemplateFile(PropertyCollection properties) : 
            base(properties)
        {
        }

        public string FileName()
        {
            // The literal key equals the nameof(FileName) the setter uses, so both reach the same
            // entry; the same holds for TemplateName.
            return Properties.String("FileName");
        }

        public TemplateFile FileName(string fileName)
        {
            Properties.String(nameof(FileName), fileName);

            return this;
        }

        public string TemplateName()
        {
            return Properties.String("TemplateName");
        }

        public TemplateFile TemplateName(string templateName)
        {
            Properties.String(nameof(TemplateName), templateName);

            return this;
        }

        public Guid Guid()
        {
            // Inside this class, Guid in an expression names the method group, so the type's Empty
            // member is reached as System.Guid.
            return Properties.GuidOrDefault(nameof(Guid), System.Guid.Empty).Value;
        }

        public TemplateFile Guid(Guid guid)
        {
            Properties.Guid(nameof(Guid), guid);

            return this;
        }

        public long Version()
        {
            // Passes 0 as the fallback for a missing version, and .Value then unwraps the nullable
            // result.
            return Properties.LongOrDefault(nameof(Version), 0).Value;
        }

        public TemplateFile Version(long version)
        {
            Properties.Long(nameof(Version), version);

            return this;
        }

        public string Label()
        {
            return Properties.String(nameof(Label));
        }

        public TemplateFile Label(string label)
        {
            Properties.String(nameof(Label), label);

            return this;
        }

        public bool IsDefault()
        {
            // Passes false as the fallback, so a template file is not default unless set.
            return Properties.BoolOrDefault(nameof(IsDefault), false).Value;
        }

        public TemplateFile IsDefault(bool isDefault)
        {
            Properties.Bool(nameof(IsDefault), isDefault);

            return this;
        }
    }
}

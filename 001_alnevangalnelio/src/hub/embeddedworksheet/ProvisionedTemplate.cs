/*
 * Property-backed record of a template provisioned to the server: each value lives under a fixed
 * key in the inherited Properties collection, and each setter returns the same instance so calls
 * can be chained. It carries a batch id, file name, template name and type, a file id and an array
 * of entity data.
 */
using System;
using alnevan.galnelio.property;
using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.hub.embeddedworksheet
{
    /// <summary>
    /// Defines a Propertied class for representing a template that has been
    /// provisioned to the server.
    /// </summary>
    public class ProvisionedTemplate : Propertied
    {
        public ProvisionedTemplate() : base ("ProvisionedTemplate"){}
        public ProvisionedTemplate(PropertyCollection properties) : base(properties) {}
      
        public String BatchId()
        {
            return Properties.String("BatchId");
        }
        
        public ProvisionedTemplate BatchId(String batchId)
        {
            Properties.String("BatchId", batchId);
            return this;
        }

        public String FileName()
        {
            return Properties.String("FileName");
        }

        public ProvisionedTemplate FileName(String fileName)
        {
            Properties.String("FileName", fileName);
            return this;
        }

        public String TemplateName()
        {
            return Properties.String("TemplateName");
        }

        public ProvisionedTemplate TemplateName(String templateName)
        {
            Properties.String("TemplateName", templateName);
            return this;
        }

        public String TemplateType()
        {
            return Properties.String("TemplateType");
        }

        public ProvisionedTemplate TemplateType(String templateType)
        {
            Properties.String("TemplateType", templateType);
            return this;
        }
        public Int64 TemplateFileId()
        {
            // An unset file id reads as 0, because 0 is passed as the default and .Value unwraps
            // it.
            return Properties.LongOrDefault("TemplateFileId", 0).Value;
        }

        public ProvisionedTemplate TemplateFileId(Int64 fileId)
        {
            Properties.Long("TemplateFileId", fileId);
            return this;
        }

        public EntityData [] EntityDatas()
        {
            // Entity data is stored under two keys, EntityDataStrings and EntityDataPack; the
            // getter and setter pass the same pair in the same order, and changing one without the
            // other would make stored data unreadable through this class.
            return Properties.EntityDatas("EntityDataStrings", "EntityDataPack");
        }

        public ProvisionedTemplate EntityDatas(EntityData[] entityDatas)
        {
            Properties.EntityDatas("EntityDataStrings", "EntityDataPack", entityDatas);
            return this;
        }
    }
}

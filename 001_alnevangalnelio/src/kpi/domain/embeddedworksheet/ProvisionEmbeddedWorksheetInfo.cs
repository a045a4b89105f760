/*
 * Property-bag request for provisioning an embedded worksheet template. It is built on Propertied,
 * and each value lives in its PropertyCollection under a fixed string key. Each value has a paired
 * getter and a fluent setter that returns this, so calls can be chained as in ProvisionTemplate.
 * The Guid and id getters pass Guid.Empty and 0 as fallbacks, while the string getters read the
 * key as stored.
 */
using System;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.kpi.domain.embeddedworksheet;



public class ProvisionEmbeddedWorksheetInfo : Propertied
{

    public Guid TemplateFileGuid()
    {
        // Guid.Empty is passed as the fallback, and .Value unwraps the result into a plain Guid.
        return Properties.GuidOrDefault("TemplateFileGuid", Guid.Empty).Value;
    }

    public ProvisionEmbeddedWorksheetInfo TemplateFileGuid(Guid guid)
    {
        Properties.Guid("TemplateFileGuid", guid);
        return this;
    }
        
        
    public Int64 TemplateFileId()
    {
        // 0 is passed as the fallback id for this key.
        return Properties.LongOrDefault("TemplateFileId", 0L).Value;
    }

    public ProvisionEmbeddedWorksheetInfo TemplateFileId(Int64 id)
    {
        Properties.Long("TemplateFileId", id);
        return this;
    }
        
    public String TemplateType()
    {
        return Properties.String("TemplateType");
    }

    public ProvisionEmbeddedWorksheetInfo TemplateType(string type)
    {
        Properties.String("TemplateType", type);
        return this;
    }


    public String TemplateName()
    {
        return Properties.String("TemplateName");
    }

    public ProvisionEmbeddedWorksheetInfo TemplateName(string name)
    {
        Properties.String("TemplateName", name);
        return this;
    }

    public string TemplateFileName()
    {
        return Properties.String("TemplateFileName");
    }

    public ProvisionEmbeddedWorksheetInfo TemplateFileName(string name)
    {
        Properties.String("TemplateFileName", name);
        return this;
    }
    public string BatchId()
    {
        return Properties.String("BatchId");
    }

    public ProvisionEmbeddedWorksheetInfo BatchId(string batchId)
    {
        Properties.String("BatchId", batchId);
        return this;
    }

    /// <summary>
    /// Entity data spans two keys, "EntityDataStrings" and "EntityDataPack". The setter below
    /// writes the same pair, so the names must stay in step.
    /// </summary>
    public EntityData[] EntityDatas()
    {
        return Properties.EntityDatas("EntityDataStrings", "EntityDataPack");
    }

    public ProvisionEmbeddedWorksheetInfo EntityDatas(EntityData[] entityDatas)
    {
        Properties.EntityDatas("EntityDataStrings", "EntityDataPack", entityDatas);
        return this;
    }


    /// <summary>
    /// Starts an empty collection and passes "ProvisionEmbeddedWorksheetInfo" to the Propertied
    /// base.
    /// </summary>
    public ProvisionEmbeddedWorksheetInfo() : base("ProvisionEmbeddedWorksheetInfo")
    {
    }

    /// <summary>
    /// Wraps an existing PropertyCollection, so the getters read whatever keys it already holds.
    /// </summary>
    public ProvisionEmbeddedWorksheetInfo(PropertyCollection properties) : base(properties)
    {
    }
}

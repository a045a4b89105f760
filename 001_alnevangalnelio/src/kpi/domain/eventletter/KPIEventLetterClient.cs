/*
 * Reads, saves and removes a project's event letter configuration, which is a list of document
 * templates. Routes start with "v1/" rather than the "host/" prefix used by the other clients.
 * EventLetterConfiguration keeps its templates in a public field that stays null until AddTemplate
 * first creates it. Each new EventLetterTemplate starts with an empty FileData and the Word
 * template type. Save posts the whole configuration, Remove posts no body, and both return the
 * configuration wrapped in DataResult.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using alnevan.galnelio.common;
using alnevan.galnelio.kpi.domain.file;
using alnevan.galnelio.portableview;

namespace alnevan.galnelio.kpi.domain.eventletter;

public class EventLetterConfiguration
{
    public long id { get; set; }
    public long partitionId { get; set; }
    /// <summary>
    /// Public field, not a property. It is null for a new instance until AddTemplate or the caller
    /// assigns it.
    /// </summary>
    public List<EventLetterTemplate> templates;

    public void AddTemplate(EventLetterTemplate template)
    {
        // Creates the list on first use, so the first AddTemplate call works on a fresh
        // configuration.
        templates ??= new List<EventLetterTemplate>();
        templates.Add(template);
    }
}

public class EventLetterTemplate
{
    public long id { get; set; }
    public long partitionId { get; set; }
    public string name { get; set; }
    public FileData fileData { get; set; }
    public PortableViewTemplateType templateType { get; set; }
    public bool isRemoved { get; set; }

    /// <summary>
    /// Defaults keep fileData non-null and templateType set to Word, unless the caller replaces
    /// them.
    /// </summary>
    public EventLetterTemplate()
    {
        fileData = new FileData();
        templateType = PortableViewTemplateType.Word;
    }

}

public class kpiEventLetterClient : kpiClient
{
    public kpiEventLetterClient(kpiDomainClient parent) : base(parent)
    {
    }

    public async Task<EventLetterConfiguration> GetConfiguration()
    {
        var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/eventletters/configuration");
        return await CreateServiceCall(route, 5)
            .Get<EventLetterConfiguration>();
    }

    public async Task<DataResult<EventLetterConfiguration>> SaveConfiguration(EventLetterConfiguration configuration)
    {
        var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/eventletters/configuration/save");

        return await CreateServiceCall(route, 5).Post<DataResult<EventLetterConfiguration>, EventLetterConfiguration>(
            configuration);
    }

    public async Task<DataResult<EventLetterConfiguration>> RemoveConfiguration()
    {
        var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/eventletters/configuration/remove");

        // Bodyless POST: the project in the route picks the configuration to remove.
        return await CreateServiceCall(route, 5).Post<DataResult<EventLetterConfiguration>>();
    }
}

/*
 * Request body that adds a reference to another entity. Both send flags default to true unless the
 * caller clears them.
 */
using alnevan.galnelio.kpi.domain.apps.activities;

namespace alnevan.galnelio.kpi.domain.entities;

public class AddReferenceRequest
{
    public long ReferencedEntityId { get; set; }
    public runEntityOutwardReferenceType ReferenceType { get; set; }
    public bool IncludeOnSend { get; set; } = true;
    public bool IncludeMarkupOnSend { get; set; } = true;
}

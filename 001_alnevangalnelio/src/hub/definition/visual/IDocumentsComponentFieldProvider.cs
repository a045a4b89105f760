/*
 * Exposes documents component fields through a read-only enumerable Fields property.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.hub.definition.visual;

public interface IDocumentsComponentFieldProvider
{
    IEnumerable<IDocumentsComponentField> Fields { get; }
}

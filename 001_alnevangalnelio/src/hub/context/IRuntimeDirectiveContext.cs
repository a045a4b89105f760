/*
 * Extends the runtime context for running directives, adding the event source, entry lists, a stop
 * flag, a persistence switch, metadata access and named entity stores. SetStore and GetStore share
 * one set of names for stored entity arrays.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.hub.directive;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.entityevents;

namespace alnevan.galnelio.hub.context {
  public interface IRuntimeDirectiveContext: IRuntimeContext, IDisposable {
    EntityData EventSource { get; }
    List<Entry> Entries { get; }
    List<Entry> AllEntries { get; }
    bool StopProcessing { get; }
    /// <summary>
    /// DisablePersistence is the one settable property here.
    /// </summary>
    bool DisablePersistence { get; set; }
    string ActionLabel { get; }

    EntityDataMetadata[] EntityDataMetadatas { get; }

    bool IsMetadataContext { get; }

    IDataProvider DataProvider { get; }

    bool UseMetadata(Directive directive);
    IEnumerable<long> NewEntities { get; }
    bool AddNewEntity(long id);
    void SetStore(string name, EntityData[] entityDatas);
    EntityData[] GetStore(string name);
  }
}

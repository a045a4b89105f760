/*
 * Carries the named arguments of one mapping context: the hub path, the From and To records, the
 * direction, the local mappings, the task and the two persist flags. The first constructor leaves
 * every one of these at its default. The second copies each of them from another instance, along
 * with the context and metadata providers it passes to the base.
 */
using System.Collections.Generic;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.hub.context
{
    /// <summary>
    /// Named arguments of a mapping context, as MappingContextBuilder collects them for
    /// IHubContextProvider.CreateContext&lt;IRuntimeMappingContext&gt;. The copy constructor lets a
    /// registered argument class be built from one of these.
    /// </summary>
    public class MappingContextArguments : RuntimeContextArguments
    {
        public HubPathInfo HubPathInfo { get; set; }
        public EntityData From { get; set; }
        public EntityData To { get; set; }
        public Direction Direction { get; set; }
        public bool DisableResolveTo { get; set; }
        public IEnumerable<Mapping> Mappings { get; set; }
        public string Task { get; set; }
        public bool PersistTo { get; set; }
        public bool PersistMap { get; set; }

        public MappingContextArguments(IHubContextProvider contextProvider, IHubContextMetadataProvider metadataProvider)
            : base(contextProvider, metadataProvider)
        {
        }

        /// <summary>
        /// Copies references, not contents. The From and To records and the Mappings sequence are
        /// shared with the source, so a change made through either instance shows in both.
        /// </summary>
        public MappingContextArguments(MappingContextArguments arguments)
            : base(arguments.ContextProvider, arguments.MetadataProvider)
        {
            HubPathInfo = arguments.HubPathInfo;
            From = arguments.From;
            To = arguments.To;
            Direction = arguments.Direction;
            DisableResolveTo = arguments.DisableResolveTo;
            Mappings = arguments.Mappings;
            Task = arguments.Task;
            PersistTo = arguments.PersistTo;
            PersistMap = arguments.PersistMap;
        }
    }
}

/*
 * Builds a MappingContextArguments step by step. Each setter writes one value into a single shared
 * instance and returns the builder, so calls chain in any order. Map() only sets PersistTo.
 * RegisterMapHub() sets PersistMap and returns that same instance rather than a copy, so it
 * belongs at the end of the chain.
 */
using System.Collections.Generic;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.hub.context
{
    /// <summary>
    /// Fluent form of the arguments of a nested mapping context, started by
    /// ContextFactory.ModelContext.Mapping(contextProvider). Map() has the run write into To, and
    /// RegisterMapHub() has it record the HubMap link and hands back the finished arguments.
    /// </summary>
    public class MappingContextBuilder
    {
        /// <summary>
        /// One instance serves the builder's whole life, and every call changes it. Calls made on
        /// the builder after RegisterMapHub still change the arguments already handed out.
        /// </summary>
        private readonly MappingContextArguments _arguments;

        public MappingContextBuilder(IHubContextProvider contextProvider)
        {
            // The metadata provider stays null until MetadataProvider() is called.
            _arguments = new MappingContextArguments(contextProvider, null);
        }

        public MappingContextBuilder MetadataProvider(IHubContextMetadataProvider metadataProvider)
        {
            _arguments.MetadataProvider = metadataProvider;
            return this;
        }

        public MappingContextBuilder HubPathInfo(HubPathInfo hubPathInfo)
        {
            _arguments.HubPathInfo = hubPathInfo;
            return this;
        }

        public MappingContextBuilder From(EntityData from)
        {
            _arguments.From = from;
            return this;
        }

        public MappingContextBuilder To(EntityData to)
        {
            _arguments.To = to;
            return this;
        }

        public MappingContextBuilder Direction(Direction direction)
        {
            _arguments.Direction = direction;
            return this;
        }

        public MappingContextBuilder DisableResolveTo(bool disableResolveTo)
        {
            _arguments.DisableResolveTo = disableResolveTo;
            return this;
        }

        /// <summary>
        /// Stores the sequence itself as Mappings, without enumerating it.
        /// </summary>
        public MappingContextBuilder LocalMapping(IEnumerable<Mapping> mappings)
        {
            _arguments.Mappings = mappings;
            return this;
        }

        public MappingContextBuilder Task(string task)
        {
            _arguments.Task = task;
            return this;
        }

        public MappingContextBuilder Map()
        {
            _arguments.PersistTo = true;
            return this;
        }

        public MappingContextArguments RegisterMapHub()
        {
            _arguments.PersistMap = true;
            return _arguments;
        }
    }
}

/*
 * Configures a document task command. The command text and the document task name are strings
 * under literal keys. An optional return Mapper is kept both as a cached object and as its
 * property collection under the ReturnMapper key. onPropertiesSet rebuilds the cached Mapper from
 * that key, so reads after loading and after setting agree.
 */
using alnevan.galnelio.hub.definition.mapper;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class DocumentTaskCommandDirective : Directive, IBuild
    {
        internal static class Names
        {
            public const string DocumentTaskCommand = "DocumentTaskCommand";
        }

        [Bindable(true)]
        public string Command()
        {
            return Properties.String("Command");
        }

        public DocumentTaskCommandDirective Command(string command)
        {
            Properties.String("Command", command);
            return this;
        }

        [Bindable(true)]
        public Mapper ReturnMapper()
        {
            return _returnMapper;
        }

        /// <summary>
        /// Stores the mapper's own properties under ReturnMapper and caches the instance; a null
        /// mapper passes null as the value and clears the cache.
        /// </summary>
        public DocumentTaskCommandDirective ReturnMapper(Mapper returnMapper)
        {
            Properties.Properties("ReturnMapper", returnMapper?.Properties);
            _returnMapper = returnMapper;
            return this;
        }

        [Bindable(true)]
        public string DocumentTask()
        {
            return Properties.String("DocumentTask");
        }

        public DocumentTaskCommandDirective DocumentTask(string documentTask)
        {
            Properties.String("DocumentTask", documentTask);
            return this;
        }

        public DocumentTaskCommandDirective() : base("DocumentTaskCommand" ) { }
        public DocumentTaskCommandDirective(PropertyCollection properties) : base( properties ) { }

        /// <summary>
        /// Empty IBuild implementation, since this directive has no lazily created child to
        /// prepare.
        /// </summary>
        public void Prepare()
        {
        }

        /// <summary>
        /// Passes the whole ReturnMapper collection to the Mapper constructor; with no such key the
        /// cache is left unchanged.
        /// </summary>
        protected override void onPropertiesSet()
        {
            var map = Properties.Properties("ReturnMapper");
            if (map != null)
                _returnMapper = new Mapper(map);
        }

        Mapper _returnMapper;
    }
}

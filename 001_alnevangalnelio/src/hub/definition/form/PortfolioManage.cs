/*
 * A form holding an ordered list of document types and an optional launch icon. The list is built
 * lazily: the getter returns a shared empty list until an add call or prepare creates the
 * DocumentTypes property collection. onPropertiesSet rebuilds the list from stored properties
 * after loading. culturize runs the base form first and then localizes each document type.
 */
using alnevan.galnelio.app.launch;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.variable;
using alnevan.galnelio.property;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.form
{
    [Bindable(true)]
    public class PortfolioManage : Form<PortfolioManage>
    {
        /// <summary>
        /// Stays null until a document type is added, prepare runs, or loaded properties contain a
        /// DocumentTypes entry.
        /// </summary>
        private PropertiedCollection<PortfolioManageDocumentType> _documentTypes = null;

        [Bindable(true)]
        public IOrdered<PortfolioManageDocumentType> DocumentTypes()
        {
            var documentTypes = _documentTypes;
            // Reading never creates storage, so an empty result does not mean a DocumentTypes
            // entry exists.
            return documentTypes == null ? OrderedHelper<PortfolioManageDocumentType>.Empty : documentTypes;
        }

        public PortfolioManage DocumentTypes(IEnumerable<PortfolioManageDocumentType> documentTypes)
        {
            createDocumentTypes();
            _documentTypes.AddRange(documentTypes);
            return this;
        }
        public PortfolioManage DocumentType(PortfolioManageDocumentType documentType)
        {
            createDocumentTypes();
            _documentTypes.Add(documentType);
            return this;
        }

        /// <summary>
        /// Creates the collection only once, so repeated add calls append to the same list instead
        /// of replacing it.
        /// </summary>
        private void createDocumentTypes()
        {
            if (_documentTypes == null)
            {
                _documentTypes = new PropertiedCollection<PortfolioManageDocumentType>(Properties.New(Names.DocumentTypes));
            }
        }

        [Bindable(true)]
        public LaunchTargetIcon? Icon()
        {
            // When TryEnum fails, for example because no Icon is stored, the result is null rather
            // than a default enum value.
            if (!Properties.TryEnum(Names.Icon, out LaunchTargetIcon enumIcon))
                return default(LaunchTargetIcon?);

            return enumIcon;
        }

        public PortfolioManage Icon(LaunchTargetIcon icon)
        {
            Properties.Enum(Names.Icon, icon);
            return this;
        }

        public PortfolioManage()
            : base("PortfolioManage")
        {
        }

        public PortfolioManage(PropertyCollection properties)
            : base(properties)
        {
        }

        protected override void culturize(Func<string, string> tokenizer)
        {
            base.culturize(tokenizer);

            foreach (PortfolioManageDocumentType documentType in DocumentTypes())
            {
                documentType.Culturize(tokenizer);
            }
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // Unlike the add path, this sets the list back to null when the loaded properties have
            // no DocumentTypes entry.
            _documentTypes = Properties.Properties(Names.DocumentTypes)?.ToPropertiedCollection<PortfolioManageDocumentType>(null);
        }

        protected override void prepare()
        {
            base.prepare();
            createDocumentTypes();
        }

        private static class Names
        {
            public const string DocumentTypes = "DocumentTypes";
            public const string Icon = "Icon";
        }
    }
}

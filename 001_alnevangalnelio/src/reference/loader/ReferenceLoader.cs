/*
 * Reads and writes the XML form of a Reference, including its source file, source and reference
 * entity sets, and composite items. The two constructors differ only in the plural element name
 * used for lists. createFromXml reads the scalar fields by name, then any optional children, then
 * rebuilds Items through the shared composite-item loader; createXml writes the same children
 * under the same wrapper names. Nested references inside composite items go back through a new
 * ReferenceLoader, so the two loaders recurse into each other for nested structures.
 */
using System.Text;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.@file;
using alnevan.galnelio.@file.loader;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.file;
using alnevan.galnelio.loader;
using System.Xml.Linq;
using static alnevan.galnelio.reference.loader.ReferenceXNames;
using Xml = alnevan.galnelio.reference.loader.ReferenceXml;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using alnevan.galnelio.hub;

namespace alnevan.galnelio.reference.loader
{
    public class ReferenceLoader : LoaderBase<Reference>
    {
		/// <summary>
		/// Created once per ReferenceLoader in each constructor and reused for every Items list
		/// this loader reads or writes.
		/// </summary>
		private CompositeReferenceItemLoader _itemLoader;

        public ReferenceLoader(SessionInstance session)
            : base(Xml.Reference, "References")
        {
            Session = session;
			_itemLoader = new CompositeReferenceItemLoader(session);
        }

		public ReferenceLoader(SessionInstance session, string pluralName)
			: base(Xml.Reference, pluralName)
        {
            Session = session;
            _itemLoader = new CompositeReferenceItemLoader(session);
        }

        protected override void createFromXml(XElement referenceXml, Reference reference)
        {
            var keyXml = referenceXml.Element(Xml.Key);
            if (keyXml != null)
            {
                reference.Key = new EntityKeyLoader().CreateFromXml(keyXml);
            }
            reference.ClientId = referenceXml.GetString(XClientId);
            reference.Description = referenceXml.GetString(XDescription);
            // DisplayValue is taken from the Description element rather than computed, and
            // createXml writes no separate display value.
            reference.DisplayValue = referenceXml.GetString(XDescription);
			reference.IncludeOnSend = referenceXml.GetBool(XIncludeOnSend);
			reference.IncludeMarkupOnSend = referenceXml.GetBool(XIncludeMarkupOnSend);
			reference.OriginalInstanceId = referenceXml.GetInt(XOriginalInstanceId);
			reference.SourceLastUpdated = referenceXml.GetDateTime(XSourceLastUpdated);
			reference.ReferenceType = referenceXml.GetString(XReferenceType);
			reference.IsComposite = referenceXml.GetBool(XIsComposite);
			reference.IsCurrent = referenceXml.GetBool(XIsCurrent);
            reference.IsRemoved = referenceXml.GetBool(XIsRemoved);
			reference.CompositeRequiresRender = referenceXml.GetBool(XCompositeRequiresRender);
			reference.IsTemplate = referenceXml.GetBool(XIsTemplate);
			reference.CreateSource = referenceXml.GetString(XCreateSource);
			reference.CreatorDomainKey = referenceXml.GetString(XCreatorDomainKey);
			reference.Identifier = referenceXml.GetGuid(XIdentifier);
			reference.Id = referenceXml.GetLong(XId);

			// The explicit false default means XML without this element reads as a regular
			// reference, not a document source.
			reference.IsDocumentSource = referenceXml.GetBool(XIsDocumentSource, false);

            // SourceFile is set only when both the SourceFile wrapper and its inner FileItem
            // element exist.
            var fileXml = referenceXml.Element(XSourceFile);
            if (fileXml != null)
            {
                var fileLoader = new FileItemLoader();
                var fileItemXml = fileXml.Element(Xml.FileItem);
                if (fileItemXml != null)
                {
                    reference.SourceFile = fileLoader.CreateFromXml(fileItemXml);
                }
            }

	        // The source entity is stored as an entity set nested inside the SourceEntity wrapper,
	        // and the reference entity below follows the same layout.
	        var sourceEntityXml = referenceXml.Element(XSourceEntity);
	        if (sourceEntityXml != null)
	        {
				var entitySetLoader = new EntitySetLoader(Session);
				var entitySetXml = sourceEntityXml.Element(Xml.EntitySet);
				reference.SourceEntity = entitySetLoader.CreateFromXml(entitySetXml);
	        }

	        var referenceEntityXml = referenceXml.Element(XReferenceEntity);
	        if (referenceEntityXml != null)
	        {
				var entitySetLoader = new EntitySetLoader(Session);
				var entitySetXml = referenceEntityXml.Element(Xml.EntitySet);
				reference.ReferenceEntity = entitySetLoader.CreateFromXml(entitySetXml);
	        }
            
            //Clear out items, we don't want to get the singular items in the collection AND the composite items.
            reference.Items.Clear();
            // Items is filled only from this composite list, so after reading it holds exactly the
            // items in the XML.
            var itemsXml = referenceXml.Element(XCompositeReferenceItems);
            var referenceItems = _itemLoader.CreateListFromXml(itemsXml);
			foreach (var referenceItem in referenceItems)
            {
                reference.Items.Add(referenceItem);
            }
        }


        protected override void createXml(Reference reference, XElement referenceXml)
        {
            // An empty key is left out, which the reader handles by leaving the existing key in
            // place.
            if (reference.Key != null && !reference.Key.IsEmpty())
            {
                referenceXml.Add(new EntityKeyLoader().CreateXml(reference.Key));
            }
            referenceXml.SetValue(XClientId, reference.ClientId);
            referenceXml.SetValue(XDescription, reference.Description);
			referenceXml.SetValue(XIncludeOnSend, reference.IncludeOnSend);
			referenceXml.SetValue(XIncludeMarkupOnSend, reference.IncludeMarkupOnSend);
			referenceXml.SetValue(XOriginalInstanceId, reference.OriginalInstanceId);
			referenceXml.SetValue(XSourceLastUpdated, reference.SourceLastUpdated);
			referenceXml.SetValue(XReferenceType, reference.ReferenceType);
			referenceXml.SetValue(XIsComposite, reference.IsComposite);
			referenceXml.SetValue(XIsCurrent, reference.IsCurrent);
			referenceXml.SetValue(XIsRemoved, reference.IsRemoved);
			referenceXml.SetValue(XCompositeRequiresRender, reference.CompositeRequiresRender);
			referenceXml.SetValue(XIsTemplate, reference.IsTemplate);
			referenceXml.SetValue(XCreateSource, reference.CreateSource);
			referenceXml.SetValue(XCreatorDomainKey, reference.CreatorDomainKey);
			referenceXml.SetValue(XIdentifier, reference.Identifier);
			referenceXml.SetValue(XId, reference.Id);
			referenceXml.SetValue(XIsDocumentSource, reference.IsDocumentSource);

			// The file item is wrapped in a SourceFile element so the reader's two-level lookup
			// finds it.
			if (reference.SourceFile != null)
            {
                var fileLoader = new FileItemLoader();
                var fileXml = new XElement(XSourceFile);
                fileXml.Add(fileLoader.CreateXml(reference.SourceFile, Xml.FileItem));
                referenceXml.Add(fileXml);
            }
	        // Whether the source and reference entity sets are written depends on HasEntity and
	        // IsReference, and each set goes under the wrapper name the reader looks for.
	        if (reference.HasEntity)
	        {
				var entitySetLoader = new EntitySetLoader(Session);
				var sourceEntityXml = new XElement(XSourceEntity);
				sourceEntityXml.Add(entitySetLoader.CreateXml(reference.SourceEntity));
				referenceXml.Add(sourceEntityXml);
	        }

	        if (reference.IsReference)
	        {
				var entitySetLoader = new EntitySetLoader(Session);
				var referenceEntityXml = new XElement(XReferenceEntity);
				referenceEntityXml.Add(entitySetLoader.CreateXml(reference.ReferenceEntity));
				referenceXml.Add(referenceEntityXml);
	        }

			// Items are written under the same CompositeReferenceItems name that createFromXml
			// reads.
			if (reference.Items != null)
			{
                referenceXml.Add(_itemLoader.CreateListXml(reference.Items, XCompositeReferenceItems));
			}
        }
    }
}

/*
 * Reads and writes the XML form of a composite reference item under the element names
 * CompositeReferenceItem and CompositeReferenceItems. createFromXml fills the item's key and
 * scalar fields and hands any nested Reference element to a new ReferenceLoader; createXml writes
 * the same fields and nests that loader's output. ReferenceLoader in turn owns one of these
 * loaders for its Items, so references and composite items can nest through each other. The stored
 * Session is passed to every nested loader.
 */
using System.Xml.Linq;
using static alnevan.galnelio.reference.loader.ReferenceXNames;
using Xml = alnevan.galnelio.reference.loader.ReferenceXml;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.reference.loader
{
    public class CompositeReferenceItemLoader : LoaderBase<CompositeReferenceItem>
    {
        public CompositeReferenceItemLoader(SessionInstance session)
            : base("CompositeReferenceItem", "CompositeReferenceItems")
        {
            Session = session;
        }

        protected override void createFromXml(XElement referenceXml, CompositeReferenceItem reference)
        {
            var keyXml = referenceXml.Element(Xml.Key);
            if (keyXml != null)
            {
                // The key is replaced only when a Key element is present; otherwise the item keeps
                // whatever key it already had.
                reference.Key = new EntityKeyLoader().CreateFromXml(keyXml);
            }
            reference.ClientId = referenceXml.GetString(XClientId);
            reference.DisplayOrder = referenceXml.GetInt(XDisplayOrder);
            reference.IncludeInComposite = referenceXml.GetBool(XIncludeInComposite);
            reference.ReferenceOriginalInstanceId = referenceXml.GetInt(XReferenceOriginalInstanceId);
            reference.IsChildReference = referenceXml.GetBool(XIsChildReference);
            var referenceElement = referenceXml.Element(XReference);
            if (referenceElement != null)
            {
                var loader = new ReferenceLoader(Session);
                reference.ItemReference = loader.CreateFromXml(referenceElement);
            }
        }


        protected override void createXml(CompositeReferenceItem reference, XElement referenceXml)
        {
            // A null or empty key is not written, so reading that XML back leaves the key to the
            // case above.
            if (reference.Key != null && !reference.Key.IsEmpty())
            {
                referenceXml.Add(new EntityKeyLoader().CreateXml(reference.Key));
            }
            referenceXml.SetValue(XClientId, reference.ClientId);
            referenceXml.SetValue(XDisplayOrder, reference.DisplayOrder);
            referenceXml.SetValue(XReferenceOriginalInstanceId, reference.ReferenceOriginalInstanceId);
            referenceXml.SetValue(XIncludeInComposite, reference.IncludeInComposite);
            referenceXml.SetValue(XIsChildReference, reference.IsChildReference);
            // A nested reference element is written only when an ItemReference exists, matching
            // the null check on read.
            if (reference.ItemReference != null)
            {
                var itemLoader = new ReferenceLoader(Session);
                referenceXml.Add(itemLoader.CreateXml(reference.ItemReference));
            }
        }
        
    }
}

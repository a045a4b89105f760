/*
 * Reads SaveResult objects from XML; writing is not supported. The Id and the common result fields
 * are read first. The returned entity set is copied in only when the result has no errors, while
 * Entries are read whether or not there are errors.
 */
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.hub.directive;
using alnevan.galnelio.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.service.save.loader
{
    public class SaveResultLoader : LoaderBase<SaveResult>
    {
        public SaveResultLoader(SessionInstance session)
            : base("Save", "Saves")
        {
        }

        protected override void createFromXml(XElement saveResultXml, SaveResult saveResult)
        {
            saveResult.Id = saveResultXml.GetString("Id");

            ResultHelper.FillResult(saveResultXml, saveResult);
            if (!saveResult.HasErrors)
            {
                var entitySetXml = saveResultXml.Element("EntitySet");
                if (entitySetXml != null)
                {
                    var entitySetLoader = new EntitySetLoader(Session);
                    // CopyFrom fills the EntitySet the result already holds instead of replacing
                    // it, so the result must come with one.
                    saveResult.EntitySet.CopyFrom(entitySetLoader.CreateFromXml(entitySetXml), true, true);
                }
            }

            var entriesXml = saveResultXml.Element("Entries");
            if (entriesXml != null)
            {
                // Entries wraps the raw Entries element in a PropertyCollection, without
                // converting each entry separately here.
                var entryCollection = new EntryCollection(new PropertyCollection(entriesXml, "", null, null));
                saveResult.Entries = entryCollection;
            }

        }

        /// <summary>
        /// Save results only come from the service, as execute results do; none is written.
        /// </summary>
        protected override void createXml(SaveResult saveResult, XElement saveResultXml)
        {
            throw new System.NotSupportedException();
        }

    }

}

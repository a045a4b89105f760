/*
 * Reads and writes a LoadDefaultsResult, which holds an optional EntityDefaultContext and an
 * optional EntitySet, each stored as a child element of the same name and handed to its own
 * loader. A missing child leaves the property as it is on read, and a null property writes no
 * child.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;

namespace alnevan.galnelio.entity.loader
{
    public class LoadDefaultsResultLoader : LoaderBase<LoadDefaultsResult>
    {
        /// <summary>
        /// Built once with a null session and shared by all instances, whereas the EntitySetLoader
        /// is built inside each call with this loader's Session.
        /// </summary>
        private static EntityDefaultContextLoader _entityDefaultContextLoader;

        static LoadDefaultsResultLoader()
        {
            _entityDefaultContextLoader = new EntityDefaultContextLoader(null);
        }

        public LoadDefaultsResultLoader( SessionInstance session) : base("LoadDefaultsResult", "LoadDefaultsResults", session)
        {
        }

        override protected void createFromXml(XElement loadDefaultsResultXml, LoadDefaultsResult loadDefaultsResult)
        {
            var entityDefaultContextXml = loadDefaultsResultXml.Element("EntityDefaultContext");
            if (entityDefaultContextXml != null)
            {
                loadDefaultsResult.EntityDefaultContext = _entityDefaultContextLoader.CreateFromXml(entityDefaultContextXml);
            }

            var entitySetXml = loadDefaultsResultXml.Element("EntitySet");
            if (entitySetXml != null)
            {
                // Uses the Session this loader was constructed with, the same one createXml passes
                // when writing.
                var entitySetLoader = new EntitySetLoader(Session);
                loadDefaultsResult.EntitySet = entitySetLoader.CreateFromXml(entitySetXml);
            }
        }

        override protected void createXml(LoadDefaultsResult loadDefaultsResult, XElement loadDefaultsResultXml)
        {
            if (loadDefaultsResult.EntityDefaultContext != null)
            {
                loadDefaultsResultXml.Add(_entityDefaultContextLoader.CreateXml(loadDefaultsResult.EntityDefaultContext, ("EntityDefaultContext")));
            }
            if (loadDefaultsResult.EntitySet != null)
            {
                var entitySetLoader = new EntitySetLoader(Session);
                loadDefaultsResultXml.Add(entitySetLoader.CreateXml(loadDefaultsResult.EntitySet, "EntitySet"));
            }

        }


    }
}

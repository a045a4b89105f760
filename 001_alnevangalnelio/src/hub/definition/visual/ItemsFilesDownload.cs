/*
 * Describes a files-download action with a file path and a single Where condition. The condition
 * is cached in a ConditionCollection over a child property collection named "Where". The setter
 * replaces it and creates that child on first use, and onPropertiesSet restores the cache when the
 * action is built from existing properties.
 */
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using System.Linq;

namespace alnevan.galnelio.hub.definition.visual
{
    public class ItemsFilesDownload : Propertied
    {
        private ConditionCollection _where;

        public string FilePath()
        {
            return Properties.String(Names.FilePath);
        }

        public ItemsFilesDownload FilePath(string filePath)
        {
            Properties.String(Names.FilePath, filePath);

            return this;
        }

        public Condition Where()
        {
            // Null when no condition collection exists; otherwise its first condition, or null
            // when the collection is empty.
            var where = _where;

            if(where == null)
            {
                return null;
            }

            return where.FirstOrDefault();
        }

        public ItemsFilesDownload Where(Condition where)
        {
            // The old condition is cleared first, so Where(null) removes it and a new condition
            // replaces it rather than adding a second one.
            _where?.Clear();

            if(where != null)
            {
                if (_where == null)
                {
                    _where = new ConditionCollection(Properties.New(Names.Where));
                }

                _where.Add(where);
            }

            return this;
        }

        public ItemsFilesDownload()
            : base(Names.FilesDownload)
        { 
        }

        public ItemsFilesDownload(PropertyCollection properties)
            : base(properties)
        { 
        }

        /// <summary>
        /// Wraps a stored Where child after base handling so a loaded condition can be read through
        /// Where().
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var where = Properties.Properties(Names.Where);

            if (where != null)
            {
                _where = new ConditionCollection(where);
            }
        }

        public static class Names
        {
            public const string FilesDownload = "FilesDownload";
            public const string Where = "Where";
            public const string FilePath = "FilePath";
        }
    }
}

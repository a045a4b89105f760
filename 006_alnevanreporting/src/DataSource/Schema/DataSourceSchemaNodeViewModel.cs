/*
 * Base for schema tree nodes. It reads the name and label from the wrapped node and builds the
 * dotted paths by walking up the parents each time they are read.
 */
using alnevan.galnelio.datasource.schema;
using alnevan.galnelio.workspace;

namespace alnevan.reporting.DataSource.Schema
{
    public abstract class DataSourceSchemaNodeViewModel : ReportingBaseViewModel
    {
        private readonly DataSourceSchemaNode _node;

        public string Name => _node.Name;
        public string Label => _node.Label;
        public DataSourceSchemaObjectViewModel Parent { get; private set; }

        /// <summary>
        /// The root has no parent and returns null, so its children start the path. For example,
        /// root → object "Person" → attribute "Name" gives "Person" for the object and
        /// "Person.Name" for the attribute.
        /// </summary>
        public string Path
        {
            get
            {
                if (Parent == null)
                {
                    return null;
                }

                return Parent.Path == null ? Name : $"{Parent.Path}.{Name}";
            }
        }

        /// <summary>
        /// Works like Path but joins labels instead of names.
        /// </summary>
        public string DisplayPath
        {
            get
            {
                if (Parent == null)
                {
                    return null;
                }

                return Parent.DisplayPath == null ? Label : $"{Parent.DisplayPath}.{Label}";
            }
        }

        public DataSourceSchemaNodeViewModel(DataSourceSchemaNode node, DataSourceSchemaObjectViewModel parent)
        {
            _node = node;
            Parent = parent;
        }
    }
}

/*
 * Wraps a schema object and builds view models for its whole subtree in the constructor. Each
 * child object recursively builds its own children, and every child gets this instance as its
 * parent.
 */
using System.Collections.ObjectModel;
using System.Linq;
using alnevan.galnelio.datasource.schema;

namespace alnevan.reporting.DataSource.Schema
{
    public sealed class DataSourceSchemaObjectViewModel : DataSourceSchemaNodeViewModel
    {
        private readonly DataSourceSchemaObject _object;
        private readonly ObservableCollection<DataSourceSchemaNodeViewModel> _nodes;

        public bool IsOneToOne => _object.IsOneToOne;
        public string LinkedEntityDef => _object.LinkedEntityDef;
        public ObservableCollection<DataSourceSchemaNodeViewModel> Nodes => _nodes;

        public DataSourceSchemaObjectViewModel(DataSourceSchemaObject @object, DataSourceSchemaObjectViewModel parent) : base(@object, parent)
        {
            _object = @object;
            // A null node list is treated as empty, so the object simply has no children.
            var nodes = _object.Nodes ?? Enumerable.Empty<DataSourceSchemaNode>();
            // The ObservableCollection constructor enumerates the Select at once, so the full
            // subtree exists before this constructor returns.
            _nodes = new ObservableCollection<DataSourceSchemaNodeViewModel>(
                nodes.Select<DataSourceSchemaNode, DataSourceSchemaNodeViewModel>(n =>
                {
                    switch (n)
                    {
                        case DataSourceSchemaObject objectNode:
                            return new DataSourceSchemaObjectViewModel(objectNode, this);
                        case DataSourceSchemaAttribute attributeNode:
                            return new DataSourceSchemaAttributeViewModel(attributeNode, this);
                        // Any node that is neither an object nor an attribute stops construction
                        // with InvalidOperationException.
                        default:
                            throw new System.InvalidOperationException();
                    }
                }));
        }
    }
}

/*
 * Collects select entries, including nested entity selects, into a SelectBuilderSource that
 * DataSourceBuilder.Select(SelectBuilder) later copies. A stack tracks which entity selects are
 * open. While the stack is empty, selects go to the source's top-level list, which replaces
 * earlier entries with the same name. Otherwise they go into the Attributes of the innermost open
 * entity, with no deduplication. Each BeginEntity must be matched by one EndEntity, or later
 * selects keep nesting under the still-open entity.
 */
namespace alnevan.galnelio.data.builder
{
    using System;
    using System.Collections.Generic;

    public class SelectBuilder
    {


        private SelectBuilderSource _source;
        public SelectBuilderSource Source
        {
            get { return _source; }
            set { _source = value; }

        }

        /// <summary>
        /// Entity selects opened by BeginEntity and not yet closed. The top of the stack receives
        /// nested selects.
        /// </summary>
        private Stack<Select> _buildList;

        public SelectBuilder(SelectBuilderSource source)
        {
            this.Source = source;
            this._buildList = new Stack<Select>();
        }

        public SelectBuilder Select(string attribute)
        {
            if (_buildList.Count == 0)
            {
                Source.AddSelect(attribute);
            }
            else
            {
                _buildList.Peek().Attributes.Add(new Select() { Name = attribute });
            }
            return this;

        }
        /// <summary>
        /// Casts the array so the call binds to the IEnumerable overload instead of recursing into
        /// this one.
        /// </summary>
        public SelectBuilder Select(params string[] attributes)
        {
            return this.Select((IEnumerable<string>)attributes);
        }

        public SelectBuilder Select(IEnumerable<string> attributes)
        {
            if (_buildList.Count == 0)
            {
                foreach (string attribute in attributes)
                {
                    Source.AddSelect(attribute);
                }
            }
            else
            {
                Select dsSelect = _buildList.Peek();
                foreach (string attribute in attributes)
                {
                    dsSelect.Attributes.Add(new Select() { Name = attribute });
                }
            }
            return this;
        }

   
        public SelectBuilder SelectAliased(String name, string alias)
        {
            if (_buildList.Count == 0)
            {
                Source.AddSelect(new Select() { Name = name, Alias = alias });
            }
            else
            {
                _buildList.Peek().Attributes.Add(new Select() { Name = name, Alias = alias });
            }
            return this;
        }

        /// <summary>
        /// Each alias is built as alias + "." + attribute. For example, alias "c" with attributes
        /// "Name" and "Id" gives aliases "c.Name" and "c.Id", while the names stay "Name" and "Id".
        /// </summary>
        public SelectBuilder SelectWithAlias(string alias, params string[] attributes)
        {

            if (_buildList.Count == 0)
            {
                foreach (string attribute in attributes)
                {
                    Source.AddSelect(new Select() { Name = attribute, Alias = string.Format("{0}.{1}", alias, attribute) });
                }
            }
            else
            {
                Select dsSelect = _buildList.Peek();
                foreach (string attribute in attributes)
                {
                    dsSelect.Attributes.Add(new Select() { Name = attribute, Alias = string.Format("{0}.{1}", alias, attribute) });
                }
            }
            return this;
        }

        /// <summary>
        /// Opens the entity, lets the callback add nested selects, then closes the entity. If the
        /// callback throws, EndEntity is skipped and the entity stays on the stack.
        /// </summary>
        public SelectBuilder Entity(string attribute, Action<SelectBuilder> selection) {
            BeginEntity(attribute);
            if (selection != null)
            {
                selection(this);
            }
            this.EndEntity();
            return this;
        }

        /// <summary>
        /// Uses the attribute as both path and alias, with an empty linked entity definition.
        /// </summary>
        public SelectBuilder BeginEntity(string attribute)
        {
            return BeginEntity(attribute, attribute, string.Empty);
        }

        public SelectBuilder BeginEntity(string path, string alias)
        {
            return BeginEntity(path, alias, string.Empty);
        }

        /// <summary>
        /// The new select is attached to its parent (or to the top level) before it is pushed, so
        /// it appears in the tree even if it is never closed.
        /// </summary>
        public SelectBuilder BeginEntity(string path, string alias, string linkedEntityDefName)
        {
            Select newDSSelect = new Select() { Name = path, Alias = alias, LinkedEntityDef = linkedEntityDefName };
            if (_buildList.Count == 0)
            {
                Source.AddSelect(newDSSelect);
            }
            else
            {
                this._buildList.Peek().Attributes.Add(newDSSelect);
            }
            _buildList.Push(newDSSelect);
            return this;
        }

        /// <summary>
        /// Stack.Pop throws InvalidOperationException when no entity is open, so each call must
        /// match an earlier BeginEntity.
        /// </summary>
        public SelectBuilder EndEntity()
        {
            this._buildList.Pop();
            return this;
        }


    }
}

/*
 * A named group of Selects, with reference, qualifier and mode settings, that a Select can carry
 * in its SelectTemplate property. The Loader attribute links the class to SelectTemplateLoader for
 * XML reading and writing. The copy constructor and Select's copy constructor call each other, so
 * copying either one copies the whole nested tree.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.data
{
    /// <summary>
    /// Selection of data from a <c>DataSourceCriteria</c>.
    /// </summary>
    [Loader(typeof(SelectTemplateLoader))]
    public class SelectTemplate
    {

        private string _name;

        private string _ref;

        private string _nameQualifier;

        private string _aliasQualifier;

        private DefaultModeType _defaultMode;

        private WorkflowContextModeType _workflowContextMode;

        /// <summary>
        /// Null until the Select getter runs or a copy is made from a non-empty template.
        /// </summary>
        private List<Select> _select;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Ref
        {
            get { return _ref; }
            set { _ref = value; }
        }

        public string NameQualifier
        {
            get { return _nameQualifier; }
            set { _nameQualifier = value; }
        }

        public string AliasQualifier
        {
            get { return _aliasQualifier; }
            set { _aliasQualifier = value; }
        }

        public DefaultModeType DefaultMode
        {
            get { return _defaultMode; }
            set { _defaultMode = value; }
        }

        public WorkflowContextModeType WorkflowContextMode
        {
            get { return _workflowContextMode; }
            set { _workflowContextMode = value; }
        }

        /// <summary>
        /// Created on first read, so callers can add Selects without a null check; assigning null
        /// only lasts until the next read.
        /// </summary>
        public List<Select> Select
        {
            get
            {
                if (_select == null)
                {
                    _select = new List<Select>();
                }
                return _select;
            }
            set { _select = value; }
        }

        public SelectTemplate() { }

        /// <summary>
        /// The source must not be null. Only the string and enum settings are assigned directly.
        /// </summary>
        public SelectTemplate(SelectTemplate selectTemplate)
        {
            this.Name = selectTemplate.Name;
            this.Ref = selectTemplate.Ref;
            this.NameQualifier = selectTemplate.NameQualifier;
            this.AliasQualifier = selectTemplate.AliasQualifier;
            this.DefaultMode = selectTemplate.DefaultMode;
            this.WorkflowContextMode = selectTemplate.WorkflowContextMode;
            // A null or empty source list leaves the copy's field null. Otherwise each entry is
            // rebuilt with Select's copy constructor, which in turn copies any template a Select
            // carries.
            if (selectTemplate._select != null && selectTemplate._select.Any())
            {
                _select = new List<Select>();
                foreach (Select select in selectTemplate._select)
                {
                    _select.Add(new Select(select));
                }
            }
        }
    }
}

/*
 * Describes a cost breakdown layout: the partition it belongs to, an ordered list of columns, an
 * ordered list of source documents and an options object. Each of the three parts is held both in
 * a wrapper field and in a nested property collection under Columns, Documents or Options. After
 * properties are loaded, onPropertiesSet rebuilds the wrappers, and IBuild.Prepare makes sure both
 * lists exist before building. Until a list has been created, its getter returns a shared empty
 * ordered list rather than null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.cost.costbreakdown
{
    [Bindable(true)]
    public class CostBreakdownConfiguration : Propertied, IBuild
    {
        public static class Names
        {
            public const String CostBreakdownConfiguration = "CostBreakdownConfiguration";
            public const String Columns = "Columns";
            public const String Options = "Options";
            public const String Documents = "Documents";
            public const String PartitionId = "PartitionId";
            public const String PartitionName = "PartitionName";
        }
        [Bindable(false)]
        public Int64 PartitionId() { return Properties.Int("PartitionId"); }
        public CostBreakdownConfiguration PartitionId(Int64 partitionId) { Properties.Long("PartitionId", partitionId); return this; }

        [Bindable(true)]
        public string PartitionName() { return Properties.String("PartitionName"); }
        public CostBreakdownConfiguration PartitionName(String partitionName) { Properties.String("PartitionName", partitionName); return this; }

        /// <summary>
        /// Stays null until a column is added, a column list is assigned, or the stored properties
        /// contain Columns.
        /// </summary>
        private IOrdered<CostBreakdownColumn> _columns;
        [Bindable(true)]
        public IOrdered<CostBreakdownColumn> Columns() { return _columns ?? OrderedHelper<CostBreakdownColumn>.Empty; }
        /// <summary>
        /// Replaces any existing columns. A new collection is made first, then each given column is
        /// appended in order, so passing an empty sequence leaves an empty list that still exists.
        /// </summary>
        public CostBreakdownConfiguration Columns(IEnumerable<CostBreakdownColumn> columns) 
        {
            _columns = new PropertiedCollection<CostBreakdownColumn>(Properties.New("Columns"));
            foreach(var c in columns)
            {
                Column(c);
            }
            return this; 
        }

        /// <summary>
        /// Appends one column and creates the list on first use, so the order of calls decides the
        /// order of the columns.
        /// </summary>
        public CostBreakdownConfiguration Column(CostBreakdownColumn column)
        {
            createColumns();
            _columns.Add(column);
            return this;
        }

        private void createColumns()
        {
            if (_columns==null)
            {
                _columns = new PropertiedCollection<CostBreakdownColumn>(Properties.New("Columns"));
            }
        }

        /// <summary>
        /// Follows the same lifecycle as the columns field, under the Documents key.
        /// </summary>
        private IOrdered<CostBreakdownDocument> _documents;
        [Bindable(true)]
        public IOrdered<CostBreakdownDocument> Documents() { return _documents ?? OrderedHelper<CostBreakdownDocument>.Empty; }
        /// <summary>
        /// Replaces any existing documents with the given ones, keeping their order.
        /// </summary>
        public CostBreakdownConfiguration Documents(IEnumerable<CostBreakdownDocument> documents) 
        {
            _documents = new PropertiedCollection<CostBreakdownDocument>(Properties.New("Documents"));
            foreach(var d in documents)
            {
                Document(d);
            }
            return this; 
        }

        public CostBreakdownConfiguration Document(CostBreakdownDocument document)
        {
            createDocuments();
            _documents.Add(document);
            return this;
        }

        private void createDocuments()
        {
            if (_documents==null)
            {
                _documents = new PropertiedCollection<CostBreakdownDocument>(Properties.New("Documents"));
            }
        }

        private CostBreakdownOptions _options;
        [Bindable(true)]
        public CostBreakdownOptions Options() 
        {
            if (_options==null)
            {
                _options = new CostBreakdownOptions("Options");
            }
            return _options;
        }
        public CostBreakdownConfiguration Options(CostBreakdownOptions options)
        {
            // Stores the options' property collection, or null when options is null, under the
            // Options key.
            Properties.Properties("Options", options != null ? options.Properties : null);
            _options = options;
            return this; 
        }

        public CostBreakdownConfiguration() : base("CostBreakdownConfiguration") { }
        public CostBreakdownConfiguration(String name) : base(name) { }
        public CostBreakdownConfiguration(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Only the parts present in the stored properties are rewrapped. A part that is missing
        /// keeps whatever its field already held.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var col = Properties.Properties("Columns");
            if (col!=null)
            {
                _columns = new PropertiedCollection<CostBreakdownColumn>(col);
            }

            var docs = Properties.Properties("Documents");
            if (docs != null)
            {
                _documents = new PropertiedCollection<CostBreakdownDocument>(docs);
            }

            var opts = Properties.Properties("Options");
            if (opts!=null)
            {
                _options = new CostBreakdownOptions(opts);
            }
        }

        /// <summary>
        /// Creates empty column and document lists if none exist. Options are not created here;
        /// they are created lazily on first read.
        /// </summary>
        void IBuild.Prepare()
        {
            createColumns();
            createDocuments();
        }
    }
}

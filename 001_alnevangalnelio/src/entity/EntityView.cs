/*
 * Describes a view over an entity definition: its path, type, rank and printable report, plus
 * lists of invalidations, where conditions and reports, where each report carries its own where
 * conditions. The list properties create an empty list on first read, so read through them they
 * never appear null. The copy constructors read the backing fields directly, so copying does not
 * allocate lists in the original. A copy gets new lists only when the original's list has items,
 * and each item is rebuilt by its own copy constructor.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.condition;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.entity
{
    [Loader(typeof(EntityViewLoader))]
    public class EntityView : AppResourceBase
    {
        private string _entityDef;
        public string EntityDef
        {
            get{return _entityDef;}
            set{_entityDef = value;}
        }
        private string _entityPath;	
        public string EntityPath
        {
            get{return _entityPath;}
            set{_entityPath = value;}
        }
        private bool _isDefault;
        public bool IsDefault
        {
            get{return _isDefault;}
            set{_isDefault = value;}
        }
        private string _printableReport;
        public string PrintableReport
        {
            get{return _printableReport;}
            set{_printableReport = value;}
        }
        private string _ref;
        public string Ref
        {
            get{return _ref;}
            set{_ref = value;}
        }
        private string _type;
        public string Type
        {
            get{return _type;}
            set{_type = value;}
        }
        private string _view;
        public string View
        {
            get{return _view;}
            set{_view = value;}
        }
        private long _weightedRank;
        public long WeightedRank
        {
            get{return _weightedRank;}
            set{_weightedRank = value;}
        }
        private List<Invalidation> _invalidations;		
        public List<Invalidation> Invalidations
        {
            // Reading gives an empty list rather than null, and assigning null only makes the next
            // read create a fresh empty list.
            get
            {
                if(_invalidations == null)
                {
                    _invalidations = new List<Invalidation>();
                }
                return _invalidations;
            }
            set{_invalidations = value;}
        }
        private List<Conditional> _where;		
        public List<Conditional> Where
        {
            get
            {
                if(_where == null)
                {
                    _where = new List<Conditional>();
                }
                return _where;
            }
            set{_where = value;}
        }
        private List<EntityViewReport> _reports;		
        public List<EntityViewReport> Reports
        {
            get
            {
                if(_reports == null)
                {
                    _reports = new List<EntityViewReport>();
                }
                return _reports;
            }
            set{_reports = value;}
        }
        
        public EntityView() {}

        /// <summary>
        /// Scalars and strings are copied directly. For example, an original with two where
        /// conditions, no invalidations and an empty reports list gives a copy with two new
        /// Conditional objects. The copy's invalidation and report fields stay null until first
        /// read.
        /// </summary>
        public EntityView(EntityView entityView) : base(entityView) {
            this.EntityDef = entityView.EntityDef;
            this.EntityPath = entityView.EntityPath;
            this.IsDefault = entityView.IsDefault;
            this.PrintableReport = entityView.PrintableReport;
            this.Ref = entityView.Ref;
            this.Type = entityView.Type;
            this.View = entityView.View;
            this.WeightedRank = entityView.WeightedRank;
            // Reads _where rather than Where so an original whose list was never touched is not
            // given one, and an empty list is treated like null.
            if(entityView._where != null && entityView._where.Any())
            {
                this._where = new List<Conditional>();
                foreach(Conditional where in entityView._where)
                {
                    this._where.Add(new Conditional(where));
                }
            }
            if(entityView._invalidations != null && entityView._invalidations.Any())
            {
                this._invalidations = new List<Invalidation>();
                foreach(Invalidation invalidation in entityView._invalidations)
                {
                    this._invalidations.Add(new Invalidation(invalidation));
                }
            }
            if(entityView._reports != null && entityView._reports.Any())
            {
                this._reports = new List<EntityViewReport>();
                foreach(EntityViewReport report in entityView._reports)
                {
                    this._reports.Add(new EntityViewReport(report));
                }
            }
        }
    }

    /// <summary>
    /// One report attached to a view, with its own where conditions created lazily in the same way
    /// as those on EntityView.
    /// </summary>
    public class EntityViewReport
    {
        private string _report;
        public string Report
        {
            get{return _report;}
            set{_report = value;}
        }
        private List<Conditional> _where;		
        public List<Conditional> Where
        {
            get
            {
                if(_where == null)
                {
                    _where = new List<Conditional>();
                }
                return _where;
            }
            set{_where = value;}
        }
        
        public EntityViewReport() {}

        /// <summary>
        /// Copies the report name, then the conditions only if there are any. The copy's Where
        /// still returns an empty list on first read when none were copied.
        /// </summary>
        public EntityViewReport(EntityViewReport entityView) {
            this.Report = entityView.Report;
            if(entityView._where != null && entityView._where.Any())
            {
                this._where = new List<Conditional>();
                foreach(Conditional where in entityView._where)
                {
                    this._where.Add(new Conditional(where));
                }
            }
        }
    }
}

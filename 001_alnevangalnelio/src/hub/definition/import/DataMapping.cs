/*
 * Named mapping that holds an ordered collection of MappedSheet entries. The MappedSheets node is
 * created on the first MappedSheet() call and is wrapped again in onPropertiesSet when it is
 * already present in the properties.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.import 
{ 
    public class DataMapping : Propertied
	{  
        /// <summary>
        /// Stays null until a sheet is added or a stored MappedSheets node is found; readers go
        /// through MappedSheets(), which hides that null.
        /// </summary>
        private IOrdered<MappedSheet> _mappedSheets;
		
		[Bindable(true)]
        public string Name()
		{
            return Properties.String(Names.Name);
		}
        public DataMapping Name(string name)
		{
            Properties.String(Names.Name, name);
			return this;
		}
		
		[Bindable(true)]
        public IEnumerable<MappedSheet> MappedSheets()
        {
            return _mappedSheets ?? Enumerable.Empty<MappedSheet>();
        }

        public DataMapping MappedSheet(MappedSheet field)
        {
            if (_mappedSheets == null)
            {
                _mappedSheets = new PropertiedCollection<MappedSheet>(Properties.New(Names.MappedSheets));
            }
            // Appends after any sheets already held; the same collection backs the MappedSheets
            // node in the properties.
            _mappedSheets.Add(field);
            return this;
        }
		
		public DataMapping()
            : base(Names.DataMapping)
		{
		}

		public DataMapping(PropertyCollection properties)
			: base(properties)
		{
		}
        
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // Only wraps a node that exists; when none is stored, the field keeps its current
            // value.
            var properites = Properties.Properties(Names.MappedSheets);
            if (properites != null)
            {
                _mappedSheets = new PropertiedCollection<MappedSheet>(properites);
            }
        }
		
		public static class Names 
		{
            public const string DataMapping = "DataMapping";
            public const string Name = "Name";
            public const string MappedSheets = "MappedSheets";
		}
	}
}

/*
 * Keeps the same four token values as EntityDefToken, but in a property collection rather than
 * fields, so the object can be built over an existing collection. Each value has a getter and a
 * setter overload of the same name. The setter writes the key and returns this, so calls chain:
 * new EntityDefTokenPropertied().Name("a").Path("b") sets both keys on one object. The build
 * step's Prepare has nothing to set up.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.session;

namespace alnevan.galnelio.entity
{
	[alnevan.generators.StringProperty("Name")]
	[alnevan.generators.StringProperty("Path")]
	[alnevan.generators.StringProperty("Token")]
	[alnevan.generators.StringProperty("Format")]
    [Bindable(true)]
	public class EntityDefTokenPropertied : Propertied, IBuild
	{
		/// <summary>
		/// The parameterless constructor gives the base a fixed set name; the other wraps an
		/// existing collection, whose values the getters then read.
		/// </summary>
		public EntityDefTokenPropertied() : base("EntityDefTokenPropertied") {}
		
		public EntityDefTokenPropertied(PropertyCollection properties) : base(properties) {}

        [Bindable(true)]
        public string Name()
        {
            return Properties.String("Name");
        }
        
		/// <summary>
		/// Writes under the literal key "Name", which must match the key the getter above reads.
		/// </summary>
		public EntityDefTokenPropertied Name(string name)
        {
            Properties.String("Name", name);
            
            return this;            
		}        

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
        }


        [Bindable(true)]
        public string Path()
        {
            return Properties.String("Path");
        }
        
		public EntityDefTokenPropertied Path(string path)
        {
            Properties.String("Path", path);
            
            return this;            
		}        


        [Bindable(true)]
        public string Token()
        {
            return Properties.String("Token");
        }
        
		public EntityDefTokenPropertied Token(string token)
        {
            Properties.String("Token", token);
            
            return this;            
		}        


        [Bindable(true)]
        public string Format()
        {
            return Properties.String("Format");
        }
        
		public EntityDefTokenPropertied Format(string format)
        {
            Properties.String("Format", format);
            
            return this;            
		}        


        /// <summary>
        /// Empty, since this type holds only flat string values and no child collection has to
        /// exist before a build, unlike EntityDelete's Prepare.
        /// </summary>
        void IBuild.Prepare()
        {
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.property;
using alnevan.galnelio.pdf.overlay.annotations;
namespace alnevan.galnelio.annotations
{
	/// <summary>
	/// The annotations container.
	/// </summary>
    public class AnnotationsContainer : PropertiedCollection<BaseAnnotation>
	{
		/// <summary>
		/// Create with the given name.
		/// </summary>
		/// <param name="name">Name.</param>
		public AnnotationsContainer(string name)
			: base(name, createAnnotation)
		{
		}		

		/// <summary>
		/// Clones a property collection.
		/// </summary>
		/// <param name="properties">The property collection to clone.</param>
		public AnnotationsContainer(PropertyCollection properties)
			: base(properties, createAnnotation)
		{
		}

		/// <summary>
		/// Picks the annotation type from the property name; unknown names become a base
		/// annotation.
		/// </summary>
		private static BaseAnnotation createAnnotation(PropertyCollection properties)
		{
			switch (properties.PropertyName) 
			{
				case "Pin":
					return new PinAnnotation(properties);
				case "Box":
					return new BoxedAnnotation(properties);
				default:
					return new BaseAnnotation(properties);
			}
		}

        /// <summary>
        /// Returns only pin annotations, in collection order.
        /// </summary>
        public IEnumerable<PinAnnotation> GetPinAnnotations()
		{
			return this.Where(a => a is PinAnnotation).Select(a => a as PinAnnotation);
		}
	}
}

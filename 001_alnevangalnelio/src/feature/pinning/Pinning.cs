using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.feature.pinning
{
	/// <summary>
	/// Represents Pinning Feature
	/// </summary>
    [Bindable(true)]
    public class Pinning : Feature
    {
		/// <summary>
		/// Initializes a new instance of the see <see cref="Pinning"/> class.
		/// </summary>
        public Pinning()
            :base("Pinning")
        {
        }

		/// <summary>
		/// Initializes a new instance of the see <see cref="Pinning"/> class.
		/// </summary>
		/// <param name="properties">A <see cref="PropertyCollection"/> indicating the Property Collections.</param>
        public Pinning(PropertyCollection properties)
            :base(properties)
        {
        }
    }
}

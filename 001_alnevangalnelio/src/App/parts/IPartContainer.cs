/*
 * The generic container interface extends the non-generic one, which adds part replacement on top
 * of IPropertied.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.parts
{
	public interface IPartContainer<T> : IPartContainer
	{
		T Container();
	}

	public interface IPartContainer : IPropertied
	{
		void ReplacePart( PartToAssemble part, Propertied replacement );
	}
}

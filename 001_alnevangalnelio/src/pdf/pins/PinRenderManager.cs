/*
 * Empty class with a parameterless constructor and no state.
 */
namespace alnevan.galnelio.pdf.pins
{
	public class PinRenderManager
	{
		public PinRenderManager()
		{
		}


	}
}

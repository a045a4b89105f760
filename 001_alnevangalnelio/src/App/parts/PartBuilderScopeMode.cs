/*
 * Three build scope modes, Store, Inflate and InflateDependencies, numbered 0 to 2 by declaration
 * order.
 */
namespace alnevan.galnelio.app.parts
{
	public enum PartBuilderScopeMode
	{
		Store,
		Inflate,
		InflateDependencies
	}

}

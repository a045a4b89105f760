/*
 * Turns a stored property collection into a concrete Visual, and both Visual constructors pass
 * Create to their base. The registry is filled from Visual's assembly once, in the static
 * constructor.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub.definition.visual
{
    public static class VisualFactory
    {
        #region fields


        private static ActivationRegistry<Visual> _visualRegistry;

        #endregion

        #region constructors


        static VisualFactory()
        {
            _visualRegistry =
                new ActivationRegistry<Visual>(userInputToClassName: className => className,
                    lastClassNameToUserInput: className => className);
            _visualRegistry.FillRegistry(typeof(Visual).Assembly);

            _visualRegistry.BindConstructor(typeof(PropertyCollection));
        }


        #endregion

        public static Visual Create(PropertyCollection properties)
        {
            // The collection's own PropertyName is the lookup key, used unchanged because both
            // name mappings are identity functions.
            Visual visual = _visualRegistry.Create(properties.PropertyName, properties);

            return visual ?? null;
        }
    }
}

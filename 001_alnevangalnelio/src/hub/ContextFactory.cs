using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.hub.context;
using alnevan.galnelio.testing;

namespace alnevan.galnelio.hub
{
    /// <summary>
    /// Maps runtime context interfaces to concrete classes and builds them through an argument
    /// object, with constructors found by reflection.
    /// </summary>
    public class ContextFactory : IHubContextProvider
    {
        /// <summary>
        /// Supplies the arguments that go before any caller arguments on every CreateContext call
        /// for a registration.
        /// </summary>
        public delegate object[] ContextArguments(params object[] args);

        /// <summary>
        /// Registration record for one interface. It holds the context class, its argument class
        /// and the constructor creators for each.
        /// </summary>
        protected class ContextData {
            public Type Interface { get; private set; }
            public Type ContextClass { get; private set; }
            public Type ArgumentClass { get; private set; }
            public ContextArguments ContextArguments { get; private set; }
            public List<ContextCreator> ContextClassCreators { get; private set; }
            public List<ContextCreator> ArgumentClassCreators { get; private set; }
            /// <summary>
            /// Initializing guards against re-entry while the creators are being built. Initialized
            /// makes the work happen only once.
            /// </summary>
            public bool Initializing { get; private set; }
            public bool Initialized { get; private set; }

            public ContextData(Type interfaceType, Type classType, Type argumentType, ContextArguments argumentsDelegate, bool initializeCreators = false)
            {
                Initializing = false;
                Initialized = false;
                Interface = interfaceType;
                ContextClass = classType;
                ArgumentClass = argumentType;
                ContextArguments = argumentsDelegate;
                ContextClassCreators = new List<ContextCreator>();
                ArgumentClassCreators = new List<ContextCreator>();
                if (initializeCreators)
                {
                    initialize();
                }
            }

            /// <summary>
            /// Picks the context class constructor for the given argument count.
            /// </summary>
            public ObjectCreator.Creator ResolveContextClassCreator(params object[] arguments)
            {
                return resolveCreator(ContextClassCreators, arguments);
            }

            public ObjectCreator.Creator ResolveArgumentClassCreator(params object[] arguments)
            {
                return resolveCreator(ArgumentClassCreators, arguments);
            }

            public void Initialize()
            {
                initialize();
            }

            #region private methods
            /// <summary>
            /// Matches on parameter count only, never on types. With two constructors of the same
            /// count, the first found always wins. Returns null when none matches.
            /// </summary>
            private ObjectCreator.Creator resolveCreator(List<ContextCreator> creators, object[] parameters)
            {
                foreach (var creator in creators)
                {
                    if (creator.Parameters.Length == parameters.Length)
                    {
                        //This is only going to find the first match
                        return creator.Creator;
                    }
                }
                return null;
            }

            /// <summary>
            /// Throws on a null element, since GetType is called on each entry.
            /// </summary>
            private IEnumerable<Type> getParameterTypes(object[] parameters)
            {
                var types = new List<Type>();
                if (parameters != null && parameters.Any())
                {
                    foreach (var parm in parameters)
                    {
                        types.Add(parm.GetType());
                    }
                }
                return types;
            }

            /// <summary>
            /// Argument creators are built before context creators. A re-entrant call during this
            /// work returns without doing anything.
            /// </summary>
            private void initialize()
            {
                if (!Initialized && !Initializing)
                {
                    Initializing = true;
                    initializeCreators(ArgumentClass, ArgumentClassCreators);
                    initializeCreators(ContextClass, ContextClassCreators);
                    Initialized = true;
                    Initializing = false;
                }
            }

            /// <summary>
            /// Adds one creator per constructor index. The list order follows ObjectCreator's
            /// constructor order, which in turn decides resolveCreator's choice.
            /// </summary>
            private void initializeCreators(Type type, List<ContextCreator> creatorsList)
            {
                int constructors = ObjectCreator.NumberOfConstructors(type);
                for (int constructorIndex = 0; constructorIndex < constructors; ++constructorIndex)
                {
                    var constructorParameters = ObjectCreator.ConstructorParameters(type, constructorIndex);
                    var constructor = ObjectCreator.GetCreator(type, constructorParameters);
                    creatorsList.Add(new ContextCreator(constructorIndex, constructor, constructorParameters));
                }
            }
            #endregion
        }

        /// <summary>
        /// One reflected constructor: its index, parameter types and creation delegate.
        /// </summary>
        protected class ContextCreator
        {
            public int ConstructorId { get; protected set; }
            public Type[] Parameters { get; protected set; }
            public ObjectCreator.Creator Creator { get; protected set; }

            public ContextCreator(int constructorId, Type[] parameters)
            {
                ConstructorId = constructorId;
                Parameters = parameters;
            }

            public ContextCreator(int constructorId, ObjectCreator.Creator creator, Type[] parameters)
            {
                ConstructorId = constructorId;
                Creator = creator;
                Parameters = parameters;
            }
        }
        /// <summary>
        /// Starts the argument builders of the contexts that handlers create for nested runs.
        /// </summary>
        public static class ModelContext
        {
            public static MappingContextBuilder Mapping(IHubContextProvider contextProvider)
            {
                return new MappingContextBuilder(contextProvider);
            }
        }

        /// <summary>
        /// Keyed by interface type. Registering the same interface again replaces the earlier
        /// entry.
        /// </summary>
        protected IDictionary<Type, ContextData> _contextTypes;

        public IContextFactoryContainer Container { get; protected set; }

        #region constructors

        public ContextFactory(IContextFactoryContainer container) : this()
        {
            Container = container;
        }

        public ContextFactory() {
            _contextTypes = new Dictionary<Type, ContextData>();
        }

        /// <summary>
        /// Copies registrations from another factory. The ContextData objects are shared, not
        /// cloned, so initialisation done in one factory is seen by the other.
        /// </summary>
        public ContextFactory(IContextFactoryContainer container, ContextFactory contextFactory) : this(container)
        {
            //Fill the context types from the other context
            foreach (var entry in contextFactory._contextTypes)
            {
                Type interfaceType = entry.Key;
                ContextData contextData = entry.Value;
                // Only an entry that is already present would be kept. The dictionary is new here,
                // so in practice every entry is copied.
                if (!_contextTypes.ContainsKey(interfaceType))
                {
                    _contextTypes[interfaceType] = contextData;
                }
            }
        }

        #endregion constructors

        /// <summary>
        /// Registers the given interface and concrete class types with the factory container. 
        /// </summary>
        /// <typeparam name="I">An interface type that will be returned by constructors.</typeparam>
        /// <typeparam name="T">A concrete class type that can at least be assigned to the given interface.</typeparam>
        /// <typeparam name="A">A type for the given argument paramater collection.</typeparam>
        /// <param name="argumentsDelegate">A delegate method that can be used to supply the construction arguments that should be automatically
        /// passed to any CreateContext calls.</param>
        /// <param name="initialize">Indicates whether the concrete type constructors should be introspected now. This adds
        /// time costs to factory set up.</param>
        public void RegisterContext<I, T, A>(ContextArguments argumentsDelegate, bool initialize = false) where T : RuntimeContext where A : alnevan.galnelio.hub.context.RuntimeContextArguments where I : IRuntimeContext
        {
            // With initialize set to false, constructor reflection is put off until the first
            // CreateContext call for this interface.
            Type interfaceType = typeof(I);
            Type classType = typeof(T);
            Type argumentType = typeof(A);
            ContextData data = new ContextData(interfaceType, classType, argumentType, argumentsDelegate, initialize);
            // Overwrites any earlier registration for the same interface.
            _contextTypes[interfaceType] = data;
        }

        /// <summary>
        /// Registers the given interface and concrete class types with the factory container. 
        /// </summary>
        /// <typeparam name="I">An interface type that will be returned by constructors.</typeparam>
        /// <typeparam name="T">A concrete class type that can at least be assigned to the given interface.</typeparam>
        /// <typeparam name="A">A type for the given argument paramater collection.</typeparam>
        /// <param name="initialize">Indicates whether the concrete type constructors should be introspected now. This adds
        /// time costs to factory set up.</param>
        public void RegisterContext<I, T, A>(bool initialize = false) where T : RuntimeContext where A : alnevan.galnelio.hub.context.RuntimeContextArguments where I : IRuntimeContext
        {
            // Registers without default arguments, so only the caller's arguments reach the
            // argument class.
            this.RegisterContext<I,T,A>(null, initialize);
        }

        #region registration helper methods

        /// <summary>
        /// Tries the exact interface first, then any registered type that the requested type can be
        /// assigned to.
        /// </summary>
        private ContextData resolveContext<I>()
        {
            return findBestMatch(typeof(I), _contextTypes);
        }

        #endregion registration helper methods

        #region construction methods

        /// <summary>
        /// Creates an instance of the runtime context class registered with the given interface type.
        /// </summary>
        /// <typeparam name="I">The interface type that describes the type of IHubContext to construct.</typeparam>
        /// <param name="args">Constructor arguments that will be passed to the constructor of the registered implementation.</param>
        /// <returns>An instance of the registered hub context type.</returns>
        public I CreateContext<I>(params object[] args)
        {
            // Find the registered class type
            Type interfaceType = typeof(I);
            string typeName = interfaceType.Name;

            System.Diagnostics.Stopwatch stopWatch = System.Diagnostics.Stopwatch.StartNew();

            // We now have the interface type, now find the registered class type
            ContextData dataForType = resolveContext<I>();
            // An unregistered interface gives default(I), which is null for interfaces, not an
            // exception.
            if (dataForType != null)
            {
                if (!dataForType.Initialized)
                {
                    dataForType.Initialize();
                }
                // The registered arguments come first, followed by the caller's. For example,
                // registered [a] with caller args [b, c] gives [a, b, c].
                object[] mergedArguments = mergeArguments(dataForType.ContextArguments, args);
                // Throws if no argument class constructor takes that many arguments, because the
                // resolved creator is null.
                ObjectCreator.Creator argCreator = dataForType.ResolveArgumentClassCreator(mergedArguments);
                var argResult = argCreator(mergedArguments);
                // The context class is built from a single argument, the argument object.
                ObjectCreator.Creator creator = dataForType.ResolveContextClassCreator(argResult);
                object result = creator(argResult);
                IRuntimeContext hubContext = result as IRuntimeContext;
                if (hubContext != null)
                {
                    // Lets the new context create further contexts through this same factory.
                    hubContext.ContextFactory = this;
                }
                stopWatch.Stop();

                return (I)result;
            }

            return default(I);
        }

        /// <summary>
        /// Returns the caller's arguments, which may be null, when there is no delegate or it gives
        /// nothing.
        /// </summary>
        private static object[] mergeArguments(ContextArguments argumentsDelegate, object[] additionalArguments)
        {
            if (argumentsDelegate != null)
            {
                var registeredArguments = argumentsDelegate();
                if (registeredArguments != null && registeredArguments.Any())
                {
                    if (additionalArguments != null && additionalArguments.Any())
                    {
                        return registeredArguments.Concat(additionalArguments).ToArray();
                    }
                    return registeredArguments;
                }
            }
            return additionalArguments;
        }

        #region resolution methods
        private static ContextData findBestMatch(Type type, IDictionary<Type, ContextData> typeCandidates)
        {
            // Best case, we find the type mapping
            if (typeCandidates.ContainsKey(type))
            {
                return typeCandidates[type];
            }
            else
            {
                // Dictionary order decides the result when several registered types fit.
                return typeCandidates
                    .Where(i => i.Key.IsAssignableFrom(type))
                    .Select(t => t.Value)
                    .FirstOrDefault();
            }
        }
        #endregion
        #endregion construction methods
    }
}

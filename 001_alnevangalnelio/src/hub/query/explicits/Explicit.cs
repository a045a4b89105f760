/*
 * Defines the abstract base for query explicits and a factory that rebuilds them from stored
 * properties, choosing the concrete class by the collection's property name: Data, Function or
 * Script. ExplicitCollection hands that factory to its base so that each stored entry becomes the
 * matching subclass. ExplicitBehaviors holds a single flag stored under the Explicit name.
 * FunctionExplicit pairs a name and path with a data function kept both as a typed field and as
 * nested properties.
 */
using alnevan.galnelio.property;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.query.explicits
{
    public abstract class Explicit : Propertied
    {
        public Explicit(String collectionName) : base(collectionName) { }

        public Explicit(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// The case labels must match the names each subclass passes to its base constructor. Any
        /// other name yields null rather than an exception.
        /// </summary>
        internal static Explicit createExplicit(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case "Data":
                    return new DataExplicit(properties);
                case "Function":
                    return new FunctionExplicit(properties);
                case "Script":
                    return new ScriptExplicit(properties);
                default:
                    return null;
            }
        }
    }

    public class ExplicitBehaviors : Propertied
    {
        #region Construction

        public ExplicitBehaviors(PropertyCollection properties) : base(properties) { }

        public ExplicitBehaviors() : base(Names.Explicit) { }

        #endregion Construction

        #region Properties

        [Bindable(true)]
        public bool EvaluateDataFunctions()
        {
            // Reads false when no EvaluateDataFunctions value is stored.
            return Properties.BoolOrDefault("EvaluateDataFunctions", false).Value;
        }

        public ExplicitBehaviors EvaluateDataFunctions(bool evaluate)
        {
            Properties.Bool("EvaluateDataFunctions", evaluate);
            return this;
        }

        #endregion Properties

        #region InnerClasses

        public static class Names
        {
            public const string Explicit = "Explicit";
        }

        #endregion InnerClasses
    }

	/// <summary>
	/// Both constructors pass createExplicit, so stored entries come back as DataExplicit,
	/// FunctionExplicit or ScriptExplicit according to their property name.
	/// </summary>
	public class ExplicitCollection
	: PropertiedCollection<Explicit>
    {
        #region Construction

        public ExplicitCollection(String collectionName) : base(collectionName, Explicit.createExplicit) { }

        public ExplicitCollection(PropertyCollection properties) : base(properties, Explicit.createExplicit) { }

        #endregion Construction
    }

    [Bindable(false)]
	public class FunctionExplicit : Explicit
    {
        #region Identity

        private static class Names
        {
            /// <summary>
            /// The constant is called Data but holds Function, the name createExplicit maps back to
            /// this class.
            /// </summary>
            public const String Data = "Function";
            public const String Path = "Path";
            public const String Name = "Name";
        }

        #endregion Identity

        #region Constructor

        public FunctionExplicit(String name, String path) : base(Names.Data)
        {
            Name(name);
            Path(path);
        }

        public FunctionExplicit(String name, String path, alnevan.galnelio.hub.query.datafunction.DataFunction dataFunction) : base(Names.Data)
        {
            Name(name);
            Path(path);
            DataFunction(dataFunction);
        }

        public FunctionExplicit(PropertyCollection properties) : base(properties) { }

        #endregion Constructor

        /// <summary>
        /// Recreates the data function from the nested DataFunction entry through
        /// DataFunctionCollection.CreateDataFunction. Without that entry, the field is left
        /// unchanged.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var properties = Properties.Properties("DataFunction");

            if (properties != null)
            {
                _dataFunction = datafunction.DataFunctionCollection.CreateDataFunction(properties);
            }
        }

        public String Path()
        {
            return Properties.String(Names.Path);
        }

        public FunctionExplicit Path(String path)
        {
            Properties.String(Names.Path, path);
            return this;
        }

        public String Name()
        {
            return Properties.String(Names.Name);
        }

        public FunctionExplicit Name(String name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        private alnevan.galnelio.hub.query.datafunction.DataFunction _dataFunction;

        public alnevan.galnelio.hub.query.datafunction.DataFunction DataFunction()
        {
            return _dataFunction;
        }

        /// <summary>
        /// Expects a non-null argument, since its Properties are read unconditionally and added to
        /// this collection.
        /// </summary>
        public FunctionExplicit DataFunction(alnevan.galnelio.hub.query.datafunction.DataFunction dataFunction)
        {
            _dataFunction = dataFunction;
            Properties.Add(dataFunction.Properties);
            return this;
        }
    }

    /// <summary>
    /// Carries only its Script identity; no further properties are defined for it.
    /// </summary>
    [Bindable(false)]
	public class ScriptExplicit : Explicit
	{
		#region Identity

		private static class Names
		{
			public const String Script = "Script";
		}

		#endregion Identity

        #region Constructor

        public ScriptExplicit() : base(Names.Script) { }

        public ScriptExplicit(PropertyCollection properties) : base(properties) { }

        #endregion Constructor
	}
}

/*
 * Builds a DataSource query description through chained calls, each of which mutates one
 * DataSource and returns the same builder. Select overloads add entries to its select list, From
 * adds source entities, and Where adds attribute conditions. Only From(From) and the SelectBuilder
 * overload of Select rewrite plain select names into composite names rooted at the first From
 * alias, so the order of those calls decides which selects get prefixed. GetDataSource hands back
 * the same instance the builder keeps editing, not a snapshot.
 */
namespace alnevan.galnelio.data.builder
{
    using alnevan.galnelio.utility;
    using System;
    using alnevan.galnelio.condition;
    using alnevan.galnelio.entity;
    using alnevan.galnelio.parameter;
    using System.Collections.Generic;

    public class DataSourceBuilder
    {
        private DataSource _dataSource;

        public DataSource DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }

        /// <summary>
        /// Starts from a fresh DataSource with App partition scope and the Default child partition
        /// mode.
        /// </summary>
        public DataSourceBuilder()
        {
            DataSource = new DataSource();
            DataSource.PartitionScope = alnevan.galnelio.data.PartitionScope.App;
            DataSource.ChildPartitionMode = DataSourceChildPartitionMode.Default;
        }

        /// <summary>
        /// Wraps an existing DataSource without copying it, so every later builder call edits the
        /// caller's object in place.
        /// </summary>
        public DataSourceBuilder(DataSource dataSource)
        {
            DataSource = dataSource;
        }

        #region Methods

        public DataSource GetDataSource()
        {
            return this.DataSource;
        }

        #region
        public DataSourceBuilder Parameter()
        {
            throw new NotSupportedException();
        }

        public DataSourceBuilder Parameter(Parameter parameter)
        {
            this.DataSource.Parameters.Add(parameter);
            return this;
        }
        #endregion
        #region Select
        /// <summary>
        /// Wraps the path in a new Select and delegates to Select(Select), so no root-alias
        /// prefixing runs here.
        /// </summary>
        public DataSourceBuilder Select(String selectPath, int maxLevel = 1)
        {
            Select xSelect = new Select(selectPath, maxLevel);
            return Select(xSelect);
        }
        public DataSourceBuilder Select(Select select)
        {
            this.DataSource.Select.Add(select);
            return this;
        }

        /// <summary>
        /// Appends every select collected by the SelectBuilder's source, then prefixes the
        /// non-composite names with the first From alias if a From already exists.
        /// </summary>
        public DataSourceBuilder Select(SelectBuilder selectBuilder)
        {
            this.DataSource.Select.AddRange(selectBuilder.Source.Selects);
            patchRootAliases();
            return this;
        }

        /// <summary>
        /// Adds the selects exactly as given. Names are only prefixed by a later From(From) or
        /// Select(SelectBuilder) call.
        /// </summary>
        public DataSourceBuilder Select(IEnumerable<Select> selects)
        {
            this.DataSource.Select.AddRange(selects);
            return this;
        }

        /// <summary>
        /// Creates a data-function select whose Name and Alias are both the given alias. The
        /// parameter string is turned into parameter objects by ParameterHelper.
        /// </summary>
        public DataSourceBuilder SelectDataFunction(String dataFunctionName, String dataFunctionParameters, String alias)
        {
            Select dsSelect = new Select()
                                                {
                                                    Alias = alias,
                                                    Name = alias,
                                                    Type = SelectType.DataFunction,
                                                    DataFunction = dataFunctionName,
                                                    DataFunctionParameters = ParameterHelper.CreateParameters(dataFunctionParameters)
                                                };
            this.Select(dsSelect);
            return this;
        }

        #endregion
        #region From
        /// <summary>
        /// The entity definition is passed both to the From constructor and to EntityDef, and the
        /// caller's alias becomes the From alias.
        /// </summary>
        public DataSourceBuilder From(String entityDef, String alias)
        {

            From xFrom = new From(FromSourceType.Entity, entityDef)
                                   {
                                       EntityDef = entityDef,
                                       Alias = alias
                                   };

            return From(xFrom);

        }
        /// <summary>
        /// Derives the alias from the composite entity name through ObjectNameHelper before
        /// delegating.
        /// </summary>
        public DataSourceBuilder From(String entityDef)
        {
            String alias = ObjectNameHelper.GetObjectNameFromCompositeName(entityDef);
            return From(entityDef, alias);

        }

        public DataSourceBuilder From(From from)
        {
            this.DataSource.From.Add(from);
            // Every From added re-runs the prefixing, but it always uses From[0].Alias. With two
            // From entries, plain select names still get the first entity's alias.
            patchRootAliases();
            return this;
        }

        /// <summary>
        /// Leaves names that ObjectNameHelper already treats as composite untouched, so running it
        /// twice does not double-prefix a name. It does nothing while the From list is empty.
        /// </summary>
        private void patchRootAliases()
        {
            if (this.DataSource.From.Count > 0)
            {
                String rootAlias = this.DataSource.From[0].Alias;
                foreach (Select xSelect in this.DataSource.Select)
                    if (!ObjectNameHelper.IsCompositeName(xSelect.Name))
                        xSelect.Name = ObjectNameHelper.CreateCompositeObjectName(rootAlias, xSelect.Name);
            }

        }
        #endregion

        #region Where

        /// <summary>
        /// The first condition goes into Where as it is. Each later one is wrapped in a new And
        /// conditional holding only that condition. For example, Where("a", …) then Where("b", …)
        /// gives [a, And{b}].
        /// </summary>
        public DataSourceBuilder Where(string path, OperatorType operatorType, string value, EntityAttributeDataType dataType)
        {
            Conditional where = new Conditional()
                                         {
                                             DataType = dataType,
                                             Type = ConditionalType.Attribute,
                                             Name = path,
                                             Operator = operatorType,
                                             Value = value
                                         };
            if (DataSource.Where.Count > 0)
            {
                Conditional conditional = new Conditional()
                                               {
                                                   Type = ConditionalType.And
                                               };
                conditional.Conditionals.Add(where);
                return Where(conditional);
            }
            return Where(where);
        }
        /// <summary>
        /// Compares the value as a string by default.
        /// </summary>
        public DataSourceBuilder Where(string path, OperatorType operatorType, string value)
        {
            return Where(path, operatorType, value, EntityAttributeDataType.String);
        }

        /// <summary>
        /// The operator name is parsed through EnumHelper with Equals passed as the fallback value.
        /// </summary>
        public DataSourceBuilder Where(string path, String operatorTypeString, String value)
        {
            return Where(path, EnumHelper<OperatorType>.Parse(operatorTypeString, OperatorType.Equals), value);
        }
        /// <summary>
        /// Both enums are parsed by name, with Equals and String passed as the fallbacks.
        /// </summary>
        public DataSourceBuilder Where(string path, String operatorTypeString, String value, string dataType)
        {
            return Where(path, EnumHelper<OperatorType>.Parse(operatorTypeString, OperatorType.Equals), value, EnumHelper<EntityAttributeDataType>.Parse(dataType, EntityAttributeDataType.String));
        }
        /// <summary>
        /// Adds the conditional without wrapping it in an And, unlike the path-based overloads.
        /// </summary>
        public DataSourceBuilder Where(Conditional where)
        {
            this.DataSource.Where.Add(where);
            return this;
        }
     
        #endregion

        #region Sort
        public DataSourceBuilder Sort()
        {
            throw new NotSupportedException();
        }
        #endregion

        #region Group
        public DataSourceBuilder Group()
        {
            throw new NotSupportedException();
        }
        #endregion

        #region PartitionScope

        public DataSourceBuilder PartitionScope(PartitionScope partitionScope)
        {
            this.DataSource.PartitionScope = partitionScope;
            return this;
        }

        /// <summary>
        /// The mode name is parsed with Default passed as the fallback.
        /// </summary>
        public DataSourceBuilder ChildPartitionMode(string childPartitionMode)
        {
            DataSourceChildPartitionMode mode = EnumHelper<DataSourceChildPartitionMode>.Parse(childPartitionMode, DataSourceChildPartitionMode.Default);
            return ChildPartitionMode(mode);
        }

        public DataSourceBuilder ChildPartitionMode(DataSourceChildPartitionMode childPartitionMode)
        {
            this.DataSource.ChildPartitionMode = childPartitionMode;
            return this;
        }
        #endregion
        #endregion
    }
}

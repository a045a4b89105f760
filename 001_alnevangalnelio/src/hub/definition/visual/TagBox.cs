/*
 * Configures a tag box that lets users pick items from a query, keeping every setting in its
 * property store. Plain values such as selection mode, data path, items path and flags are read
 * and written directly through overloaded getter/setter pairs, and the setters return the box for
 * chaining. Four nested collections (explicits, label paths, query parameter paths and the items
 * condition) sit behind wrapper fields that start null. Each is created on first write and rebuilt
 * from stored properties in onPropertiesSet. IBuild.Prepare forces only the label path and query
 * parameter path collections into existence.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.app.parts;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.hub.query.explicits;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using ExplicitCollection = alnevan.galnelio.hub.query.explicits.ExplicitCollection;

namespace alnevan.galnelio.hub.definition.visual;
using Explicit = alnevan.galnelio.hub.query.explicits.Explicit;

[Bindable(true)]
public class TagBox : QueryField<TagBox>, IDependent, IBuild, IAppPartReference, IPropertied
{
    protected static class Names
    {
        public const string TagBox = nameof(TagBox);

        public const string SelectionMode = nameof(SelectionMode);
        public const string QueryParameterPaths = nameof(QueryParameterPaths);
        public const string DependentPath = nameof(DependentPath);
        public const string DependencyBehavior = nameof(DependencyBehavior);
        public const string Explicits = nameof(Explicits);
        public const string LabelPaths = nameof(LabelPaths);

        public const string DataPath = nameof(DataPath);


        public const string ProjectDirectoryContactsAvailable = nameof(ProjectDirectoryContactsAvailable);
        public const string ItemsPath = nameof(ItemsPath);
        public const string ItemsWhere = nameof(ItemsWhere);
    }

    /// <summary>
    /// Wrappers over nested property collections. Each stays null until it is first written or
    /// found by onPropertiesSet.
    /// </summary>
    ExplicitCollection? _explicits;
    LabelPathCollection? _labelPaths;
    QueryParameterPathCollection? _queryParameterPaths;
    ConditionCollection? _whereConditions;

    public override string Type => Names.TagBox;

    [Bindable(true)]
    public SelectionMode SelectionMode()
    {
        // Falls back to SelectionMode.Default when nothing is stored. The global:: prefix is
        // needed because this method's own name, SelectionMode, hides the enum type here.
        return Properties.EnumOrDefault(Names.SelectionMode, global::alnevan.galnelio.hub.definition.visual.SelectionMode.Default);
    }

    public TagBox SelectionMode(SelectionMode selectionMode)
    {
        Properties.Enum(Names.SelectionMode, selectionMode);
        return this;
    }
    [Bindable(true)]
    public bool? ProjectDirectoryContactsAvailable()
    {
        // No default is supplied, so the result can be null when the flag was never set, unlike
        // the other boolean getters here.
        return Properties.BoolOrDefault(Names.ProjectDirectoryContactsAvailable);
    }
    public TagBox ProjectDirectoryContactsAvailable(bool hasProjectDirectoryContacts)
    {
        Properties.Bool(Names.ProjectDirectoryContactsAvailable, hasProjectDirectoryContacts);
        return this;
    }

    public TagBox QueryParameterPath(QueryParameterPath queryParameterPath)
    {
        createQueryParameterPaths();
        // The ! holds because createQueryParameterPaths has just made the field non-null.
        _queryParameterPaths!.Add(queryParameterPath);

        return this;
    }
    [Bindable(true)]
    public IOrdered<QueryParameterPath> QueryParameterPaths()
    {
        return _queryParameterPaths ?? OrderedHelper<QueryParameterPath>.Empty;
    }
    public TagBox RemoveQueryParameterPath(QueryParameterPath queryParameterPath)
    {
        // Does nothing when no parameter path was ever added.
        _queryParameterPaths?.Remove(queryParameterPath);
        return this;
    }

    void createQueryParameterPaths()
    {
        if (_queryParameterPaths == null)
            _queryParameterPaths = new QueryParameterPathCollection(Properties.New(Names.QueryParameterPaths));
    }
    [Bindable(true)]
    [PathEditor]
    public string DependentPath()
    {
        // The ! only silences the compiler's nullable warning; it supplies no value when the path
        // is unset.
        return Properties.String(Names.DependentPath)!;
    }

    public TagBox DependentPath(string path)
    {
        Properties.String(Names.DependentPath, path);
        return this;
    }
    [Bindable(true)]
    public DependencyFlags DependencyBehavior()
    {
        return Properties.EnumOrDefault(Names.DependencyBehavior, DependencyFlags.Default);
    }

    public TagBox DependencyBehavior(DependencyFlags flags)
    {
        Properties.Enum(Names.DependencyBehavior, flags);
        return this;
    }
    [Bindable(true)]
    public bool FillExplicitsAfterSelect()
    {
        // ?? false turns a null result into false.
        return Properties.BoolOrDefault("FillExplicitsAfterSelect", false) ?? false;
    }
    public TagBox FillExplicitsAfterSelect(bool value)
    {
        Properties.Bool("FillExplicitsAfterSelect", value);
        return this;
    }
    public string ItemsPath()
    {
        return Properties.String(Names.ItemsPath);
    }
    public TagBox ItemsPath(string itemsPath)
    {
        Properties.String(Names.ItemsPath, itemsPath);
        return this;
    }
    [Bindable(true)]
    public Condition? ItemsWhere()
    {
        var conditionCollection = _whereConditions;
        if (conditionCollection == null)
            return null;

        // Only the first condition is exposed; the setter keeps the collection to at most one
        // entry.
        return conditionCollection.FirstOrDefault();
    }
    public TagBox ItemsWhere(Condition? condition)
    {
        // Clearing first makes this a replace. Setting A and then B leaves only B. Setting null
        // after A leaves an empty collection, so the getter then returns null.
        _whereConditions?.Clear();

        if (condition != null)
        {
            if (_whereConditions == null)
                _whereConditions = new ConditionCollection(Properties.New(Names.ItemsWhere));

            _whereConditions.Add(condition);
        }

        return this;
    }

    [Bindable(true)]
    [PathEditor]
    public string DataPath()
    {
        return Properties.String(Names.DataPath)!;
    }

    public TagBox DataPath(string dataPath)
    {
        Properties.String(Names.DataPath, dataPath);
        return this;
    }

    [Bindable(false)]
    public IEnumerable<DataExplicit> DataExplicits()
    {
        // OfType keeps only DataExplicit entries, so other Explicit kinds in the same collection
        // are skipped.
        return _explicits == null ? Enumerable.Empty<DataExplicit>() : _explicits.OfType<DataExplicit>();
    }

    public TagBox DataExplicits(params string[] paths)
    {
        // The cast selects the IEnumerable overload. Without it, a string[] argument would bind
        // back to this params overload.
        return DataExplicits(paths as IEnumerable<string>);
    }

    public TagBox DataExplicits(IEnumerable<string> paths)
    {
        // Each path becomes a new DataExplicit appended after any existing explicits, so calling
        // twice with two paths leaves four entries.
        foreach (var path in paths)
        {
            var dataExplicit = new DataExplicit(path);
            addExplicit(dataExplicit);
        }

        return this;
    }

    public TagBox LabelPath(LabelPath labelPath)
    {
        createLabelPaths();

        _labelPaths!.Add(labelPath);

        return this;
    }

    public TagBox LabelPaths(LabelPathCollection labelPaths)
    {
        // Replaces the wrapper and the stored nested collection together so they stay in step.
        // Passing null sets the field to null and stores null, and the next LabelPaths() call
        // creates a fresh empty collection.
        _labelPaths = labelPaths;

        Properties.Properties(Names.LabelPaths, labelPaths?.Properties);

        return this;
    }

    [Bindable(true)]
    public LabelPathCollection LabelPaths()
    {
        // Unlike QueryParameterPaths, this getter creates the collection on demand, so it never
        // returns null.
        createLabelPaths();
        return _labelPaths!;
    }

    public bool RemoveButtonDisabled()
    {
        return Properties.BoolOrDefault("RemoveButtonDisabled", false) ?? false;
    }

    public TagBox RemoveButtonDisabled(bool removeButtonDisabled)
    {
        Properties.Bool("RemoveButtonDisabled", removeButtonDisabled);
        return this;
    }

    public TagBox() : base(Names.TagBox)
    {
    }

    public TagBox(PropertyCollection properties) : base(properties)
    {
    }

    /// <summary>
    /// Runs when properties are loaded. Only collections present in the store get wrappers; the
    /// rest stay null and are created lazily.
    /// </summary>
    protected override void onPropertiesSet()
    {
        base.onPropertiesSet();

        var explicitsProperties = Properties.Properties(Names.Explicits);
        if (explicitsProperties != null)
            _explicits = new ExplicitCollection(explicitsProperties);

        var labelPropertyCollection = Properties.Properties(Names.LabelPaths);
        if (labelPropertyCollection != null)
            _labelPaths = new LabelPathCollection(labelPropertyCollection);
        
        var queryParametersPropertyCollection = Properties.Properties(Names.QueryParameterPaths);
        if (queryParametersPropertyCollection != null)
            _queryParameterPaths = new QueryParameterPathCollection(queryParametersPropertyCollection);

        var whereProperties = Properties.Properties(Names.ItemsWhere);
        if (whereProperties != null)
            _whereConditions = new ConditionCollection(whereProperties);
    }

    /// <summary>
    /// Used by the DataExplicits writer; it creates the Explicits store on first use.
    /// </summary>
    private void addExplicit(Explicit explicit_)
    {
        if (_explicits == null)
            _explicits = new ExplicitCollection(Properties.New(Names.Explicits));

        _explicits.Add(explicit_);
    }

    void createLabelPaths()
    {
        if (_labelPaths == null)
            _labelPaths = new LabelPathCollection(Properties.New(Names.LabelPaths));
    }

    /// <summary>
    /// Explicits and the items condition are not created here and stay null until written.
    /// </summary>
    void IBuild.Prepare()
    {
        createLabelPaths();
        createQueryParameterPaths();
    }
}

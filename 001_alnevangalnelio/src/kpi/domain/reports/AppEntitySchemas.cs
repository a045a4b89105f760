/*
 * Keeps an app name and a list of entity definition metadata in a property collection and builds a
 * typed App from them. The _entityDefs field is a typed view over the EntityDefs child collection:
 * it is created on the first add, rebuilt in onPropertiesSet and dropped in ClearEntityDefs.
 */
using System.Collections.Generic;
using alnevan.galnelio.app;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.view;
using alnevan.galnelio.property;

namespace alnevan.galnelio.kpi.domain.reports;

public class AppEntitySchemas : Propertied
{
    private PropertiedCollection<EntityDefMetaData> _entityDefs;

    public string AppName()
    {
        return Properties.String(nameof(AppName));
    }

    public AppEntitySchemas AppName(string appName)
    {
        Properties.String(nameof(AppName), appName);
        return this;
    }

    /// <summary>
    /// Returns an empty sequence rather than null until some definitions have been added.
    /// </summary>
    public IEnumerable<EntityDefMetaData> EntityDefs()
    {
        IOrdered<EntityDefMetaData> entityDefs = _entityDefs;
        return entityDefs ?? OrderedHelper<EntityDefMetaData>.Empty;
    }

    /// <summary>
    /// Appends to any existing definitions instead of replacing them, so two calls with two items
    /// each leave four.
    /// </summary>
    public AppEntitySchemas EntityDefs(IEnumerable<EntityDefMetaData> entityDefs)
    {
        if (_entityDefs == null)
            _entityDefs = new PropertiedCollection<EntityDefMetaData>(
                Properties.New("EntityDefs"));

        _entityDefs.AddRange(entityDefs);
        return this;
    }

    /// <summary>
    /// Also sets the stored EntityDefs collection to null, so the properties no longer carry the
    /// old list.
    /// </summary>
    public AppEntitySchemas ClearEntityDefs()
    {
        _entityDefs?.Clear();
        _entityDefs = null;
        Properties.Properties("EntityDefs", (PropertyCollection)null);
        return this;
    }

    public AppEntitySchemas() : base("AppEntitySchemas")
    {
    }

    public AppEntitySchemas(PropertyCollection properties) : base(properties)
    {
    }

    protected override void onPropertiesSet()
    {
        base.onPropertiesSet();

        PropertyCollection _entityDefsPropertyCollection = Properties.Properties("EntityDefs");
        if (_entityDefsPropertyCollection != null)
            _entityDefs = new PropertiedCollection<EntityDefMetaData>(_entityDefsPropertyCollection);
    }

    /// <summary>
    /// Copies the name and converts each definition with ToEntityDef in stored order; with none
    /// stored, the App gets only its name.
    /// </summary>
    public alnevan.galnelio.app.App CreateApp()
    {
        var app = new alnevan.galnelio.app.App();
        app.Name = AppName();

        foreach (var edmd in EntityDefs())
        {
            var entityDef = edmd.ToEntityDef();

            app.EntityDefs.Add(entityDef);
        }

        return app;
    }
}

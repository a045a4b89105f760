/*
 * Describes an embedded worksheet field with a path, a height and a list of data-link dependent
 * paths. The dependent path list is created on a DependentPaths node on first add, and
 * onPropertiesSet rebuilds it from that node.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.datalink;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
  [System.ComponentModel.Bindable(true)]
  public class EmbeddedWorksheet : Field<EmbeddedWorksheet>
  {
    private PropertiedCollection<DataLinkDependentPath> _dependentPaths;

    public EmbeddedWorksheet() : base("EmbeddedWorksheet")
    {
    }

    public EmbeddedWorksheet(PropertyCollection properties) : base(properties)
    {
    }

    public override string Type
    {
      get { return "EmbeddedWorksheet"; }
    }

    [System.ComponentModel.Bindable(true)]
    public EmbeddedWorksheet Path(string name)
    {
      this.Properties.String("Path", name);
      return this;
    }

    [System.ComponentModel.Bindable(true)]
    public int Height()
    {
      // Uses 500 when no Height is stored.
      return this.Properties.IntOrDefault("Height", 500).GetValueOrDefault();
    }

    public EmbeddedWorksheet Height(int height)
    {
      this.Properties.Int("Height", height);
      return this;
    }

    private void createDependentPaths()
    {
      if (_dependentPaths == null)
      {
        // Built without an item factory, unlike DocumentsFieldCollection.
        _dependentPaths = new PropertiedCollection<DataLinkDependentPath>(Properties.New("DependentPaths"));
      }
    }

    [System.ComponentModel.Bindable(true)]
    public IOrdered<DataLinkDependentPath> DependentPaths()
    {
      // Returns the shared empty instance until a dependent path is added or loaded.
      return _dependentPaths ?? OrderedHelper<DataLinkDependentPath>.Empty;
    }

    public EmbeddedWorksheet DependentPath(DataLinkDependentPath dependentPath)
    {
      createDependentPaths();

      _dependentPaths.Add(dependentPath);

      return this;
    }

    protected override void onPropertiesSet()
    {
      base.onPropertiesSet();

      PropertyCollection dependentPaths = Properties.Properties("DependentPaths");

      // A missing node leaves the list null, so DependentPaths() stays empty.
      if (dependentPaths != null)
      {
        _dependentPaths = new PropertiedCollection<DataLinkDependentPath>(dependentPaths);
      }
    }
  }
}

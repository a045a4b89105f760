/*
 * Items action that carries an ordered list of process parameter paths in a sub-collection under
 * "ParameterPaths". The list is created on the first add, can be shrunk with RemoveParameterPath,
 * and is rebuilt from stored properties in onPropertiesSet.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.process;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.itemsaction
{
  public class ProcessItemsActionInfo : ItemsActionInfo
  {
    private ProcessParameterPathCollection _parameterPaths;

    public ProcessItemsActionInfo ParameterPath(ProcessParameterPath parameterPath)
    {
      createParameterPaths();
      _parameterPaths.Add(parameterPath);
      return this;
    }

    private void createParameterPaths()
    {
      if (_parameterPaths == null)
      {
        _parameterPaths = new ProcessParameterPathCollection(Properties.New(Names.ParameterPaths));
      }
    }

    public ProcessItemsActionInfo RemoveParameterPath(ProcessParameterPath parameterPath)
    {
      // Before any path has been added there is no collection, so the call does nothing.
      _parameterPaths?.Remove(parameterPath);
      return this;
    }

    public IOrdered<ProcessParameterPath> ParameterPaths()
    {
      // Returns a shared empty list rather than null when no path has been added.
      return _parameterPaths ?? OrderedHelper<ProcessParameterPath>.Empty;
    }

    /// <summary>
    /// Uses the one name that ItemsActionInfoCollection's factory recognises.
    /// </summary>
    public ProcessItemsActionInfo() : base(Names.ProcessItemsActionInfo)
    {
    }

    public ProcessItemsActionInfo(PropertyCollection properties) : base(properties)
    {
    }

    protected override void onPropertiesSet()
    {
      base.onPropertiesSet();
      var parameterPatchProperties = Properties.Properties(Names.ParameterPaths);
      if (parameterPatchProperties != null)
      {
        _parameterPaths = new ProcessParameterPathCollection(parameterPatchProperties);
      }
    }

    private static class Names
    {
      public const string ProcessItemsActionInfo = "ProcessItemsActionInfo";
      public const string ParameterPaths = "ParameterPaths";
    }
  }
}

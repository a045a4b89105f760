/*
 * Holds internal view settings under the name "Internal", with one flag for optimized closing
 * during edit.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
  public class ViewDefInternal : Propertied
  {
    public ViewDefInternal() : base("Internal")
    {
    }
    
    public ViewDefInternal(PropertyCollection properties) : base(properties)
    {
    }
    
    [Bindable(true)]
    public bool EnableOptimizedCloseWhenEdit()
    {
      // An unset key reads as false.
      return Properties.BoolOrDefault("EnableOptimizedCloseWhenEdit") ?? false;
    }

    public ViewDefInternal EnableOptimizedCloseWhenEdit(bool disable)
    {
      // The argument is stored as given, so passing true turns the flag on.
      Properties.Bool("EnableOptimizedCloseWhenEdit", disable);
      return this;
    }
  }
  
}

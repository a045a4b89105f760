/*
 * A resource view model that is either local or inherited. Making it inherited adds an Extend tree
 * menu item, which stays usable while the item is disabled, and disables the non-local
 * descendants. Making it local removes that menu item and re-enables them. IsEnabled reports false
 * for as long as the item is not local. Extend turns the item local and shows it in the inspector.
 */
using Caliburn.Micro;
using Gemini.Modules.Inspector;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using alnevan.resourcebuilder.kBuilder.Helpers;
using System.Linq;


namespace alnevan.resourcebuilder.kBuilder.Core
{
  public abstract class InheritedViewModel<TResource> : ResourceViewModel<TResource>, IInheritedViewModel
  {
    private bool _isLocal = true;


    [System.ComponentModel.Browsable(false)]
    public bool IsLocal
    {
      get { return _isLocal; }
      set
      {
        if (_isLocal != value)
        {
          _isLocal = value;

          if (_isLocal == false)
          {
            TreeMenuItems.Add(
              new TreeItemMenuViewModel()
              {
                Name = "Extend",
                Label = "Extend",
                ExecuteAction = () => { Extend(); },
                IgnoreIsEnabled = true
              }
            );
          }
          else
          {
            // Only the first menu item named Extend is removed.
            var mi = TreeMenuItems.FirstOrDefault(mi => mi?.Name == "Extend");

            if (mi != null)
              TreeMenuItems.Remove(mi);
          }

          // Non-local descendants follow this item: they are disabled when it turns inherited and
          // enabled when it turns local.
          this.GetDescendants<ViewModel>(vm => (vm as IInheritedViewModel)?.IsLocal == false).Apply(vm => vm.IsEnabled = value);

          NotifyOfPropertyChange("IconSource");
          DirtyNotifyOfPropertyChange("IsLocal");
        }
      }
    }


    public override bool IsEnabled
    {
      get { return base.IsEnabled && IsLocal; }
      set { base.IsEnabled = value; }
    }


    public InheritedViewModel(TResource resource) : base(resource)
    {

    }


    protected virtual void Extend()
    {
      IsLocal = true;
      // IsLocal is set first, so the inspector receives the item in its local, enabled state.
      IoC.Get<IInspectorTool>().SelectedObject = ToInspectableObject();
    }
  }
}

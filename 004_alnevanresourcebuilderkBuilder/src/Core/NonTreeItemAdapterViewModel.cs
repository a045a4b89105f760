/*
 * Wraps a plain ViewModel as a hidden tree item. Name reads and writes the wrapped model. Hashing
 * and equality defer to the wrapped model, so an adapter equals its adapted view model, while two
 * adapters are compared with base equality.
 */
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;


namespace alnevan.resourcebuilder.kBuilder.Core
{
  public sealed class NonTreeItemAdapterViewModel : TreeItemViewModel
  {
    public ViewModel AdaptedViewModel { get; private set; }
    public override string Name
    {
      get { return AdaptedViewModel.Name; }
      set { AdaptedViewModel.Name = value; }
    }


    public NonTreeItemAdapterViewModel(ViewModel viewModel) : base(false)
    {
      AdaptedViewModel = viewModel;
      TreeIsVisible = false;
    }


    public override int GetHashCode()
    {
      return AdaptedViewModel.GetHashCode();
    }


    public override bool Equals(object obj)
    {
      if (obj is NonTreeItemAdapterViewModel)
        return base.Equals(obj);

      return AdaptedViewModel.Equals(obj);
    }
  }
}

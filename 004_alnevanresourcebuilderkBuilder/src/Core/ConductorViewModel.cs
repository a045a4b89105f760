/*
 * Mirrors the view model's Children into a private Caliburn.Micro conductor that keeps one item
 * active. The conductor is activated at construction, so ActivateItem can switch the single active
 * child at once. OnChildrenChanged copies adds and removes one by one, and on a reset it rebuilds
 * the conductor's list from Children.
 */
using System;
using System.Collections.Specialized;
using System.Linq;

using Caliburn.Micro;


namespace alnevan.resourcebuilder.kBuilder.Core
{
  public abstract class ConductorViewModel : ViewModel
  {
    private Conductor<IViewModel>.Collection.OneActive Conductor { get; set; } = new Conductor<IViewModel>.Collection.OneActive();
    public IViewModel ActiveItem { get { return Conductor.ActiveItem; } }


    public ConductorViewModel() : base()
    {
      Conductor.Activate();
    }


    public void ActivateItem(IViewModel item)
    {
      Conductor.ActivateItem(item);
      // ActiveItem only reads the conductor, so its change has to be raised here by hand.
      NotifyOfPropertyChange("ActiveItem");
    }


    /// <summary>
    /// The base handler runs first. Replace and Move events are not mirrored into the conductor.
    /// </summary>
    protected override void OnChildrenChanged(NotifyCollectionChangedEventArgs e)
    {
      base.OnChildrenChanged(e);

      if (e.Action == NotifyCollectionChangedAction.Add)
      {
        foreach (var item in e.NewItems.Cast<IViewModel>())
        {
          Conductor.Items.Add(item);
        }
      }
      else if (e.Action == NotifyCollectionChangedAction.Remove)
      {
        foreach (var item in e.OldItems.Cast<IViewModel>())
        {
          Conductor.Items.Remove(item);
        }
      }
      else if (e.Action == NotifyCollectionChangedAction.Reset)
      {
        Conductor.Items.Clear();
        foreach (var item in Children)
        {
          Conductor.Items.Add(item);
        }
      }
    }
  }
}

/*
 * Keeps an ordered list of anchor sections as Children, tracks the selected one, and assigns every
 * attribute of the primary entity to a section. On activation it makes sure at least one section
 * exists. It then collects the primary entity's attributes from the parent prompt and points any
 * attribute without a valid section at the selection. Changing the selection re-raises the Can*
 * flags and forwards the selected section's property changes to CanNavigationMoveNext. Persist and
 * Hydrate write and rebuild the children under one AnchorSections element.
 */
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using Caliburn.Micro;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Shell;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates.Hub;

public class AnchorSectionsViewModel : ViewModel, ICanNavigationMoveNext, IFinishNavigation, IHandleXml
{
  private AnchorSectionViewModel _selectedAnchorSection;

  public override string Name
  {
    get => "Anchor Sections";
    set { }
  }

  public AnchorSectionViewModel SelectedAnchorSection
  {
    get => _selectedAnchorSection;
    // The old section is unsubscribed before it is replaced, so only the current selection's
    // changes are forwarded.
    set
    {
      if (_selectedAnchorSection is not null)
        _selectedAnchorSection.PropertyChanged -= OnAnchorSectionPropertyChanged;
      _selectedAnchorSection = value;
      NotifyOfPropertyChange(nameof(SelectedAnchorSection));
      NotifyOfPropertyChange(nameof(CanAddAnchorSection));
      NotifyOfPropertyChange(nameof(CanRemoveAnchorSection));
      NotifyOfPropertyChange(nameof(CanMoveUp));
      NotifyOfPropertyChange(nameof(CanMoveDown));
      if (_selectedAnchorSection is not null)
        _selectedAnchorSection.PropertyChanged += OnAnchorSectionPropertyChanged;
    }
  }

  public bool CanAddAnchorSection => true;

  public bool CanMoveUp => SelectedAnchorSection is not null && Children.IndexOf(SelectedAnchorSection) > 0;

  /// <summary>
  /// With three children the last index is 2, and 2 &lt; 2 is false.
  /// </summary>
  public bool CanMoveDown => SelectedAnchorSection is not null && Children.IndexOf(SelectedAnchorSection) < Children.Count - 1;

  /// <summary>
  /// At least one section must remain, and the section labelled "Details" (Name
  /// "AnchorSectionDetails") can never be removed.
  /// </summary>
  public bool CanRemoveAnchorSection => Children.Count > 1 && SelectedAnchorSection.Name != "AnchorSectionDetails";

  public bool CanNavigationMoveNext
  {
    get
    {
      // Null children are skipped, and the first child that blocks makes the whole step block.
      foreach (var child in GetChildren<ICanNavigationMoveNext>())
        if (child is not null)
          if (!child.CanNavigationMoveNext)
            return false;

      return true;
    }
  }


  public OwnerObservableCollection<EntityAttributeViewModel> Fields { get; private set; } = new();


  public AnchorSectionsViewModel()
  {
  }

  protected override void OnActivate()
  {
    // When the list is empty, AddAnchorSection creates and selects the Details section. Otherwise
    // the first section is selected.
    if (Children.Count == 0)
      AddAnchorSection();
    else
      SelectedAnchorSection = GetChildren<AnchorSectionViewModel>().First();

    // Each First call throws if no AddEntitiesViewModel or no primary AddEntityViewModel exists.
    var fields = GetParentViewModel<NavigationPromptViewModel>()
        .GetChildren<AddEntitiesViewModel>()
        .First()
        .GetChildren<AddEntityViewModel>()
        .First(e => e.IsPrimary)
        .GetChildren<EntityAttributeViewModel>();

    Fields.Clear();
    foreach (var field in fields)
    {
      // Attributes with no section, or whose section is no longer among the children (for example
      // after Hydrate built new instances), are moved to the selection.
      if (field.AnchorSection is null)
        field.AnchorSection = SelectedAnchorSection;
      else if (!GetChildren<AnchorSectionViewModel>().Contains(field.AnchorSection))
        field.AnchorSection = SelectedAnchorSection;
      Fields.Add(field);
    }

    base.OnActivate();
  }

  public void AddAnchorSection()
  {
    // The label is set before the section is added, so it already has a valid name when it is
    // selected.
    var newSection = new AnchorSectionViewModel() { Label = "New Anchor Section" };
    Children.Add(newSection);
    SelectedAnchorSection = newSection;

    // The relabel turns the Name into "AnchorSectionDetails", which is the Name
    // CanRemoveAnchorSection protects.
    if (Children.Count == 1) // force the first section to be called Details
      newSection.Label = "Details";
  }

  public void RemoveAnchorSection()
  {
    var toDelete = SelectedAnchorSection;
    var index = Children.IndexOf(toDelete);
    Children.Remove(toDelete);
    // Removing index 2 of three leaves a count of 2, so the index steps back to 1. Removing index
    // 0 selects the section that shifted into index 0.
    if (index == Children.Count)
      index--;
    SelectedAnchorSection = (AnchorSectionViewModel)Children[index];

    // now re-assign any fields pointed to the deleted section.
    foreach (var field in Fields)
      if (!GetChildren<AnchorSectionViewModel>().Contains(field.AnchorSection))
        field.AnchorSection = SelectedAnchorSection;
  }

  public void MoveUp()
  {
    var index = Children.IndexOf(SelectedAnchorSection);
    // Depends on CanMoveUp having been true, because index 0 would move to -1.
    Children.Move(index, index - 1);
    NotifyOfPropertyChange(nameof(CanMoveUp));
    NotifyOfPropertyChange(nameof(CanMoveDown));
  }

  public void MoveDown()
  {
    var index = Children.IndexOf(SelectedAnchorSection);
    Children.Move(index, index + 1);
    NotifyOfPropertyChange(nameof(CanMoveUp));
    NotifyOfPropertyChange(nameof(CanMoveDown));
  }


  private void OnAnchorSectionPropertyChanged(object sender, PropertyChangedEventArgs e)
  {
    // Any change on the selected section, such as its Name, re-evaluates whether navigation may
    // proceed.
    NotifyOfPropertyChange(nameof(CanAddAnchorSection));
    NotifyOfPropertyChange(nameof(CanNavigationMoveNext));
  }


  #region iFinishNavigation 

  bool IFinishNavigation.FinishNavigation()
  {
    return false;
  }

  bool IFinishNavigation.BeforeFinish()
  {
    // Stops at the first child that returns false, so later children are not asked.
    foreach (var child in GetChildren<IFinishNavigation>())
      if (!child.BeforeFinish())
        return false;

    return true;
  }

  void IFinishNavigation.Finish()
  {
    foreach (var child in GetChildren<IFinishNavigation>())
      child.Finish();
  }

  #endregion iFinishNavigation


  #region IHandleXml

  public void Persist(XElement element)
  {
    var sections = new XElement("AnchorSections");

    foreach (var child in GetChildren<IHandleXml>())
      child.Persist(sections);

    element.Add(sections);
  }

  public void Hydrate(XElement element)
  {
    // Children are cleared before the element is looked for, so a missing AnchorSections element
    // leaves an empty list for OnActivate to fill.
    Children.Clear();

    var anchorSections = element.Element("AnchorSections");
    if (anchorSections is null)
      return;

    foreach (var anchorElement in anchorSections.Elements())
    {
      // Elements with any other name are ignored.
      if (anchorElement.Name == "AnchorSection")
      {
        var anchorSection = new AnchorSectionViewModel();
        anchorSection.Hydrate(anchorElement);
        Children.Add(anchorSection);
      }
    }
  }

  public void AllHydrated()
  {
  }

  #endregion IHandleXml
}

/*
 * Represents one named anchor section. Setting Label derives Name as "AnchorSection" plus the
 * label with spaces turned into underscores, and Name is checked by the application service.
 * Persist writes an AnchorSection element with Name and Label attributes. Hydrate reads them back
 * in that order, so a non-empty stored label replaces the stored name with the derived one.
 */
using System;
using System.Xml.Linq;
using alnevan.galnelio.utility;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Shell;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates.Hub;

public sealed class AnchorSectionViewModel : ViewModel, IHandleXml, ICanNavigationMoveNext
{
  #region Ctor

  public AnchorSectionViewModel()
  {
  }

  #endregion
  #region Public Properties

  public override string Name
  {
    get => _name;
    set
    {
      if (_name != value)
      {
        // The invalid value is stored before the throw, so CanNavigationMoveNext turns false and
        // the notification lets bound views disable moving on.
        _name = value;
        if (!Shell.ApplicationService.IsValidName(_name))
        {
          NotifyOfPropertyChange(nameof(CanNavigationMoveNext));
          throw new Exception("Invalid Section Name");
        }
        NotifyOfPropertyChange(nameof(Name));
      }
    }
  }

  public string Label
  {
    get => _label;
    set
    {
      if (_label != value)
      {
        _label = value;
        // For example, "New Anchor Section" gives "AnchorSectionNew_Anchor_Section".
        Name = "AnchorSection" + value.Replace(' ', '_');
        NotifyOfPropertyChange(nameof(Label));
      }
    }
  }
  #endregion Public Properties

  #region ICanNavigationMoveNext

  public bool CanNavigationMoveNext => Shell.ApplicationService.IsValidName(Name);

  #endregion

  #region Private Fields

  private string _name = string.Empty;
  private string _label = string.Empty;

  #endregion

  #region IHandleXml

  public void Persist(XElement element)
  {
    var sectionElement = new XElement("AnchorSection");
    sectionElement.AddAttribute("Name", Name);
    sectionElement.AddAttribute("Label", Label);
    element.Add(sectionElement);
  }

  public void Hydrate(XElement element)
  {
    if (element.Name != "AnchorSection")
      return;

    Name = element.GetString("Name", string.Empty);
    Label = element.GetString("Label", string.Empty);
  }

  public void AllHydrated()
  {
  }

  #endregion IHandleXml
}

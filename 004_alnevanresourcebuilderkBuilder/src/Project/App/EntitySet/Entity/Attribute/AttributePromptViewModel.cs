/*
 * Holds the data-type choice for an attribute prompt: the list of every EntityAttributeDataType
 * value to pick from, and the current pick, which starts at String.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.resourcebuilder.kBuilder.Shell;
using alnevan.galnelio.entity;

namespace alnevan.resourcebuilder.kBuilder.Project.App.EntitySet.Entity.Attribute
{
  public class AttributePromptViewModel : PromptViewModel
  {
    private EntityAttributeDataType _dataType;

    public IEnumerable<EntityAttributeDataType> DataTypes { get; private set; }
    public EntityAttributeDataType SelectedDataType
    {
      get { return _dataType; }
      set
      {
        _dataType = value;
        // Raises the notification on every set, even when the value is unchanged, because no
        // equality check guards it.
        NotifyOfPropertyChange("SelectedDataType");
      }
    }

    public AttributePromptViewModel()
    {
      DataTypes = Enum.GetValues(typeof(EntityAttributeDataType)).Cast<EntityAttributeDataType>();
      SelectedDataType = EntityAttributeDataType.String;
    }
  }
}

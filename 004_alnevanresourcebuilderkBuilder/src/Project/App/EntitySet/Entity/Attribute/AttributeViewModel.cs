/*
 * Wraps an EntityAttribute so it can be shown in a tree and edited in a property inspector. Each
 * property reads and writes the wrapped attribute directly and marks the view model dirty only
 * when the value really changes. The attribute's single Value slot is exposed through five typed
 * properties, and the inspector shows only the editor that matches DataType. When DataType is
 * Entity, a child EntitySetViewModel is either built from an existing EntitySet value in the
 * constructor or created on demand from an "Add Entity Set..." menu item, which removes itself
 * once used.
 */
using alnevan.galnelio.entity;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using ICSharpCode.TreeView;
using Gemini.Modules.Inspector.Inspectors;

namespace alnevan.resourcebuilder.kBuilder.Project.App.EntitySet.Entity.Attribute
{
    public class AttributeViewModel : ResourceViewModel<EntityAttribute>, ICloneableViewModel
    {
        #region General

        /// <summary>
        /// Gets the Source or URI for the Icon to display.
        /// </summary> 
        public override Uri IconSource
        {
            get { return ImageSourceHelper.GetResource("Attribute.png"); }
        }
        
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public override string Name
        {
            get { return Resource.Name; }
            set
            {
                // Comparing first means assigning the current name again skips both validation and
                // the dirty flag.
                if (Resource.Name != value)
                {
                    // An invalid name throws before Resource.Name is touched, so the attribute
                    // keeps its old name.
                    if (!Shell.ApplicationService.IsValidName(value))
                        throw new Exception("Invalid Name");

                    Resource.Name = value;
                    DirtyNotifyOfPropertyChange(nameof(Name), false);
                }
            }
        }

        public override bool CanOpen { get => false; }
        #endregion

        #region Attribute

        /// <summary>
        /// Gets or sets the property value for Property.
        /// </summary>        
        [ReadOnly(true)]
        [DisplayName("Data Type")]
        public EntityAttributeDataType DataType
        {
            get { return Resource.DataType; }
            set
            {
                // Unchanged values return early, so the menu check below runs only on a real
                // change of type.
                if (Resource.DataType != value)
                {
                    Resource.DataType = value;

                    // The getter now returns the new value. The menu item is offered only when the
                    // type becomes Entity and no child set exists yet.
                    if (DataType == EntityAttributeDataType.Entity && EntitySet == null)
                    {
                        TreeMenuItems.Add(new TreeItemMenuViewModel()
                        {
                            Name = "EntitySet",
                            Label = "Add Entity Set...",                            
                            ExecuteAction = AddEntitySet
                        });
                    }
                    
                    DirtyNotifyOfPropertyChange(nameof(DataType), false);
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the property value for Property.
        /// </summary>                            
        public EntityAttributeOperationType Operation
        {
            get { return Resource.Operation; }
            set
            {
                if (Resource.Operation != value)
                {
                    Resource.Operation = value;                    
                    DirtyNotifyOfPropertyChange(nameof(Operation), false);
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the property value for Property.
        /// </summary>    
        [DisplayName("Reference Type")]
        public EntityReferenceType ReferenceType
        {
            get { return Resource.ReferenceType; }
            set
            {
                if (Resource.ReferenceType != value)
                {
                    Resource.ReferenceType = value;                    
                    DirtyNotifyOfPropertyChange(nameof(ReferenceType), false);
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the property value for Property.
        /// </summary>  
        [Browsable(false)]
        [DisplayName("Value")]
        public string ValueText
        {
            // The "as" cast returns null when Value holds another type. For example, a stored
            // boxed long 5 reads here as null.
            get { return Resource.Value as string; }
            set
            {
                // This compares the cast, not the raw value. If Value holds a long and null is
                // assigned, null equals null, so nothing is written or dirtied.
                if (Resource.Value as string != value)
                {
                    Resource.Value = value;                    
                    DirtyNotifyOfPropertyChange(nameof(ValueText), false);
                }
            }
        }

        /// <summary>
        /// Gets or sets the property value for Property.
        /// </summary> 
        [Browsable(false)]
        [DisplayName("Value")]
        public long? ValueInteger
        {
            // Only a boxed long matches. A boxed int or any other type reads as null, and the
            // other typed getters behave the same way for their own types.
            get { return Resource.Value as long?; }
            set
            {
                if (Resource.Value as long? != value)
                {
                    Resource.Value = value;                    
                    DirtyNotifyOfPropertyChange(nameof(ValueInteger), false);
                }
            }
        }

        /// <summary>
        /// Gets or sets the property value for Property.
        /// </summary> 
        [Browsable(false)]
        [DisplayName("Value")]
        public decimal? ValueDecimal
        {
            get { return Resource.Value as decimal?; }
            set
            {
                if (Resource.Value as decimal? != value)
                {
                    Resource.Value = value;                    
                    DirtyNotifyOfPropertyChange(nameof(ValueDecimal), false);
                }
            }
        }

        /// <summary>
        /// Gets or sets the property value for Property.
        /// </summary> 
        [Browsable(false)]
        [DisplayName("Value")]
        public bool? ValueBoolean
        {
            get { return Resource.Value as bool?; }
            set
            {
                if (Resource.Value as bool? != value)
                {
                    Resource.Value = value;                    
                    DirtyNotifyOfPropertyChange(nameof(ValueBoolean), false);
                }
            }
        }

        /// <summary>
        /// Gets or sets the property value for Property.
        /// </summary> 
        [Browsable(false)]
        [DisplayName("Value")]
        public string ValueGuid
        {
            // Unlike the other typed getters, this one formats whatever non-null object is stored,
            // so it yields text even when Value is not a Guid.
            get { return Resource.Value?.ToString(); }
            set
            {
                // Null or unparsable text throws, and Value is left unchanged, so this field
                // cannot be cleared.
                if (Guid.TryParse(value, out var guid))
                {
                    // The parsed Guid is compared rather than the text. Re-entering the same Guid
                    // in another case or format therefore writes nothing and leaves the view model
                    // clean.
                    if (Resource.Value as Guid? != guid)
                    {
                        Resource.Value = guid;                        
                        DirtyNotifyOfPropertyChange(nameof(ValueGuid), false);
                    }
                }
                else throw new Exception("Guid is not a valid format");
            }
        }

        /// <summary>
        /// This is set by the constructor or by AddEntitySet. Null means the attribute has no child
        /// set node yet.
        /// </summary>
        public EntitySetViewModel EntitySet { get; private set; }

        #endregion

        public AttributeViewModel(EntityAttribute attribute)
            : base(attribute)
        {     
            // Both conditions must hold. An Entity attribute whose Value is null or of another
            // type gets no child here, and OnInitializeViewModel then offers the add menu item.
            if (Resource.DataType == EntityAttributeDataType.Entity && Resource.Value is alnevan.galnelio.entity.EntitySet)
            {
                EntitySet = new EntitySetViewModel((alnevan.galnelio.entity.EntitySet)attribute.Value);
                Children.Add(EntitySet);
            }
            
            // ParentViewModel is read only when the item is queried or invoked, not during
            // construction. Whether removal is allowed is left to the parent.
            TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
                ExecuteAction = () =>
                {
                    ParentViewModel.Children.Remove(this);
                }
            });
        }

        protected override void OnInitializeViewModel()
        {
            // This applies the same condition as the DataType setter, so an Entity attribute
            // loaded without a set gets the add item at initialization.
            if (DataType == EntityAttributeDataType.Entity && EntitySet == null)
            {
                TreeMenuItems.Add(new TreeItemMenuViewModel()
                {
                    Name = "EntitySet",
                    Label = "Add Entity Set...",                    
                    ExecuteAction = AddEntitySet
                });
            }
            
            base.OnInitializeViewModel();
        }

        protected override Gemini.Modules.Inspector.InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            // Each value editor is bound to one typed property, and its visibility is re-evaluated
            // when DataType raises a change. String, Date and Variant share the text editor, and
            // Decimal and Money share the decimal editor. Any type not listed, such as Entity,
            // shows no value editor.
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g => g                
                    .WithEditor(this, a => a.ValueText, new TextBoxEditorViewModel<string>().WithVisibilityConditional(() => DataType == EntityAttributeDataType.String || DataType == EntityAttributeDataType.Date || DataType == EntityAttributeDataType.Variant, this, a => a.DataType))
                    .WithEditor(this, a => a.ValueGuid, new TextBoxEditorViewModel<string>().WithVisibilityConditional(() => DataType == EntityAttributeDataType.Guid, this, a => a.DataType))
                    .WithEditor(this, a => a.ValueInteger, new TextBoxEditorViewModel<long>().WithVisibilityConditional(() => DataType == EntityAttributeDataType.Integer, this, a => a.DataType))
                    .WithEditor(this, a => a.ValueDecimal, new TextBoxEditorViewModel<decimal>().WithVisibilityConditional(() => DataType == EntityAttributeDataType.Decimal || DataType == EntityAttributeDataType.Money, this, a => a.DataType))
                    .WithEditor(this, a => a.ValueBoolean, new CheckBoxEditorViewModel().WithVisibilityConditional(() => DataType == EntityAttributeDataType.Boolean, this, a => a.DataType)));
        }

        private void AddEntitySet()
        {
            // The attribute's Value is replaced by a new empty EntitySet, so any earlier value is
            // discarded.
            EntitySet = new EntitySetViewModel(new alnevan.galnelio.entity.EntitySet());
            Resource.Value = EntitySet.Resource;
            Children.Add(EntitySet);            
            // First throws if no item named "EntitySet" exists. Only the first matching item is
            // removed.
            TreeMenuItems.Remove(TreeMenuItems.First(m => m?.Name == "EntitySet"));
        }

        #region ICloneableViewModel Members

        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            // The copy is wrapped by a new view model, so its constructor runs again. A child
            // EntitySetViewModel is rebuilt only if the copied Value is an EntitySet.
            return new AttributeViewModel(new EntityAttribute(Resource, false));
        }

        #endregion
    }
}

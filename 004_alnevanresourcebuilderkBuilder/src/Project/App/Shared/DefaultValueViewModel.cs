/*
 * Provides the shared base for view models that edit one default value resource. It exposes the
 * resource's culture code through an inspector combo box and adds a Remove entry to the tree menu.
 * Derived view models are created through OnNewDefaultValue, which maps a type name string to the
 * matching subclass and wraps either the supplied resource or a newly constructed one. Edits made
 * in the inspector reach CultureCode, which writes directly to Resource and reports the change.
 */
using alnevan.galnelio.entity.data.defaultvalue;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using Gemini.Modules.Inspector;
using System.Collections.Generic;
using alnevan.resourcebuilder.kBuilder.Project.App.Culture;
using System.ComponentModel;
using System;
using System.Linq;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Shared
{
    public abstract class DefaultValueViewModel : ResourceViewModel<DefaultValueBase>
    {
        /// <summary>
        /// Name is fixed: the getter returns null and the setter discards its input, and
        /// Browsable(false) keeps it out of property grids that honour the attribute.
        /// </summary>
        [Browsable(false)]
        public override string Name { get => null; set { } }

        public override Uri IconSource => ImageSourceHelper.GetResource("DefaultValue.png");

        public override bool CanOpen => false;

        [Browsable(false)]
        public string CultureCode
        {
            get => Resource.CultureCode;
            set
            {
                // Only a value that differs is written and reported, so assigning the current code
                // again raises no change notification.
                if (Resource.CultureCode != value)
                {
                    Resource.CultureCode = value;
                    DirtyNotifyOfPropertyChange("CultureCode");
                }
            }
        }

        /// <summary>
        /// The list is rebuilt on each read from the display names in
        /// CultureViewModel.CultureInfos, sorted with the default string ordering.
        /// </summary>
        [Browsable(false)]
        public IEnumerable<string> CultureList => CultureViewModel.CultureInfos.Select(ci => ci.DisplayName).OrderBy(s => s);

        public DefaultValueViewModel(DefaultValueBase defaultValue) : base(defaultValue)
        { }

        protected override void OnInitializeViewModel()
        {
            // The Remove item reads ParentViewModel each time it is evaluated, so a parent must be
            // set by then; removal takes this view model out of the parent's Children.
            TreeMenuItems.Add(new TreeItemMenuViewModel { Name = "Remove", Label = "Remove", CanExecuteAction = () => ParentViewModel.CanRemoveChild(this), ExecuteAction = () => ParentViewModel.Children.Remove(this) });

            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            // Adds a CultureCode combo box to the General group, alongside whatever the base
            // builder already holds; its items come from CultureList through CultureCodeConverter.
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory,
                                        g => g
                                            .WithEditor(this,
                                                        a => a.CultureCode,
                                                        new ComboBoxEditorViewModel<string, IEnumerable<string>>(this, () => CultureList, new CultureCodeConverter()).IncludeEmpty()));
        }

        public static DefaultValueViewModel OnNewDefaultValue(string defaultValueType, DefaultValueBase defaultValue = null)
        {
            // Matching is case-sensitive, and several names share one view model: Lookup, Text and
            // TextTokenized give DefaultTextViewModel, while Date and DateTime give
            // DefaultDateViewModel. For example, ("DateTime", null) returns a DefaultDateViewModel
            // around a new DefaultDate. A non-null defaultValue of the wrong class fails the cast
            // with InvalidCastException.
            switch (defaultValueType)
            {
                case "Default":
                    return new DefaultConfigEntityViewModel((DefaultConfigEntity)defaultValue ?? new DefaultConfigEntity());
                case "Entity":
                    return new DefaultEntityViewModel((DefaultEntity)defaultValue ?? new DefaultEntity());
                case "Lookup":
                case "Text":
                case "TextTokenized":
                    return new DefaultTextViewModel((DefaultText)defaultValue ?? new DefaultText());
                case "Date":
                case "DateTime":
                    return new DefaultDateViewModel((DefaultDate)defaultValue ?? new DefaultDate());
                case "Boolean":
                    return new DefaultBooleanViewModel((DefaultBoolean)defaultValue ?? new DefaultBoolean());
                case "Integer":
                    return new DefaultIntegerViewModel((DefaultInteger)defaultValue ?? new DefaultInteger());
                case "Number":
                    return new DefaultNumberViewModel((DefaultNumber)defaultValue ?? new DefaultNumber());
                case "Currency":
                    return new DefaultCurrencyViewModel((DefaultCurrency)defaultValue ?? new DefaultCurrency());
                // Any other name, null included, ends here and throws.
                default:
                    throw new Exception("Unknown default value " + defaultValueType);
            }
        }
    }
}

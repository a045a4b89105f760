/*
 * Exposes a log definition's field-display options as editable properties and hosts its field
 * definitions as a child node in the tree. Each option property reads and writes through
 * Resource.FieldOptions(), and a setter changes the resource and raises the dirty change
 * notification only when the new value differs. The constructor builds the FieldDefs collection
 * from Resource.FieldDefs() and wraps each entry in a DynamicViewModel. The inspector offers the
 * field names from FieldDefs as combo-box choices for the field-name properties and uses a label
 * editor for Separator. The "Add Field Definition..." tree menu item prompts for a name and adds a
 * new definition to that collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.hub.definition;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using Gemini.Modules.Inspector;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using alnevan.resourcebuilder.kBuilder.Helpers;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.LogDef;

public class LogDefViewModel : ResourceViewModel<alnevan.galnelio.hub.definition.LogDef>
{
    /// <summary>
    /// Name is not stored: the getter always yields null, assignments are discarded, and
    /// Browsable(false) keeps it out of default property listings.
    /// </summary>
    [Browsable(false)]
    public override string Name { get => null; set { } }

    public override Uri? IconSource => ImageSourceHelper.GetResource("Log.png");
    /// <summary>
    /// The log definition cannot be opened; it is edited only through the inspector.
    /// </summary>
    public override bool CanOpen => false;

    /// <summary>
    /// Browsable(false) hides this from default property listings, but
    /// CreateInspectableObjectBuilder still registers a combo-box editor for it explicitly, as it
    /// does for the other field-name properties.
    /// </summary>
    [Browsable(false)]
    [DisplayName("Icon Field")]
    public string IconField
    {
        get => Resource.FieldOptions().IconField();
        set
        {
            // Comparing first means assigning the current value is a no-op, so re-selecting the
            // same field neither marks the resource dirty nor raises a change notification; every
            // setter in this class follows this pattern.
            if (Resource.FieldOptions().IconField() != value)
            {
                Resource.FieldOptions().IconField(value);
                DirtyNotifyOfPropertyChange("IconField", false);
            }
        }
    }
    
    [Browsable(false)]
    [DisplayName("Title Field")]
    public string TitleField
    {
        get => Resource.FieldOptions().TitleField();
        set
        {
            if (Resource.FieldOptions().TitleField() != value)
            {
                Resource.FieldOptions().TitleField(value);
                DirtyNotifyOfPropertyChange("TitleField", false);
            }
        }
    }
    
    [Browsable(false)]
    [DisplayName("Description Field")]
    public string DescriptionField
    {
        get => Resource.FieldOptions().DescriptionField();
        set
        {
            if (Resource.FieldOptions().DescriptionField() != value)
            {
                Resource.FieldOptions().DescriptionField(value);
                DirtyNotifyOfPropertyChange("DescriptionField", false);
            }
        }
    }
    
    /// <summary>
    /// The Enable... flags are not hidden with Browsable(false), and CreateInspectableObjectBuilder
    /// gives them no explicit editor.
    /// </summary>
    [DisplayName("Enable First Field Label")]
    public bool EnableFirstFieldLabel
    {
        get => Resource.FieldOptions().EnableFirstFieldLabel();
        set
        {
            if (Resource.FieldOptions().EnableFirstFieldLabel() != value)
            {
                Resource.FieldOptions().EnableFirstFieldLabel(value);
                DirtyNotifyOfPropertyChange("EnableFirstFieldLabel", false);
            }
        }
    }
    
    [Browsable(false)]
    [DisplayName("First Field")]
    public string FirstField
    {
        get => Resource.FieldOptions().FirstField();
        set
        {
            if (Resource.FieldOptions().FirstField() != value)
            {
                Resource.FieldOptions().FirstField(value);
                DirtyNotifyOfPropertyChange("FirstField", false);
            }
        }
    }
    
    [DisplayName("Enable Second Field Label")]
    public bool EnableSecondFieldLabel
    {
        get => Resource.FieldOptions().EnableSecondFieldLabel();
        set
        {
            if (Resource.FieldOptions().EnableSecondFieldLabel() != value)
            {
                Resource.FieldOptions().EnableSecondFieldLabel(value);
                DirtyNotifyOfPropertyChange("EnableSecondFieldLabel", false);
            }
        }
    }
    
    [Browsable(false)]
    [DisplayName("Second Field")]
    public string SecondField
    {
        get => Resource.FieldOptions().SecondField();
        set
        {
            if (Resource.FieldOptions().SecondField() != value)
            {
                Resource.FieldOptions().SecondField(value);
                DirtyNotifyOfPropertyChange("SecondField", false);
            }
        }
    }
    
    [DisplayName("Enable Third Field Label")]
    public bool EnableThirdFieldLabel
    {
        get => Resource.FieldOptions().EnableThirdFieldLabel();
        set
        {
            if (Resource.FieldOptions().EnableThirdFieldLabel() != value)
            {
                Resource.FieldOptions().EnableThirdFieldLabel(value);
                DirtyNotifyOfPropertyChange("EnableThirdFieldLabel", false);
            }
        }
    }
    
    [Browsable(false)]
    [DisplayName("Third Field")]
    public string ThirdField
    {
        get => Resource.FieldOptions().ThirdField();
        set
        {
            if (Resource.FieldOptions().ThirdField() != value)
            {
                Resource.FieldOptions().ThirdField(value);
                DirtyNotifyOfPropertyChange("ThirdField", false);
            }
        }
    }
    
    [DisplayName("Enable Fourth Field Label")]
    public bool EnableFourthFieldLabel
    {
        get => Resource.FieldOptions().EnableFourthFieldLabel();
        set
        {
            if (Resource.FieldOptions().EnableFourthFieldLabel() != value)
            {
                Resource.FieldOptions().EnableFourthFieldLabel(value);
                DirtyNotifyOfPropertyChange("EnableFourthFieldLabel", false);
            }
        }
    }
    
    [Browsable(false)]
    [DisplayName("Fourth Field")]
    public string FourthField
    {
        get => Resource.FieldOptions().FourthField();
        set
        {
            if (Resource.FieldOptions().FourthField() != value)
            {
                Resource.FieldOptions().FourthField(value);
                DirtyNotifyOfPropertyChange("FourthField", false);
            }
        }
    }
    
    /// <summary>
    /// Separator has no DisplayName and is edited through the label editor set up in
    /// CreateInspectableObjectBuilder, not as free text.
    /// </summary>
    [Browsable(false)]
    public string Separator
    {
        get => Resource.FieldOptions().Separator();
        set
        {
            if (Resource.FieldOptions().Separator() != value)
            {
                Resource.FieldOptions().Separator(value);
                DirtyNotifyOfPropertyChange("Separator", false);
            }
        }
    }

    /// <summary>
    /// Assigned once in the constructor; the private setter keeps callers from replacing the
    /// collection the tree is bound to.
    /// </summary>
    public CollectionViewModel<IResourceViewModel<FieldDef>> FieldDefs { get; private set; }

    /// <summary>
    /// This is re-evaluated on each enumeration, and the combo boxes receive it through a lambda.
    /// So a field definition added later, for example "Status", appears as a choice the next time
    /// the list is read.
    /// </summary>
    public IEnumerable<string> FieldDefNames => FieldDefs.Select(d => d.Name);

    public LogDefViewModel(alnevan.galnelio.hub.definition.LogDef logDef) : base(logDef)
    {
        // Copying is turned off for log definitions.
        this.CanCopy = false;
        // The collection wraps the resource's own FieldDefs() list and uses the factory lambda to
        // build a DynamicViewModel for each FieldDef.
        this.FieldDefs = new ResourceCollectionViewModel<IResourceViewModel<FieldDef>, FieldDef>
        (
            "FieldDef.png",
            Resource.FieldDefs(),
            f => new DynamicViewModel<FieldDef>(f)
        )
        { DisplayName = "Field Definitions" };

        // The menu item is attached to the collection node, not to the log definition, so it
        // appears when the "Field Definitions" node is used.
        this.FieldDefs.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Field Definition...", ExecuteAction = () => AddFieldDef() });

        // Adding the collection to Children places it under the log definition in the tree.
        this.Children.Add(this.FieldDefs);
    }

    /// <summary>
    /// Only forwards to the base class; there is no extra setup to pair with the uninitialize step.
    /// </summary>
    protected override void OnInitializeViewModel()
    {
        base.OnInitializeViewModel();
    }

    protected override void OnUninitializeViewModel()
    {
        base.OnUninitializeViewModel();
    }

    /// <summary>
    /// Extends the base builder with the General group. IncludeEmpty on each editor offers an empty
    /// choice, so a field slot can be cleared. For Separator, the label editor lists App.LabelList,
    /// and its add callback creates a label through App.AddLabel and assigns it straight to
    /// Separator. That assignment goes through the setter, so it marks the resource dirty.
    /// </summary>
    protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
    {
        return base.CreateInspectableObjectBuilder()
            .WithCollapsibleGroup(GeneralCategory, g => g
                .WithEditor(this, a => a.IconField, new ComboBoxEditorViewModel<string, IEnumerable<string>>(this, () => this.FieldDefNames).IncludeEmpty())
                .WithEditor(this, a => a.TitleField, new ComboBoxEditorViewModel<string, IEnumerable<string>>(this, () => this.FieldDefNames).IncludeEmpty())
                .WithEditor(this, a => a.DescriptionField, new ComboBoxEditorViewModel<string, IEnumerable<string>>(this, () => this.FieldDefNames).IncludeEmpty())
                .WithEditor(this, a => a.FirstField, new ComboBoxEditorViewModel<string, IEnumerable<string>>(this, () => this.FieldDefNames).IncludeEmpty())
                .WithEditor(this, a => a.SecondField, new ComboBoxEditorViewModel<string, IEnumerable<string>>(this, () => this.FieldDefNames).IncludeEmpty())
                .WithEditor(this, a => a.ThirdField, new ComboBoxEditorViewModel<string, IEnumerable<string>>(this, () => this.FieldDefNames).IncludeEmpty())
                .WithEditor(this, a => a.FourthField, new ComboBoxEditorViewModel<string, IEnumerable<string>>(this, () => this.FieldDefNames).IncludeEmpty())
                .WithEditor(this, a => a.Separator, 
                    new LabelEditorViewModel<IEnumerable<string>>(
                        this.App, this.App, () => this.App.LabelList, 
                        () => 
                            this.App.AddLabel(l => this.Separator = l, true),
                        new CultureLabelConverter()
                    ).IncludeEmpty())
            );
    }

    /// <summary>
    /// Invoked only from the tree menu item registered in the constructor.
    /// </summary>
    void AddFieldDef()
    {
        // The validator passes each entry to the application service's IsValidName, and the third
        // argument is the message shown when that check fails.
        var name = ViewModel.Shell.ShowInput("New Field Definition", "Enter a name for the field definition:", "The name of the field definition is invalid.", (n) => ViewModel.Shell.ApplicationService.IsValidName(n), null, null);
        // A null or empty result adds nothing. Otherwise a FieldDef named with the entered text is
        // wrapped in a DynamicViewModel and added to FieldDefs.Children, which makes the name
        // available to the combo boxes through FieldDefNames.
        if (!string.IsNullOrEmpty(name))
            FieldDefs.Children.Add(new DynamicViewModel<FieldDef>(new FieldDef().Name(name)));
    }
}

/*
 * Wraps a reference control's settings for the property inspector, one property per setting. Each
 * property reads from the resource and writes back with a dirty change notification only when the
 * new value differs. On initialisation an empty AppName is filled from App.RootName before base
 * setup runs. Three string settings are hidden from default listing and instead get combo box
 * editors in the General group, whose options come from the App's entity definition and legacy
 * data source lists.
 */
using Caliburn.Micro;
using Gemini.Modules.Inspector;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.galnelio.ui;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.resourcebuilder.kBuilder.Project.App.View.Control.Settings;

public sealed class ReferenceSettingsViewModel : SettingsViewModel<ReferenceControlSettings>
{

    /// <summary>
    /// The setter discards any value, so the node always reports the fixed name.
    /// </summary>
    [ReadOnly(true)]
    public override string Name
    {
        get => "Reference Settings";
        set { }
    }

    #region Properties
    /// <summary>
    /// Every property below follows the same pattern: compare with the resource value, assign on a
    /// difference, and pass the property's own name to DirtyNotifyOfPropertyChange; that string
    /// must match the property name for bindings to refresh.
    /// </summary>
    [DisplayName("App Name")]
    public string AppName
    {
        get => Resource.AppName;
        set
        {
            if (Resource.AppName != value)
            {
                Resource.AppName = value;

                DirtyNotifyOfPropertyChange("AppName");
            }
        }
    }

    /// <summary>
    /// Hidden from automatic listing because CreateInspectableObjectBuilder adds it back with a
    /// combo box over App.EntityDefList.
    /// </summary>
    [Browsable(false)]
    [DisplayName("Entity Definition Name")]
    public string EntityDefName
    {
        get => Resource.EntityDefName;
        set
        {
            if (Resource.EntityDefName != value)
            {
                Resource.EntityDefName = value;

                DirtyNotifyOfPropertyChange("EntityDefName");
            }
        }
    }

    [DisplayName("Can Manage Composite Documents")]
    public bool CanManageCompositeDocuments
    {
        get => Resource.CanManageCompositeDocuments;
        set
        {
            if (Resource.CanManageCompositeDocuments != value)
            {
                Resource.CanManageCompositeDocuments = value;

                DirtyNotifyOfPropertyChange("CanManageCompositeDocuments");
            }
        }
    }

    [DisplayName("Can Add")]
    public bool CanAdd
    {
        get => Resource.CanAdd;
        set
        {
            if (Resource.CanAdd != value)
            {
                Resource.CanAdd = value;

                DirtyNotifyOfPropertyChange("CanAdd");
            }
        }
    }

    [DisplayName("Can Edit")]
    public bool CanEdit
    {
        get => Resource.CanEdit;
        set
        {
            if (Resource.CanEdit != value)
            {
                Resource.CanEdit = value;

                DirtyNotifyOfPropertyChange("CanEdit");
            }
        }
    }

    [DisplayName("Can Update")]
    public bool CanUpdate
    {
        get => Resource.CanUpdate;
        set
        {
            if (Resource.CanUpdate != value)
            {
                Resource.CanUpdate = value;

                DirtyNotifyOfPropertyChange("CanUpdate");
            }
        }
    }

    [DisplayName("Can Remove")]
    public bool CanRemove
    {
        get => Resource.CanRemove;
        set
        {
            if (Resource.CanRemove != value)
            {
                Resource.CanRemove = value;

                DirtyNotifyOfPropertyChange("CanRemove");
            }
        }
    }

    [DisplayName("Can Remove Domain Files Only")]
    public bool CanRemoveDomainFilesOnly
    {
        get => Resource.CanRemoveDomainFilesOnly;
        set
        {
            if (Resource.CanRemoveDomainFilesOnly != value)
            {
                Resource.CanRemoveDomainFilesOnly = value;

                DirtyNotifyOfPropertyChange("CanRemoveDomainFilesOnly");
            }
        }
    }

    [DisplayName("Can Markup")]
    public bool CanMarkup
    {
        get => Resource.CanMarkup;
        set
        {
            if (Resource.CanMarkup != value)
            {
                Resource.CanMarkup = value;

                DirtyNotifyOfPropertyChange("CanMarkup");
            }
        }
    }

    /// <summary>
    /// Three-state setting: the getter converts the resource value with ToNullableBoolean, and the
    /// setter converts the incoming value with ToBooleanType before comparing, so a value that
    /// converts to the stored one causes no write and no dirty mark.
    /// </summary>
    [DisplayName("Can Markup Extract")]
    public bool? CanMarkupExtract
    {
        get => Resource.CanMarkupExtract.ToNullableBoolean();
        set
        {
            if (Resource.CanMarkupExtract != value.ToBooleanType())
            {
                Resource.CanMarkupExtract = value.ToBooleanType();

                DirtyNotifyOfPropertyChange("CanMarkupExtract");
            }
        }
    }

    [DisplayName("Markup Extract Label")]
    public string MarkupExtractLabel
    {
        get => Resource.MarkupExtractLabel;
        set
        {
            if (Resource.MarkupExtractLabel != value)
            {
                Resource.MarkupExtractLabel = value;

                DirtyNotifyOfPropertyChange("MarkupExtractLabel");
            }
        }
    }

    [DisplayName("Can Open")]
    public bool CanOpen
    {
        get => Resource.CanOpen;
        set
        {
            if (Resource.CanOpen != value)
            {
                Resource.CanOpen = value;

                DirtyNotifyOfPropertyChange("CanOpen");
            }
        }
    }

    [DisplayName("Can Download")]
    public bool CanDownload
    {
        get => Resource.CanDownload;
        set
        {
            if (Resource.CanDownload != value)
            {
                Resource.CanDownload = value;

                DirtyNotifyOfPropertyChange("CanDownload");
            }
        }
    }

    /// <summary>
    /// Hidden here and re-added by CreateInspectableObjectBuilder as a combo box over
    /// App.LegacyDataSourceList that also offers an empty choice.
    /// </summary>
    [Browsable(false)]
    [DisplayName("Reference Type Data Source")]
    public string ReferenceTypeDataSource
    {
        get => Resource.ReferenceTypeDataSource;
        set
        {
            if (Resource.ReferenceTypeDataSource != value)
            {
                Resource.ReferenceTypeDataSource = value;

                DirtyNotifyOfPropertyChange("ReferenceTypeDataSource");
            }
        }
    }

    [DisplayName("Always Include On Send")]
    public bool AlwaysIncludeOnSend
    {
        get => Resource.AlwaysIncludeOnSend;
        set
        {
            if (Resource.AlwaysIncludeOnSend != value)
            {
                Resource.AlwaysIncludeOnSend = value;

                DirtyNotifyOfPropertyChange("AlwaysIncludeOnSend");
            }
        }
    }

    [DisplayName("Always Include Markup On Send")]
    public bool AlwaysIncludeMarkupOnSend
    {
        get => Resource.AlwaysIncludeMarkupOnSend;
        set
        {
            if (Resource.AlwaysIncludeMarkupOnSend != value)
            {
                Resource.AlwaysIncludeMarkupOnSend = value;

                DirtyNotifyOfPropertyChange("AlwaysIncludeMarkupOnSend");
            }
        }
    }

    [DisplayName("Include Child References")]
    [Description("If true, the reference control will automatically include any references on child entities under the current entity for use in composite documents.")]
    public bool IncludeChildReferences
    {
        get => Resource.IncludeChildReferences;
        set
        {
            if (Resource.IncludeChildReferences != value)
            {
                Resource.IncludeChildReferences = value;

                DirtyNotifyOfPropertyChange("IncludeChildReferences");
            }
        }
    }

    /// <summary>
    /// Handled like ReferenceTypeDataSource: hidden here and given a legacy data source combo box
    /// with an empty choice.
    /// </summary>
    [Browsable(false)]
    [DisplayName("Child References Data Source")]
    [Description("Name of data source used to obtain child references on the current entity.")]
    public string ChildReferencesDataSource
    {
        get => Resource.ChildReferencesDataSource;
        set
        {
            if (Resource.ChildReferencesDataSource != value)
            {
                Resource.ChildReferencesDataSource = value;

                DirtyNotifyOfPropertyChange("ChildReferencesDataSource");
            }
        }
    }

    [DisplayName("Children Data Source Field")]
    [Description("Name of the data source field used to obtain children entities on the current entities.")]
    public string ChildrenDataSourceField
    {
        get => Resource.ChildrenDataSourceField;
        set
        {
            if (Resource.ChildrenDataSourceField != value)
            {
                Resource.ChildrenDataSourceField = value;

                DirtyNotifyOfPropertyChange("ChildrenDataSourceField");
            }
        }
    }

    [DisplayName("Children References Data Source Field")]
    [Description("Name of data source field to obtain child references on the current entity.")]
    public string ChildrenReferencesDataSourceField
    {
        get => Resource.ChildrenReferencesDataSourceField;
        set
        {
            if (Resource.ChildrenReferencesDataSourceField != value)
            {
                Resource.ChildrenReferencesDataSourceField = value;

                DirtyNotifyOfPropertyChange("ChildrenReferencesDataSourceField");
            }
        }
    }
    #endregion

    public ReferenceSettingsViewModel(ReferenceControlSettings referenceSettings) : base(referenceSettings)
    {

    }

    /// <summary>
    /// AppName is set before base initialisation, and through the property setter, so a reference
    /// without an app name gets App.RootName and is marked dirty when that differs; a non-empty
    /// name is left as it is.
    /// </summary>
    protected override void OnInitializeViewModel()
    {
        if (string.IsNullOrEmpty(AppName))
            AppName = App.RootName;

        base.OnInitializeViewModel();
    }

    /// <summary>
    /// Adds three combo box editors to the base builder's GeneralCategory group: EntityDefName
    /// chooses from App.EntityDefList, while ReferenceTypeDataSource and ChildReferencesDataSource
    /// choose from App.LegacyDataSourceList with IncludeEmpty, so those two can be set to an empty
    /// choice. The lists are passed as lambdas, so they are not read here but when the editor calls
    /// them.
    /// </summary>
    protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
    {
        return base.CreateInspectableObjectBuilder()
            .WithCollapsibleGroup(GeneralCategory, g => g
                .WithEditor(this, a => a.EntityDefName, new ComboBoxEditorViewModel<string, IEnumerable<string>>(App, () => App.EntityDefList))
                .WithEditor(this, a => a.ReferenceTypeDataSource, new ComboBoxEditorViewModel<string, IEnumerable<string>>(App, () => App.LegacyDataSourceList).IncludeEmpty())
                .WithEditor(this, a => a.ChildReferencesDataSource, new ComboBoxEditorViewModel<string, IEnumerable<string>>(App, () => App.LegacyDataSourceList).IncludeEmpty()));
    }
}

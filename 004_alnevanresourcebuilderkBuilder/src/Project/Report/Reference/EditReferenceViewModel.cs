/*
 * Holds one row of the reference picker: an app name, its dev group, a selected flag that raises
 * change notification, and the app the row resolves to. The name-based constructor looks the app
 * up through ApplicationService from IoC. The schema-based constructor keeps the schemas and
 * builds a bare App that carries only their app name.
 */
using Caliburn.Micro;

using alnevan.galnelio.kpi.domain.reports;
using alnevan.resourcebuilder.kBuilder.Services;

using System.ComponentModel;

namespace alnevan.resourcebuilder.kBuilder.Project.Report.Reference;

public class EditReferenceViewModel : PropertyChangedBase
{
    #region Fields

    private bool _isReferenceSelected;

    #endregion

    #region Properties

    public galnelio.app.App AppFromReferenceApp { get; private set; }

    public string Name { get; private set; }

    public string DevGroup { get; private set; }

    public AppEntitySchemas AppEntitySchemas { get; private set; }

    [Browsable(false)]
    public bool IsReferenceSelected
    {
        get => this._isReferenceSelected;

        set
        {
            if (this._isReferenceSelected != value)
            {
                this._isReferenceSelected = value;
                this.NotifyOfPropertyChange(nameof(this.IsReferenceSelected));
            }
        }
    }

    #endregion

    public EditReferenceViewModel(string name, string devGroup)
    {
        this.Name = name;
        this.DevGroup = devGroup;
        this.AppFromReferenceApp = IoC.Get<ApplicationService>().GetAppByName(name);
    }

    /// <summary>
    /// DevGroup stays null on this path, and on the other constructor AppEntitySchemas stays null.
    /// </summary>
    public EditReferenceViewModel(AppEntitySchemas appEntitySchemas)
    {
        this.Name = appEntitySchemas.AppName();
        this.AppEntitySchemas = appEntitySchemas;
        this.AppFromReferenceApp = new galnelio.app.App
        {
            Name = appEntitySchemas.AppName()
        };
    }
}

/*
 * Backs a prompt window where the user picks a control type and, for fields only, a field control
 * type. The type list is read by reflection from the public fields of ControlType, and the field
 * type list comes from the FieldControlType enum; both are sorted by text. Choosing a type also
 * copies it into the inherited Input. It enables the field type picker only for "Field"; disabling
 * the picker resets the field type to NotSet.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Project.App.View.Control
{
    /// <summary>
    /// ControlPromptView.xaml の相互作用ロジック
    /// </summary>
    public partial class ControlPromptView : MahApps.Metro.Controls.MetroWindow
    {
        public ControlPromptView()
        {
            InitializeComponent();
        }
    }

    public class ControlPromptViewModel : alnevan.resourcebuilder.kBuilder.Shell.PromptViewModel
    {
        public System.Collections.Generic.IEnumerable<alnevan.galnelio.ui.FieldControlType> FieldTypes { get; private set; }

        private alnevan.galnelio.ui.FieldControlType _fieldType;
        public alnevan.galnelio.ui.FieldControlType SelectedFieldType
        {
            get
            {
                return _fieldType;
            }
            set
            {
                _fieldType = value;
                this.NotifyOfPropertyChange(nameof(SelectedFieldType));
            }
        }

        private bool _fieldTypesIsEnabled;
        public bool FieldTypesIsEnabled
        {
            get
            {
                return _fieldTypesIsEnabled;
            }
            private set
            {
                _fieldTypesIsEnabled = value;
                this.NotifyOfPropertyChange(nameof(FieldTypesIsEnabled));
                // Because of this reset, switching from "Field" to another type clears any earlier
                // field type choice.
                if (!value)
                    SelectedFieldType = alnevan.galnelio.ui.FieldControlType.NotSet;
            }
        }

        public System.Collections.Generic.IEnumerable<string> Types { get; private set; }

        private string _type;
        public string SelectedType
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
                // This is an exact, case-sensitive comparison: only the string "Field" enables the
                // field type list.
                FieldTypesIsEnabled = value == "Field";
                Input = value;
                this.NotifyOfPropertyChange(nameof(SelectedType));
            }
        }

        public ControlPromptViewModel()
            : base()
        {
            FieldTypes = System.Enum.GetValues(typeof(alnevan.galnelio.ui.FieldControlType)).Cast<alnevan.galnelio.ui.FieldControlType>().OrderBy(t => t.ToString());
            // Each public field is read with a null target, so its value is taken as a static
            // member; the values are then sorted as strings.
            Types = typeof(alnevan.galnelio.ui.ControlType).GetFields().Select(fi => fi.GetValue(null).ToString()).OrderBy(s => s);
            SelectedFieldType = alnevan.galnelio.ui.FieldControlType.NotSet;
        }
    }
}

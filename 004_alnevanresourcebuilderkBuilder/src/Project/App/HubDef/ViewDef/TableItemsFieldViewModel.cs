/*
 * Represents a table-items field visual that always accepts child visuals. When one of its
 * descendant visuals is inspected, it adds a "Table" group with four integer editors for column,
 * column span, row and row span. Those editors are bound to this object's Inherited properties.
 * The properties read and write the Location of whatever visual the shell's inspector currently
 * has selected, not the Location of this field. Changes are therefore stored on the child, while
 * the dirty notification is raised on this view model.
 */
using System.ComponentModel;
using alnevan.galnelio.hub.definition.visual;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;

using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using MahApps.Metro.IconPacks;
using alnevan.resourcebuilder.kBuilder.Core;
using System.Windows.Documents;
using System.ComponentModel.DataAnnotations.Schema;
using Telerik.Windows.Diagrams.Core;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.ViewDef
{
    public class TableItemsFieldViewModel : DynamicVisualViewModel<TableItemsField>
    {
        #region Properties

        /// <summary>
        /// This is the inspector's current selection cast to IVisualViewModel, or null when the
        /// selection is not a visual. The Inherited properties dereference it without a check, so
        /// they work only while a visual is being inspected.
        /// </summary>
        [Browsable(false)]
        IVisualViewModel SelectedVisual => Shell.InspectorSelectedViewModel as IVisualViewModel;

        [Browsable(false)]
        [DisplayName("Table Column")]
        public int InheritedColumn
        {
            // A visual with no Location reads as column 0.
            get { return SelectedVisual.Resource.Location()?.Column() ?? 0; }
            set
            {
                // A missing Location is created before the comparison, so assigning a value
                // creates it even when no change is then reported.
                if (SelectedVisual.Resource.Location() == null)
                    SelectedVisual.Resource.SetLocation(new Location());

                if (SelectedVisual.Resource.Location().Column() != value)
                {
                    SelectedVisual.Resource.Location().Column(value);
                    // The notification and dirty flag are raised on this field's view model,
                    // although the value is written to the selected visual.
                    DirtyNotifyOfPropertyChange(nameof(InheritedColumn));
                }
            }
        }

        [Browsable(false)]
        [DisplayName("Table Column Span")]
        public int InheritedColumnSpan
        {
            // This follows the same pattern as InheritedColumn, applied to ColumnSpan; a missing
            // Location reads as 0.
            get { return SelectedVisual.Resource.Location()?.ColumnSpan() ?? 0; }
            set
            {
                if (SelectedVisual.Resource.Location() == null)
                    SelectedVisual.Resource.SetLocation(new Location());

                if (SelectedVisual.Resource.Location().ColumnSpan() != value)
                {
                    SelectedVisual.Resource.Location().ColumnSpan(value);
                    DirtyNotifyOfPropertyChange(nameof(InheritedColumnSpan));
                }
            }
        }

        [Browsable(false)]
        [DisplayName("Table Row")]
        public int InheritedRow
        {
            // This follows the same pattern as InheritedColumn, applied to Row.
            get { return SelectedVisual.Resource.Location()?.Row() ?? 0; }
            set
            {
                if (SelectedVisual.Resource.Location() == null)
                    SelectedVisual.Resource.SetLocation(new Location());

                if (SelectedVisual.Resource.Location().Row() != value)
                {
                    SelectedVisual.Resource.Location().Row(value);
                    DirtyNotifyOfPropertyChange(nameof(InheritedRow));
                }
            }
        }

        [Browsable(false)]
        [DisplayName("Table Row Span")]
        public int InheritedRowSpan
        {
            // This follows the same pattern as InheritedColumn, applied to RowSpan.
            get { return SelectedVisual.Resource.Location()?.RowSpan() ?? 0; }
            set
            {
                if (SelectedVisual.Resource.Location() == null)
                    SelectedVisual.Resource.SetLocation(new Location());

                if (SelectedVisual.Resource.Location().RowSpan() != value)
                {
                    SelectedVisual.Resource.Location().RowSpan(value);
                    DirtyNotifyOfPropertyChange(nameof(InheritedRowSpan));
                }
            }
        }

        #endregion

        #region Constructors

        public TableItemsFieldViewModel(TableItemsField tableItemsField)
            : base(tableItemsField)
        {
        }

        #endregion

        #region Lifecycle

        /// <summary>
        /// This override returns true unconditionally, so the bulk child-width commands appear
        /// whatever the dynamic type reports.
        /// </summary>
        protected override bool CanAddVisual() => true;

        #endregion

        #region Behaviors

        /// <summary>
        /// The base call adds nothing. The "Table" group binds to this object's Inherited
        /// properties, which resolve the target through the inspector selection rather than through
        /// the visual parameter.
        /// </summary>
        public override void AddInheritedProperties(InspectableObjectBuilder builder, IVisualViewModel visual)
        {
            base.AddInheritedProperties(builder, visual);

            builder.WithCollapsibleGroup("Table", g => g
                .WithEditor(this, v => v.InheritedColumn, new TextBoxEditorViewModel<int>())
                .WithEditor(this, v => v.InheritedColumnSpan, new TextBoxEditorViewModel<int>())
                .WithEditor(this, v => v.InheritedRow, new TextBoxEditorViewModel<int>())
                .WithEditor(this, v => v.InheritedRowSpan, new TextBoxEditorViewModel<int>()));
        }

        #endregion
    }
}

/*
 * Represents a table visual that always accepts child visuals and supplies grid placement editors
 * for its descendants. When a visual below the table is inspected, the table appends a "Table"
 * group with four integer editors. The editors edit column, column span, row and row span on the
 * Location of the visual currently selected in the shell's inspector. A missing Location reads as
 * zero and is created on the first write. Change notifications and the dirty flag are raised on
 * the table's view model, not on the child that stores the values.
 */
using System.ComponentModel;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.visual;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;

using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.ViewDef
{
    public class TableViewModel : DynamicVisualViewModel<Table>
    {
        #region Properties

        /// <summary>
        /// This resolves to null whenever the inspector's selection is not a visual, and the
        /// properties below use it unchecked, so they require a visual to be selected.
        /// </summary>
        [Browsable(false)]
        IVisualViewModel SelectedVisual => Shell.InspectorSelectedViewModel as IVisualViewModel;

        [Browsable(false)]
        [DisplayName("Table Column")]
        public int InheritedColumn
        {
            // An unplaced visual shows column 0 through the null-conditional read and its
            // fallback.
            get { return SelectedVisual.Resource.Location()?.Column() ?? 0; }
            set
            {
                // The Location is created ahead of the comparison, so even a write that changes
                // nothing leaves the child with a Location object.
                if (SelectedVisual.Resource.Location() == null)
                    SelectedVisual.Resource.SetLocation(new Location());

                if (SelectedVisual.Resource.Location().Column() != value)
                {
                    SelectedVisual.Resource.Location().Column(value);
                    // The dirty notification belongs to the table, even though the child's
                    // resource holds the value.
                    DirtyNotifyOfPropertyChange(nameof(InheritedColumn));
                }
            }
        }

        [Browsable(false)]
        [DisplayName("Table Column Span")]
        public int InheritedColumnSpan
        {
            // This mirrors InheritedColumn for ColumnSpan.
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
            // This mirrors InheritedColumn for Row.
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
            // This mirrors InheritedColumn for RowSpan.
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

        public TableViewModel(Table table)
            : base(table)
        {
        }

        #endregion

        #region Lifecycle

        /// <summary>
        /// Tables always offer the bulk child-width commands, whatever their dynamic type reports.
        /// </summary>
        protected override bool CanAddVisual() => true;

        #endregion

        #region Behaviors

        public override void AddInheritedProperties(InspectableObjectBuilder builder, IVisualViewModel visual)
        {
            base.AddInheritedProperties(builder, visual);

            // The editors bind to the table itself rather than to the visual argument, and they
            // reach the child through the inspector selection.
            builder.WithCollapsibleGroup("Table", g => g
                .WithEditor(this, v => v.InheritedColumn, new TextBoxEditorViewModel<int>())
                .WithEditor(this, v => v.InheritedColumnSpan, new TextBoxEditorViewModel<int>())
                .WithEditor(this, v => v.InheritedRow, new TextBoxEditorViewModel<int>())
                .WithEditor(this, v => v.InheritedRowSpan, new TextBoxEditorViewModel<int>()));
        }

        #endregion
    }
}

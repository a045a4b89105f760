/*
 * Prepares a DataView for display from the DataViewDef it names. When the definition has select
 * columns or a feature source, a copy of its data source is bound to the view's filters and sorts
 * and set on the view; filters on selected fields are tied to parameters, either existing or
 * generated. The view's controls are then rebuilt from its column references, after first and last
 * name columns are swapped for a reversed language layout.
 */
using System;
using System.Linq;
using alnevan.galnelio.condition;
using alnevan.galnelio.culture;
using alnevan.galnelio.data;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.dataview;
using alnevan.galnelio.entity;
using alnevan.galnelio.parameter;

namespace alnevan.galnelio.dataview
{
    public static class DataViewHelper
    {
        public static void Configure(DataView view, System.Collections.Generic.IEnumerable<DataViewDef> dataViewDefs,
                                     LanguageLayout languageLayout)
        {
            // Nothing is changed, Columns included, when there are no definitions or the view
            // names none; the same holds below when no definition has that name.
            if (dataViewDefs == null || !dataViewDefs.Any() || string.IsNullOrEmpty(view.DataViewDef))
            {
                return;
            }

            var dataViewDef = dataViewDefs.FirstOrDefault(d => d.Name == view.DataViewDef);
            if (dataViewDef == null)
            {
                return;
            }

            // A data source whose first From entry is a feature is copied even without select
            // columns; otherwise the view keeps its own DataSource.
            var useFeatureFrom = dataViewDef.DataSource.From.Any() && dataViewDef.DataSource.From[0].Type == FromSourceType.Feature;

            if (dataViewDef.DataSource.Select.Count > 0 || useFeatureFrom)
            {
                //making a copy of it, so changes in settings are not going to be come persistence.
                var loader = new DataSourceLoader();
                // The XML round trip yields a separate object, so the parameters, Where and Sort
                // set below stay off the shared definition.
                var xDataSource = loader.CreateXml(dataViewDef.DataSource);
                var dataSource = loader.CreateFromXml(xDataSource);
               
                // Where Loader
                if (view.Where != null && view.Where.Count > 0)
                {
                    var conLoader = new alnevan.galnelio.condition.loader.ConditionalLoader();
                    var xConditionals = conLoader.CreateXmlFromList(view.Where, "Where");
                    var conditions = conLoader.CreateListFromXml(xConditionals, false);

                    var paramIndex = 0;
                    foreach (var where in ConditionHelper.GetFilters(conditions, 0, null, (conditional, i, arg3) => conditional))
                    {
                        // A filter matches a select Name or Alias, or an entity-typed select by
                        // prefix, e.g. select "Owner" matches filter "Owner.Id".
                        if (dataSource.Select.FirstOrDefault(s => s.Name == where.Name || 
                                                                  s.Alias == where.Name || 
                                                                  (s.DataType == EntityAttributeDataType.Entity && where.Name.StartsWith(s.Name))) != null)
                        {
                            var parameter = dataSource.Parameters.FirstOrDefault(param => param.Name == where.Value);

                            if (parameter == null)
                            {
                                // The counter rises only when a parameter is generated, giving
                                // generated_parameter_0, generated_parameter_1 and so on within
                                // one call.
                                var paramName = string.Format("generated_parameter_{0}", paramIndex++);
                                var generatedParam = new Parameter(paramName, where.Value);
                                generatedParam.ComparisonType = where.ComparisonType;

                                dataSource.Parameters.Add(generatedParam);
                                where.Parameter = paramName;
                            }
                            else
                            {
                                // An existing parameter whose name equals the filter value takes
                                // that value.
                                parameter.Value = where.Value;
                                where.Parameter = parameter.Name;
                            }
                        }
                    }                    

                    // The cloned conditions replace the copied source's Where rather than being
                    // added to it.
                    dataSource.Where = conditions;
                }

                if (view.Sorts != null && view.Sorts.Count > 0)
                {
                    dataSource.Sort = view.Sorts;
                }

                view.DataSource = dataSource;
            }

            view.Columns.Clear();

            // check if we have a reversed layout for last&first name
            if (languageLayout is { FirstAndLastReversed: true })
            {
                var columnFirstName = view.ColumnsReferences
                    .Where(colRef => colRef.LayoutField == LayoutField.FirstName)
                    .FirstOrDefault();

                var columnLastName = view.ColumnsReferences
                    .Where(colRef => colRef.LayoutField == LayoutField.LastName)
                    .FirstOrDefault();

                // if we have found both names it means that the order should be changed
                if (columnFirstName != null && columnLastName != null)
                {
                    var indexFirstName = view.ColumnsReferences.IndexOf(columnFirstName);
                    var indexLastName = view.ColumnsReferences.IndexOf(columnLastName);

                    // The swap is made in place on ColumnsReferences, so a second call with a
                    // reversed layout restores the original order.
                    view.ColumnsReferences[indexFirstName] = columnLastName;
                    view.ColumnsReferences[indexLastName] = columnFirstName;
                }
            }

            foreach (var columnRef in view.ColumnsReferences)
            {
                // References with no matching column definition are skipped, so Columns follows
                // ColumnsReferences order minus the unmatched entries.
                var columnDef = dataViewDef.ColumnsDef.FirstOrDefault(col => col.Name == columnRef.ColumnDef);

                if (columnDef == null)
                {
                    continue;
                }

                if (columnRef.IsReverseSorting)
                {
                    view.DataSource.SortStates.Add(columnDef.Control.DataSourceField, Sort.SortOrder.Descending);
                }

                var control = new alnevan.galnelio.ui.loader.ControlLoader();
                var xControl = control.CreateXml(columnDef.Control);
                // Each control is cloned by XML round trip, so the view's columns are independent
                // of the definition's controls.
                var clone = control.CreateFromXml(xControl);
                view.Columns.Add(clone);
            }
        }
    }
}

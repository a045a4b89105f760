/*
 * Converts UI control definitions between XML elements and Control objects, in both directions.
 * CreateFromXml reads the control's attributes into properties, passing a fallback for many of
 * them, and then hands each nested element group (permissions, actions, conditions, parameters,
 * hooks and more) to a sub-loader. Header and Controls children are parsed by calling
 * CreateFromXml again, so one call builds a whole control tree. CreateXml walks the same tree the
 * other way: attributes first, then child elements, calling itself for the header and child
 * controls. Many fallback values are repeated in CreateXml (for example "None", "OneToOne", 1 and
 * 999999999), so a change to a default on one side needs the same change on the other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.utility;
using alnevan.galnelio.entity;
using alnevan.galnelio.permission;
using alnevan.galnelio.permission.loader;
using alnevan.galnelio.ui.action.loader;
using alnevan.galnelio.ui.action;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.condition;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.parameter;
using alnevan.galnelio.script.loader;
using alnevan.galnelio.hook;
using alnevan.galnelio.hook.loader;
using alnevan.galnelio.ui.behavior;
using alnevan.galnelio.property;
using alnevan.galnelio.hub.definition.visual;


namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// Has no instance state of its own. Every instance uses the same static sub-loaders, so
    /// creating several ControlLoader objects costs nothing extra.
    /// </summary>
    public class ControlLoader
    {
        /// <summary>
        /// Sub-loaders for each nested part of a control definition. All of them are static and
        /// shared by every ControlLoader instance.
        /// </summary>
        private static ControlSettingsLoader _controlSettingsLoader;
        private static ParameterCollectionLoader _parameterCollectionLoader;
        private static ScriptSettingsLoader _scriptSettingsLoader;
        private static ConditionalLoader _conditionalLoader;
        private static PositionLoader _positionLoader;
        /// <summary>
        /// Used when reading Style and HeaderStyle. CreateXml writes those two through _styleLoader
        /// instead. Both fields hold separate instances of the same StyleLoader type.
        /// </summary>
        private static StyleLoader _controlStyleLoader;
        private static EventLoader _eventLoader;
        /// <summary>
        /// Handles Validation elements in both directions.
        /// </summary>
        private static ValidationLoader _loader;
        private static PermissionLoader _permissionLoader;
        private static MenuLoader _menuLoader;
        private static ActionLoader _actionLoader;
        private static LoadActionsLoader _loadActionsLoader;
        private static StyleLoader _styleLoader;
        private static SelectActionLoader _selectActionLoader;
        private static HostHookLoader _hostHookLoader;
        private static CultureTemplateLoader _culturedControlsLoader;

        /// <summary>
        /// The runtime runs this once, before the first use of ControlLoader, so every static
        /// loader field is assigned before any parse or write starts.
        /// </summary>
        static ControlLoader()
        {
            _controlSettingsLoader = new ControlSettingsLoader();
            _parameterCollectionLoader = new ParameterCollectionLoader();
            _scriptSettingsLoader = new ScriptSettingsLoader();
            _conditionalLoader = new ConditionalLoader();
            _positionLoader = new PositionLoader();
            _controlStyleLoader = new StyleLoader();
            _eventLoader = new EventLoader();
            _loader = new ValidationLoader();
            _permissionLoader = new PermissionLoader();
            _menuLoader = new MenuLoader();
            _actionLoader = new ActionLoader();
            _loadActionsLoader = new LoadActionsLoader();
            _styleLoader = new StyleLoader();
            _selectActionLoader = new SelectActionLoader();
            _hostHookLoader = new HostHookLoader();
            _culturedControlsLoader = new CultureTemplateLoader();
        }                                                   
        
        /// <summary>
        /// Builds one Control from its XML element. Scalar attributes are read first. Nested groups
        /// are then read with Element lookups by name, so the order of child elements in the XML
        /// does not affect the result. When an optional group is absent, its property keeps
        /// whatever the new Control started with. The method calls itself for the Header element
        /// and for each child control, so the recursion depth follows how deeply the XML nests.
        /// </summary>
        public Control CreateFromXml(XElement controlXml)
        {
            // Type is set in the initializer. The lines after it write into control.Id, so they
            // rely on a new Control already holding an Id object.
            var control = new Control
            {
                Type = controlXml.GetString(ControlXml.Type),
            };

            control.Id.Name = controlXml.GetString(ControlXml.Name);
            control.Id.Description = controlXml.GetString(ControlXml.Description);
            control.Id.Label = controlXml.GetString(ControlXml.Label);
            /** Common Attributes Start **/
            control.Position = _positionLoader.CreateFromParentXml(controlXml);
            control.Style = _controlStyleLoader.CreateFromParentXml(controlXml, ControlXml.Style);
            control.HeaderStyle = _controlStyleLoader.CreateFromParentXml(controlXml, ControlXml.HeaderStyle);
            // BooleanType values are read through GetEnum with a fallback argument. Most flags
            // pass BooleanType.Default, while IsTabStop below passes BooleanType.False.
            control.HideHeader = controlXml.GetEnum(ControlXml.HideHeader, BooleanType.Default);
            control.IsCollapsible = controlXml.GetEnum(ControlXml.IsCollapsable, BooleanType.Default);
            control.IsMultiLine = controlXml.GetEnum(ControlXml.IsMultiLine, BooleanType.Default);
            // CurrencyType falls back to Document and TextAlignment to Left. CreateXml passes the
            // same two values as its default argument when writing them back.
            control.CurrencyType = controlXml.GetEnum(ControlXml.CurrencyType, CurrencyType.Document);
            control.IsMultipleCurrencyOnly = controlXml.GetEnum(ControlXml.IsMultipleCurrencyOnly, BooleanType.Default);
            control.TextAlignment = controlXml.GetEnum(ControlXml.TextAlignment, HorizontalAlignment.Left);
            // FieldType is parsed from the attribute text by EnumHelper, with None as the
            // fallback. CreateXml writes it back with "None" as its default, which keeps the two
            // directions in step.
            control.FieldType = EnumHelper<FieldControlType>.Parse(controlXml.GetString(ControlXml.FieldType), FieldControlType.None);
            control.Value = controlXml.GetString(ControlXml.Value);
            control.AutomationId = controlXml.GetString(ControlXml.AutomationId);
            control.DataTag = controlXml.GetString(ControlXml.DataTag);
            control.DataSource = controlXml.GetString(ControlXml.DataSource);
            control.DataSourceField = controlXml.GetString(ControlXml.DataSourceField);
            control.DataSourceSortField = controlXml.GetString(ControlXml.DataSourceSortField);
            control.Path = controlXml.GetString(ControlXml.Path);
            control.DomainKey = controlXml.GetString(ControlXml.DomainKey);
            control.DomainShareId = controlXml.GetString(ControlXml.DomainShareId);
            control.DomainPartitionId = controlXml.GetString(ControlXml.DomainPartitionId);
            control.Format = controlXml.GetString(ControlXml.Format);
            // Length, width and height limits are read as longs, decimal places as an int, and the
            // value bounds as decimals.
            control.MaxLength = controlXml.GetLong(ControlXml.MaxLength);

            control.MaxDecimalPlaces = controlXml.GetInt(ControlXml.MaxDecimalPlaces);
            // The value bounds default to 999999999 and -999999999. CreateXml passes these same
            // numbers when writing MaxValue and MinValue, so keep both places identical.
            control.MaxValue = controlXml.GetDecimal(ControlXml.MaxValue, 999999999);
            control.MaxWidth = controlXml.GetLong(ControlXml.MaxWidth) != 0 ? controlXml.GetLong(ControlXml.MaxWidth) : 0;
            control.MaxHeight = controlXml.GetLong(ControlXml.MaxHeight) != 0 ? controlXml.GetLong(ControlXml.MaxHeight) : 0;
            control.MinWidth = controlXml.GetLong(ControlXml.MinWidth) != 0 ? controlXml.GetLong(ControlXml.MinWidth) : 0;
            control.MinHeight = controlXml.GetLong(ControlXml.MinHeight) != 0 ? controlXml.GetLong(ControlXml.MinHeight) : 0;
            control.MinValue = controlXml.GetDecimal(ControlXml.MinValue, -999999999);

            control.IsActionable = controlXml.GetEnum(ControlXml.IsActionable, BooleanType.Default);
            control.IsEditable = controlXml.GetEnum(ControlXml.IsEditable, BooleanType.Default);

            control.ItemsDataSource = controlXml.GetString(ControlXml.ItemsDataSource);
            control.ItemsDataSourceField = controlXml.GetString(ControlXml.ItemsDataSourceField);

            control.ItemsDataSource = controlXml.GetString(ControlXml.ItemsDataSource);

            control.LookupDataSource = controlXml.GetString(ControlXml.LookupDataSource);
            control.LookupParent = controlXml.GetString(ControlXml.LookupParent);

            control.LabelSuffixDataSource = controlXml.GetString(ControlXml.LabelSuffixDataSource);
            control.LabelSuffixDataSourceField =
                controlXml.GetString(ControlXml.LabelSuffixDataSourceField);
            control.LabelSuffixFormat = controlXml.GetString(ControlXml.LabelSuffixFormat);

            control.HoverText = controlXml.GetString(ControlXml.HoverText);
            control.IsDraggable = controlXml.GetEnum(ControlXml.IsDraggable, BooleanType.Default);
            control.IsEnabled = controlXml.GetEnum(ControlXml.IsEnabled, BooleanType.Default);
            control.IsCollapsed = controlXml.GetEnum(ControlXml.IsCollapsed, BooleanType.Default);

            // IsTabStop falls back to False rather than Default. TabIndex is read only when
            // IsTabStop is True, so a TabIndex attribute on a control that is not a tab stop is
            // ignored. For example, IsTabStop absent with TabIndex="3" leaves TabIndex at its
            // initial value.
            control.IsTabStop = controlXml.GetEnum(ControlXml.IsTabStop, BooleanType.False);
            if (control.IsTabStop == BooleanType.True)
            {
                control.TabIndex = controlXml.GetInt(ControlXml.TabIndex);
            }

            control.ProjectDirectoryContactsAvailable = controlXml.GetEnum(ControlXml.ProjectDirectoryContactsAvailable, BooleanType.Default);

            // These attributes hold names of related controls, views or data sources as plain
            // strings. Nothing here resolves them against other controls.
            control.DataViewName = controlXml.GetString(ControlXml.DataView);
            control.GroupByControlName = controlXml.GetString(ControlXml.GroupByControl);
            control.SearchControlName = controlXml.GetString(ControlXml.SearchControl);
            control.SelectMode = controlXml.GetString(ControlXml.SelectMode);
            control.ExportDataSourceName = controlXml.GetString(ControlXml.ExportDataSource);
            control.FilterControlName = controlXml.GetString(ControlXml.FilterControlName);
            control.FilterInvalidAttribute = controlXml.GetString(ControlXml.FilterInvalidAttribute);
            control.AddText = controlXml.GetString(ControlXml.AddText);
            control.AutoSave = controlXml.GetEnum(ControlXml.AutoSave, BooleanType.Default);

            control.CustomDisplayLabel = controlXml.GetString(ControlXml.CustomDisplayLabel);
            control.CustomReturnAttribute = controlXml.GetString(ControlXml.CustomReturnAttribute);
            control.EntityDef = controlXml.GetString(ControlXml.EntityDef);
            control.FileType = controlXml.GetString(ControlXml.FileType);
            control.IsDefault = controlXml.GetEnum(ControlXml.IsDefault, BooleanType.Default);
            control.IsRequired = controlXml.GetEnum(ControlXml.IsRequired, BooleanType.Default);

            control.ValidateUnresolvedAsEmail = controlXml.GetEnum(ControlXml.ValidateUnresolvedAsEmail, BooleanType.Default);
            control.LookupDataSourceParams = controlXml.GetString(ControlXml.LookupDataSourceParams);

            control.RadioGroupName = controlXml.GetString(ControlXml.RadioGroupName);

            control.ImageSourceUri = controlXml.GetString(ControlXml.ImageSourceUri);
            control.Image = controlXml.GetString(ControlXml.Image);
            control.BaseUrl = controlXml.GetString(ControlXml.BaseUrl);

            control.AlternateRowColor = controlXml.GetString(ControlXml.AlternateRowColor);
            // Scroll is parsed with None as the fallback. CreateXml writes Scroll.ToString() with
            // no default argument.
            control.Scroll = EnumHelper<ScrollType>.Parse(controlXml.GetString(ControlXml.Scroll), ScrollType.None);
            control.ShowGridLines = controlXml.GetEnum(ControlXml.ShowGridLines, BooleanType.Default);

            control.ShowDataSourceDirtyMessage = controlXml.GetEnum(ControlXml.ShowDataSourceDirtyMessage, BooleanType.Default);
            control.DataSourceDirtyMessage = controlXml.GetString(ControlXml.DataSourceDirtyMessage);


            control.Format = controlXml.GetString(ControlXml.Format);
            control.ViewName = controlXml.GetString(ControlXml.ViewName);
            control.ViewLabel = controlXml.GetString(ControlXml.ViewLabel);

            // ViewType falls back to Dynamic when parsed. CreateXml writes it with
            // ViewType.ToString() and no default argument.
            control.ViewType = EnumHelper<ViewType>.Parse(controlXml.GetString(ControlXml.ViewType), ViewType.Dynamic);
            control.ViewClass = controlXml.GetString(ControlXml.ViewClass);
            control.ViewModelClass = controlXml.GetString(ControlXml.ViewModelClass);
            control.Behavior = controlXml.GetString(ControlXml.Behavior);
            control.Order = controlXml.GetInt(ControlXml.Order);
            control.IsVisible = controlXml.GetEnum(ControlXml.IsVisible, BooleanType.Default);

            control.HeaderLabel = controlXml.GetString(ControlXml.HeaderLabel);

            // StretchColumnNumber and Lines both fall back to 1. CreateXml passes 1 as the default
            // for both.
            control.StretchColumnNumber = controlXml.GetLong(ControlXml.StretchColumnNumber, 1);
            control.Lines = controlXml.GetLong(ControlXml.Lines, 1);
            control.LabelWidth = controlXml.GetDouble(ControlXml.LabelWidth);
            control.IsSortable = controlXml.GetEnum(ControlXml.Sortable, BooleanType.Default);
            // Cardinality falls back to OneToOne. The matching string "OneToOne" is passed when
            // writing it back.
            control.Cardinality = EnumHelper<Cardinality>.Parse(controlXml.GetString(ControlXml.Cardinality), Cardinality.OneToOne);
            /** Common Attributes End **/

            control.Permission = _permissionLoader.CreateFromParentXml(controlXml, PermissionXml.Permission);
            // Three separate permission slots are read from distinct PermissionXml element names.
            // CreateXml writes each one only when it is non-null.
            control.ViewPermission = _permissionLoader.CreateFromParentXml(controlXml, PermissionXml.ViewPermission);
            control.EditPermission = _permissionLoader.CreateFromParentXml(controlXml, PermissionXml.EditPermission);
            // DisplayHint falls back to DisplayHintType.Default. CreateXml writes it through
            // EnumHelper.ToString with no default argument.
            control.DisplayHint = EnumHelper<DisplayHintType>.Parse(controlXml.GetString(ControlXml.DisplayHint), DisplayHintType.Default);
            // Null is passed as the fallback, so with no attribute the ?. leaves EnabledDomainKey
            // null instead of calling Split. "a,b" becomes ["a","b"]. Split does not trim, so "a,
            // b" becomes ["a"," b"].
            control.EnabledDomainKey = controlXml.GetString(ControlXml.EnabledDomainKey, null)?.Split(',')
                .ToList();
            control.Menu = _menuLoader.CreateFromParentXml(controlXml, ControlXml.Menu);

            // LoadActions is looked up by a literal name rather than a ControlXml constant. With
            // no LoadActions element, the property keeps its initial value.
            var loadActionsXml = controlXml.Element(XName.Get("LoadActions"));
            if (loadActionsXml != null)
            {
                control.LoadActions = _loadActionsLoader.CreateFromXml(loadActionsXml);
            }

            // Each single-action slot is read from its own named child through the shared
            // ActionLoader. CreateXml writes each slot back only when it is non-null.
            control.Action = _actionLoader.CreateFromParentXml(controlXml, ControlXml.Action);
            control.SortAction = _actionLoader.CreateFromParentXml(controlXml, ControlXml.SortAction);
            control.CellChangedAction = _actionLoader.CreateFromParentXml(controlXml, ControlXml.CellChangedAction);
            control.SelectAction = _actionLoader.CreateFromParentXml(controlXml, ControlXml.SelectAction);
            control.DoubleClickAction =
                _actionLoader.CreateFromParentXml(controlXml, ControlXml.DoubleClickAction);
            // Only Action children of the Actions element are read, in document order. They are
            // appended to control.Actions, which therefore must already exist on a new Control.
            var actionsXml = controlXml.Element(ControlXml.Actions);

            if (actionsXml != null)
                foreach (var actionXml in actionsXml.Elements("Action"))
                {
                    control.Actions.Add(_actionLoader.CreateFromXml(actionXml));
                }

            // PreActions is replaced as a whole by the loaded list, not appended to. ToList
            // materialises whatever sequence the ActionLoader returns.
            var preActionsXml = controlXml.Element(ControlXml.PreActions);
            if (preActionsXml != null)
            {
                control.PreActions = _actionLoader.CreateListFromXml(preActionsXml).ToList();

            }

            // A local SelectActionLoader parses the SelectAction children here. Writing uses the
            // static _selectActionLoader with the same "SelectAction" element name.
            var selectActionsXml = controlXml.Element(ControlXml.SelectActions);
            if (selectActionsXml != null)
            {
                var selectActionLoader = new SelectActionLoader();
                foreach (var actionXml in selectActionsXml.Elements("SelectAction"))
                {
                    control.SelectActions.Add(selectActionLoader.CreateFromXml(actionXml));
                }
            }

            // Validations and Validation are literal element names. CreateXml writes the same
            // literal "Validations", so renaming one side would break reading back what was
            // written.
            var validationsXml = controlXml.Element("Validations");
            if (validationsXml != null)
                foreach (var validationXml in validationsXml.Elements("Validation"))
                {
                    control.Validations.Add(_loader.CreateFromXml(validationXml));
                }

            // CultureTemplates is replaced by the loaded list only when the element is present.
            var culturedControlsXml = controlXml.Element(ControlXml.CultureTemplates);
            if (culturedControlsXml != null)
            {
                control.CultureTemplates = _culturedControlsLoader.CreateListFromXml(culturedControlsXml);
            }

            // Each Event child is parsed by the shared EventLoader and appended, which relies on
            // control.Events already existing.
            var eventsXml = controlXml.Element(ControlXml.Events);
            if (eventsXml != null)
                foreach (var eventXml in eventsXml.Elements("Event"))
                {
                    control.Events.Add(_eventLoader.CreateFromXml(eventXml));
                }

            // This is the direct Header child of this control, if any. The header is parsed with
            // the same rules as a full control.
            var headerXml = controlXml.Element(ControlXml.Header);

            // The parsed header replaces control.Header. A header may carry its own Header and
            // Controls, which are parsed the same way.
            if (headerXml != null)
            {
                Control header = CreateFromXml(headerXml);
                control.Header = header;
            }

            // Only direct Control elements inside Controls become children, in document order.
            // Each child's whole subtree is built before the next sibling is read.
            var controlsXml = controlXml.Element(ControlXml.Controls);

            if (controlsXml != null)
                foreach (var childControlXml in controlsXml.Elements(ControlXml.Control))
                {
                    Control childControl = CreateFromXml(childControlXml);
                    control.Controls.Add(childControl);
                }

            // EnabledWhen is parsed by a freshly created ConditionalLoader, while VisibleWhen
            // below uses the static one. Both pass true as the second argument and replace the
            // whole list.
            var enabledWhenXml = controlXml.Element(ControlXml.EnabledWhen);
            if (enabledWhenXml != null)
            {
                var loader = new ConditionalLoader();
                control.EnabledWhen = loader.CreateListFromXml(enabledWhenXml, true);
            }

            var visibleWhenXml = controlXml.Element(ControlXml.VisibleWhen);
            if (visibleWhenXml != null)
            {
                control.VisibleWhen = _conditionalLoader.CreateListFromXml(visibleWhenXml, true);
            }

            // Only the first child element of Settings is used, and any further children are
            // ignored. The Any() check is needed because First() throws InvalidOperationException
            // on an empty sequence, so an empty Settings element leaves Settings unassigned.
            var settingsXml = controlXml.Element(ControlXml.Settings);
            if (settingsXml != null && settingsXml.Elements().Any())
                control.Settings = _controlSettingsLoader.CreateFromXml(settingsXml.Elements().First());

            // Three parameter collections are read from distinct element names through the same
            // loader. CreateXml writes each back only when it is non-null.
            control.ItemsDataSourceParameters = _parameterCollectionLoader.CreateFromParentXml(controlXml, ControlXml.ItemsDataSourceParameters);
            control.Parameters = _parameterCollectionLoader.CreateFromParentXml(controlXml, ControlXml.Parameters);
            control.DataSourceParameters = _parameterCollectionLoader.CreateFromParentXml(controlXml, ControlXml.DataSourceParameters);
            control.HostScript = _scriptSettingsLoader.CreateFromParentXml(controlXml, ControlXml.HostScript, true);

            // HostHooks is assigned only when the HostHooks element exists. Otherwise it keeps its
            // initial value, and CreateXml skips it when null or empty.
            var hostHooksXml = controlXml.Element(ControlXml.HostHooks);
            if (hostHooksXml != null)
            {
                control.HostHooks = _hostHookLoader.CreateListFromXml(hostHooksXml).ToList();
            }

            // Each DataSourceField element becomes one DataSourceField with a Path and an optional
            // When list. Its conditions are loaded with false as the second argument, unlike
            // EnabledWhen and VisibleWhen, which pass true.
            var dataSourceFieldsXml = controlXml.Element(ControlXml.DataSourceFields);

            if (dataSourceFieldsXml != null)
                foreach (var dataSourceFieldXml in dataSourceFieldsXml.Elements(ControlXml.DataSourceField))
                {
                    var dataSourceField = new DataSourceField
                    {
                        Path = dataSourceFieldXml.GetString(ControlXml.Path),
                    };
                    var whenXml = dataSourceFieldXml.Element(ControlXml.When);
                    if (whenXml != null)
                    {
                        // Conditions are appended with AddRange, which relies on a new
                        // DataSourceField already holding a When list.
                        dataSourceField.When.AddRange(_conditionalLoader.CreateListFromXml(whenXml, false));
                    }
                    control.DataSourceFields.Add(dataSourceField);
                }

            // Behaviors are built from the raw property data of the Behaviors element. CreateXml
            // writes them back through Behaviors.Properties.CreateXml.
            var behaviorsXml = controlXml.Element(ControlXml.Behaviors);
            if (behaviorsXml != null)
            {
                control.Behaviors = new BehaviorCollection(new PropertyCollection(behaviorsXml));
            }

            return control;
        }

        /// <summary>
        /// Parses every direct Control child of the given element into a list, in document order.
        /// Other child elements are skipped, and an element with no Control children gives an empty
        /// list.
        /// </summary>
        public List<Control> CreateListFromXml(XElement controlsXml)
        {
            return controlsXml.Elements(ControlXml.Control)
                .Select(CreateFromXml).ToList();
        }

        /// <summary>
        /// Wraps each control's XML in a new Controls element. An empty list yields an empty
        /// Controls element. A null list throws in the foreach, so callers must pass a list.
        /// </summary>
        public XElement CreateXmlFromList(List<Control> controls)
        {
            var listXml = new XElement(ControlXml.Controls);

            foreach (var control in controls)
            {
                listXml.Add(CreateXml(control));
            }

            return listXml;
        }

        /// <summary>
        /// Serialises one control and its whole subtree. Scalar properties become attributes
        /// through the SetValue helper, many with the same default that CreateFromXml reads with.
        /// Nested groups are added as child elements only when present, mostly when non-null and,
        /// for collections, non-empty. The method calls itself for the header and for child
        /// controls. Because CreateFromXml looks up children by name, the order of child elements
        /// written here need not match the reading order.
        /// </summary>
        public XElement CreateXml(
            Control control)
        {
            // Always named Control. The header branch below renames its result to Header after the
            // recursive call.
            var controlXml = new XElement(ControlXml.Control);
            /** Common Attributes start **/
            controlXml.SetValue(ControlXml.Name, control.Id.Name);
            controlXml.SetValue(ControlXml.Description, control.Id.Description);
            controlXml.SetValue(ControlXml.Label, control.Id.Label);

            controlXml.SetValue(ControlXml.Type, control.Type);

            controlXml.SetValue(ControlXml.HideHeader, control.HideHeader);
            controlXml.SetValue(ControlXml.IsCollapsable, control.IsCollapsible);
            controlXml.SetValue(ControlXml.IsMultiLine, control.IsMultiLine);
            controlXml.SetValue(ControlXml.FieldType, control.FieldType.ToString(), "None");
            controlXml.SetValue(ControlXml.Value, control.Value);
            controlXml.SetValue(ControlXml.AutomationId, control.AutomationId);
            controlXml.SetValue(ControlXml.DataTag, control.DataTag);
            controlXml.SetValue(ControlXml.DataSource, control.DataSource);
            controlXml.SetValue(ControlXml.DataSourceField, control.DataSourceField);
            controlXml.SetValue(ControlXml.DataSourceSortField, control.DataSourceSortField);
            controlXml.SetValue(ControlXml.Path, control.Path);
            controlXml.SetValue(ControlXml.DomainKey, control.DomainKey);
            // DomainShareId is written only when it is neither null nor empty, whereas
            // DomainPartitionId next to it is passed to SetValue unconditionally.
            if (!string.IsNullOrEmpty(control.DomainShareId))
                controlXml.SetValue(ControlXml.DomainShareId, control.DomainShareId);
            controlXml.SetValue(ControlXml.DomainPartitionId, control.DomainPartitionId);
            controlXml.SetValue(ControlXml.Format, control.Format);
            controlXml.SetValue(ControlXml.MaxLength, control.MaxLength);

            controlXml.SetValue(ControlXml.MaxDecimalPlaces, control.MaxDecimalPlaces);
            // These defaults must stay equal to the fallbacks used when reading MaxValue and
            // MinValue.
            controlXml.SetValue(ControlXml.MaxValue, control.MaxValue, 999999999);
            controlXml.SetValue(ControlXml.MaxWidth, control.MaxWidth);
            controlXml.SetValue(ControlXml.MaxHeight, control.MaxHeight);
            controlXml.SetValue(ControlXml.MinWidth, control.MinWidth);
            controlXml.SetValue(ControlXml.MinValue, control.MinValue, -999999999);
            controlXml.SetValue(ControlXml.MinHeight, control.MinHeight);

            controlXml.SetValue(ControlXml.IsActionable, control.IsActionable);
            controlXml.SetValue(ControlXml.IsEditable, control.IsEditable);

            controlXml.SetValue(ControlXml.ItemsDataSource, control.ItemsDataSource);

            controlXml.SetValue(ControlXml.ItemsDataSourceField, control.ItemsDataSourceField);
            controlXml.SetValue(ControlXml.IsTabStop, control.IsTabStop);
            // TabIndex is written only for tab stops, mirroring the read side. A control with
            // IsTabStop False loses any TabIndex it held when it is saved and reloaded.
            if (control.IsTabStop == BooleanType.True)
            {
                controlXml.SetValue(ControlXml.TabIndex, control.TabIndex);
            }

            controlXml.SetValue(ControlXml.ProjectDirectoryContactsAvailable, control.ProjectDirectoryContactsAvailable);

            controlXml.SetValue(ControlXml.LookupDataSource, control.LookupDataSource);

            controlXml.SetValue(ControlXml.LookupParent, control.LookupParent);

            controlXml.SetValue(ControlXml.LabelSuffixDataSource, control.LabelSuffixDataSource);
            controlXml.SetValue(ControlXml.LabelSuffixDataSourceField, control.LabelSuffixDataSourceField);
            controlXml.SetValue(ControlXml.LabelSuffixFormat, control.LabelSuffixFormat);

            controlXml.SetValue(ControlXml.HoverText, control.HoverText);
            controlXml.SetValue(ControlXml.IsDraggable, control.IsDraggable);
            controlXml.SetValue(ControlXml.IsEnabled, control.IsEnabled);
            controlXml.SetValue(ControlXml.IsCollapsed, control.IsCollapsed);

            controlXml.SetValue(ControlXml.DataView, control.DataViewName);
            controlXml.SetValue(ControlXml.GroupByControl, control.GroupByControlName);
            controlXml.SetValue(ControlXml.SearchControl, control.SearchControlName);
            controlXml.SetValue(ControlXml.SelectMode, control.SelectMode);
            controlXml.SetValue(ControlXml.ExportDataSource, control.ExportDataSourceName);
            controlXml.SetValue(ControlXml.FilterControlName, control.FilterControlName);
            controlXml.SetValue(ControlXml.FilterInvalidAttribute, control.FilterInvalidAttribute);
            controlXml.SetValue(ControlXml.AddText, control.AddText);
            controlXml.SetValue(ControlXml.AutoSave, control.AutoSave);

            controlXml.SetValue(ControlXml.CustomDisplayLabel, control.CustomDisplayLabel);
            controlXml.SetValue(ControlXml.CustomReturnAttribute, control.CustomReturnAttribute);
            controlXml.SetValue(ControlXml.EntityDef, control.EntityDef);
            controlXml.SetValue(ControlXml.FileType, control.FileType);
            controlXml.SetValue(ControlXml.IsDefault, control.IsDefault);
            controlXml.SetValue(ControlXml.IsRequired, control.IsRequired);

            controlXml.SetValue(ControlXml.ValidateUnresolvedAsEmail, control.ValidateUnresolvedAsEmail);
            controlXml.SetValue(ControlXml.LookupDataSourceParams, control.LookupDataSourceParams);

            controlXml.SetValue(ControlXml.RadioGroupName, control.RadioGroupName);

            controlXml.SetValue(ControlXml.ImageSourceUri, control.ImageSourceUri);
            controlXml.SetValue(ControlXml.Image, control.Image);
            controlXml.SetValue(ControlXml.BaseUrl, control.BaseUrl);

            controlXml.SetValue(ControlXml.AlternateRowColor, control.AlternateRowColor);
            controlXml.SetValue(ControlXml.Scroll, control.Scroll.ToString());
            controlXml.SetValue(ControlXml.ShowGridLines, control.ShowGridLines);

            controlXml.SetValue(ControlXml.ShowDataSourceDirtyMessage, control.ShowDataSourceDirtyMessage);
            controlXml.SetValue(ControlXml.DataSourceDirtyMessage, control.DataSourceDirtyMessage);


            controlXml.SetValue(ControlXml.Format, control.Format);
            controlXml.SetValue(ControlXml.ViewName, control.ViewName);
            controlXml.SetValue(ControlXml.ViewLabel, control.ViewLabel);

            controlXml.SetValue(ControlXml.ViewType, control.ViewType.ToString());
            controlXml.SetValue(ControlXml.ViewClass, control.ViewClass);
            controlXml.SetValue(ControlXml.ViewModelClass, control.ViewModelClass);
            controlXml.SetValue(ControlXml.Behavior, control.Behavior);
            controlXml.SetValue(ControlXml.Order, control.Order);
            controlXml.SetValue(ControlXml.DoubleClickAction, (object)control.DoubleClickAction);


            controlXml.SetValue(ControlXml.IsVisible, control.IsVisible);

            controlXml.SetValue(ControlXml.HeaderLabel, control.HeaderLabel);
            controlXml.SetValue(ControlXml.LabelWidth, control.LabelWidth);
            controlXml.SetValue(ControlXml.StretchColumnNumber, control.StretchColumnNumber, 1);
            controlXml.SetValue(ControlXml.Lines, control.Lines, 1);
            controlXml.SetValue(ControlXml.Sortable, control.IsSortable);

            // DisplayHint is written through EnumHelper.ToString with no default argument.
            // CurrencyType and TextAlignment below do pass the same defaults that reading uses.
            controlXml.SetValue(ControlXml.DisplayHint, EnumHelper<DisplayHintType>.ToString(control.DisplayHint));

            controlXml.SetValue(ControlXml.CurrencyType, EnumHelper<CurrencyType>.ToString(control.CurrencyType), CurrencyType.Document.ToString());

            controlXml.SetValue(ControlXml.IsMultipleCurrencyOnly, control.IsMultipleCurrencyOnly);

            controlXml.SetValue(ControlXml.TextAlignment, EnumHelper<HorizontalAlignment>.ToString(control.TextAlignment), HorizontalAlignment.Left.ToString());

            // Joining mirrors the comma split on read, so ["a","b"] is written as "a,b". An empty
            // list writes nothing, so after a reload the property is null rather than an empty
            // list.
            if (control.EnabledDomainKey != null && control.EnabledDomainKey.Count > 0)
            {
                controlXml.SetValue(ControlXml.EnabledDomainKey, string.Join(",", control.EnabledDomainKey));
            }
            controlXml.SetValue(ControlXml.Cardinality, control.Cardinality.ToString(), "OneToOne");

            // Each permission gets its own PermissionXml element name, which matches the names
            // CreateFromXml reads from.
            if (control.Permission != null)
            {
                controlXml.Add(_permissionLoader.CreateXml(control.Permission, PermissionXml.Permission));
            }

            if (control.ViewPermission != null)
            {
                controlXml.Add(_permissionLoader.CreateXml(control.ViewPermission, PermissionXml.ViewPermission));
            }

            if (control.EditPermission != null)
            {
                controlXml.Add(_permissionLoader.CreateXml(control.EditPermission, PermissionXml.EditPermission));
            }

            /** Common Attributes end **/

            if (control.Position != null)
            {
                // Position is written through SetParentXml onto controlXml itself, matching
                // CreateFromParentXml on the read side.
                _positionLoader.SetParentXml(controlXml, control.Position);
            }

            // LoadActions is written only when it is non-null and holds at least one item. Its
            // element name comes from LoadActionsLoader.
            if (control.LoadActions != null && control.LoadActions.Any())
            {
                controlXml.Add(_loadActionsLoader.CreateXml(control.LoadActions));
            }

            // PreActions are written under the ControlXml.PreActions name that CreateFromXml reads
            // from.
            if (control.PreActions != null && control.PreActions.Count > 0)
            {
                controlXml.Add(_actionLoader.CreateListXml(control.PreActions, ControlXml.PreActions));
            }

            if (control.Menu != null)
            {
                controlXml.AddIfDefined(_menuLoader.CreateXml(control.Menu));
            }

            if (control.Header != null)
            {
                // The recursive call names its element Control, so it is renamed to Header here.
                // Without the rename, CreateFromXml would read the header back as neither a Header
                // nor a child control, because children are looked up only inside a Controls
                // element.
                XElement headerXml = CreateXml(control.Header);
                headerXml.Name = ControlXml.Header;
                controlXml.AddIfDefined(headerXml);
            }

            if (control.Style != null)
            {
                // Style and HeaderStyle are written by _styleLoader under the same element names
                // that _controlStyleLoader reads.
                controlXml.AddIfDefined(_styleLoader.CreateXml(control.Style, ControlXml.Style));
            }

            if (control.HeaderStyle != null)
            {
                controlXml.AddIfDefined(_styleLoader.CreateXml(control.HeaderStyle, ControlXml.HeaderStyle));
            }

            if (control.Action != null)
            {
                // Each single action is placed into controlXml by the ActionLoader under its slot
                // name. The other four slots below follow the same pattern.
                _actionLoader.CreateInParentXml(
                    controlXml,
                    control.Action,
                    ControlXml.Action
                );
            }

            if (control.SortAction != null)
            {
                _actionLoader.CreateInParentXml(
                    controlXml, 
                    control.SortAction,
                    ControlXml.SortAction
                );
            }

            if (control.CellChangedAction != null)
            {
                _actionLoader.CreateInParentXml(
                    controlXml, 
                    control.CellChangedAction,
                    ControlXml.CellChangedAction
                );
            }

            if (control.SelectAction != null)
            {
                _actionLoader.CreateInParentXml(
                    controlXml, 
                    control.SelectAction,
                    ControlXml.SelectAction
                );
            }

            if (control.DoubleClickAction != null)
            {
                _actionLoader.CreateInParentXml(
                    controlXml,
                    control.DoubleClickAction,
                    ControlXml.DoubleClickAction
                );
            }

            // Accesses Actions.Count without a null check, so it relies on every Control holding
            // an Actions list. The same holds for SelectActions and Events below.
            if (control.Actions.Count > 0)
            {
                var actionsXml = new XElement(ControlXml.Actions);
                foreach(var action in control.Actions)
                {
                    actionsXml.Add(_actionLoader.CreateXml(action));
                }
                controlXml.Add(actionsXml);
            }

            if (control.SelectActions.Count > 0)
            {
                var selectActionsXml = new XElement(ControlXml.SelectActions);
                foreach (SelectAction action in control.SelectActions)
                {
                    // Each select action is added into the SelectActions element under the
                    // "SelectAction" name, which is the name CreateFromXml iterates over.
                    _selectActionLoader.CreateInParentXml(
                        selectActionsXml,
                        action,
                        "SelectAction"
                    );
                }
                controlXml.Add(selectActionsXml);
            }

            if (control.CultureTemplates != null && control.CultureTemplates.Count > 0)
            {
                // CultureTemplateLoader builds the wrapping element itself from the list.
                controlXml.Add(_culturedControlsLoader.CreateXmlFromList(control.CultureTemplates));
            }

            if (control.Events.Count > 0)
            {
                // Events are wrapped in an Events element, and each child element comes from
                // EventLoader.
                var eventsXml = new XElement(ControlXml.Events);
                foreach (Event evnt in control.Events)
                {
                    eventsXml.Add(_eventLoader.CreateXml(evnt));
                }
                controlXml.Add(eventsXml);
            }

            // EnabledWhen and VisibleWhen are written only when non-empty, so an empty condition
            // list and a missing one look the same after a reload.
            if (control.EnabledWhen.Count > 0)
            {
                controlXml.Add(_conditionalLoader.CreateXmlFromList(control.EnabledWhen, ControlXml.EnabledWhen));
            }

            if (control.VisibleWhen.Count > 0)
            {
                controlXml.Add(_conditionalLoader.CreateXmlFromList(control.VisibleWhen, ControlXml.VisibleWhen));
            }

            if (control.Settings != null)
            {
                // Wraps the single settings element in a Settings element. This mirrors the read
                // side, which takes only the first child of Settings.
                XElement settingsXml = new XElement(ControlXml.Settings);
                settingsXml.Add(_controlSettingsLoader.CreateXml(control.Settings));
                controlXml.Add(settingsXml);
            }

            if (control.Validations != null && control.Validations.Any())
            {
                var validationsXml = new XElement("Validations");
                foreach (Validation validation in control.Validations)
                {
                    // Each validation is serialised by the same ValidationLoader that parses it,
                    // under the literal Validations wrapper.
                    XElement validationXml = _loader.CreateXml(validation);
                    validationsXml.Add(validationXml);
                }

                controlXml.Add(validationsXml);
            }

            // The three parameter collections are each written under the same element name they
            // are read from.
            if (control.ItemsDataSourceParameters != null)
                _parameterCollectionLoader.CreateInParentXml(controlXml, ControlXml.ItemsDataSourceParameters, control.ItemsDataSourceParameters);

            if (control.Parameters != null)
                _parameterCollectionLoader.CreateInParentXml(controlXml, ControlXml.Parameters, control.Parameters);

            if (control.DataSourceParameters != null)
                _parameterCollectionLoader.CreateInParentXml(controlXml, ControlXml.DataSourceParameters, control.DataSourceParameters);

            if (control.Controls != null && control.Controls.Any())
            {
                // Child controls are serialised recursively into one Controls wrapper, preserving
                // list order. CreateFromXml restores them in that order.
                var childControlXml = new XElement(ControlXml.Controls);
                foreach (Control childControl in control.Controls)
                {
                    XElement xml = CreateXml(childControl);
                    childControlXml.Add(xml);
                }

                controlXml.Add(childControlXml);
            }

            // Called without a null check on HostScript. How a null script is handled is left to
            // the script loader, which also reads this element name in CreateFromXml.
            _scriptSettingsLoader.CreateInParentXml(controlXml, ControlXml.HostScript, control.HostScript);
            if (control.HostHooks != null && control.HostHooks.Any())
            {
                // HostHookLoader builds the wrapping element itself, and it is added only when at
                // least one hook exists.
                XElement hostHooksXml = _hostHookLoader.CreateListXml(control.HostHooks);
                controlXml.Add(hostHooksXml);
            }


            if (control.DataSourceFields != null && control.DataSourceFields.Any())
            {
                var dataSourceFieldsXml = new XElement(ControlXml.DataSourceFields);
                foreach (var dataSourceField in control.DataSourceFields)
                {
                    var dataSourceFieldXml = new XElement(ControlXml.DataSourceField);
                    // Path is written as an attribute. The field's When conditions are nested
                    // under a When element only when there are any, matching the optional When
                    // read in CreateFromXml.
                    dataSourceFieldXml.SetValue(ControlXml.Path, dataSourceField.Path);
                    if (dataSourceField.When != null && dataSourceField.When.Any())
                    {
                        dataSourceFieldXml.Add(_conditionalLoader.CreateXmlFromList(dataSourceField.When, ControlXml.When));
                    }
                    dataSourceFieldsXml.Add(dataSourceFieldXml);
                }
                controlXml.Add(dataSourceFieldsXml);
            }

            if (control.Behaviors != null && control.Behaviors.Any())
                controlXml.Add(control.Behaviors.Properties.CreateXml());

            // The returned element is not attached to any parent. CreateXmlFromList, the header
            // branch and the child-control loop each add it where it belongs.
            return controlXml;
        }
    }
}

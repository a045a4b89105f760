namespace alnevan.resourcebuilder.kBuilder.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("alnevan.resourcebuilder.kBuilder.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string AccountStatusEventDirectiveViewModel {
            get {
                return ResourceManager.GetString("AccountStatusEventDirectiveViewModel", resourceCulture);
            }
        }

        internal static string ActivityNotificationViewModel {
            get {
                return ResourceManager.GetString("ActivityNotificationViewModel", resourceCulture);
            }
        }

        internal static string ActivityTypeCancelSignatureRequest {
            get {
                return ResourceManager.GetString("ActivityTypeCancelSignatureRequest", resourceCulture);
            }
        }

        internal static string ActivityTypeCreateActivityNotification {
            get {
                return ResourceManager.GetString("ActivityTypeCreateActivityNotification", resourceCulture);
            }
        }

        internal static string ActivityTypeCreateTask {
            get {
                return ResourceManager.GetString("ActivityTypeCreateTask", resourceCulture);
            }
        }

        internal static string ActivityTypeEntityTransform {
            get {
                return ResourceManager.GetString("ActivityTypeEntityTransform", resourceCulture);
            }
        }

        internal static string ActivityTypeExecuteScript {
            get {
                return ResourceManager.GetString("ActivityTypeExecuteScript", resourceCulture);
            }
        }

        internal static string ActivityTypeInvokeMethod {
            get {
                return ResourceManager.GetString("ActivityTypeInvokeMethod", resourceCulture);
            }
        }

        internal static string ActivityTypeSendForSignature {
            get {
                return ResourceManager.GetString("ActivityTypeSendForSignature", resourceCulture);
            }
        }

        internal static string ActivityTypeStepTransition {
            get {
                return ResourceManager.GetString("ActivityTypeStepTransition", resourceCulture);
            }
        }

        internal static string ActivityTypeUpdateTask {
            get {
                return ResourceManager.GetString("ActivityTypeUpdateTask", resourceCulture);
            }
        }

        internal static string ActivityTypeWebNotification {
            get {
                return ResourceManager.GetString("ActivityTypeWebNotification", resourceCulture);
            }
        }

        internal static string ActivityViewModel {
            get {
                return ResourceManager.GetString("ActivityViewModel", resourceCulture);
            }
        }

        internal static string AddDataLinkViewModel {
            get {
                return ResourceManager.GetString("AddDataLinkViewModel", resourceCulture);
            }
        }

        internal static string AggregateItemsFieldViewModel {
            get {
                return ResourceManager.GetString("AggregateItemsFieldViewModel", resourceCulture);
            }
        }

        internal static string AllOfConditionViewModel {
            get {
                return ResourceManager.GetString("AllOfConditionViewModel", resourceCulture);
            }
        }

        internal static string AnyOfConditionViewModel {
            get {
                return ResourceManager.GetString("AnyOfConditionViewModel", resourceCulture);
            }
        }

        internal static string AppConfigurationViewModel {
            get {
                return ResourceManager.GetString("AppConfigurationViewModel", resourceCulture);
            }
        }

        internal static string ApplyDirectiveViewModel {
            get {
                return ResourceManager.GetString("ApplyDirectiveViewModel", resourceCulture);
            }
        }

        internal static string ApprovalViewModel {
            get {
                return ResourceManager.GetString("ApprovalViewModel", resourceCulture);
            }
        }

        internal static string ApproveDirectiveViewModel {
            get {
                return ResourceManager.GetString("ApproveDirectiveViewModel", resourceCulture);
            }
        }

        internal static string AppViewModel {
            get {
                return ResourceManager.GetString("AppViewModel", resourceCulture);
            }
        }

        internal static string AssertionActionViewModel {
            get {
                return ResourceManager.GetString("AssertionActionViewModel", resourceCulture);
            }
        }

        internal static string AssertionDirectiveViewModel {
            get {
                return ResourceManager.GetString("AssertionDirectiveViewModel", resourceCulture);
            }
        }

        internal static string AssertViewModel {
            get {
                return ResourceManager.GetString("AssertViewModel", resourceCulture);
            }
        }

        internal static string AssignCostUnitViewModel {
            get {
                return ResourceManager.GetString("AssignCostUnitViewModel", resourceCulture);
            }
        }

        internal static string AttributeGroupReferenceViewModel {
            get {
                return ResourceManager.GetString("AttributeGroupReferenceViewModel", resourceCulture);
            }
        }

        internal static string AttributeGroupViewModel {
            get {
                return ResourceManager.GetString("AttributeGroupViewModel", resourceCulture);
            }
        }

        internal static string AttributeMapItemViewModel {
            get {
                return ResourceManager.GetString("AttributeMapItemViewModel", resourceCulture);
            }
        }

        internal static string AutoCompleteLookupItemsFieldViewModel {
            get {
                return ResourceManager.GetString("AutoCompleteLookupItemsFieldViewModel", resourceCulture);
            }
        }

        internal static string AutoCompleteLookupViewModel {
            get {
                return ResourceManager.GetString("AutoCompleteLookupViewModel", resourceCulture);
            }
        }

        internal static string AutoNumberConfigurationViewModel {
            get {
                return ResourceManager.GetString("AutoNumberConfigurationViewModel", resourceCulture);
            }
        }

        internal static string AutoNumberItemsFieldViewModel {
            get {
                return ResourceManager.GetString("AutoNumberItemsFieldViewModel", resourceCulture);
            }
        }

        internal static string AutoNumberViewModel {
            get {
                return ResourceManager.GetString("AutoNumberViewModel", resourceCulture);
            }
        }

        internal static string AutoSequenceViewModel {
            get {
                return ResourceManager.GetString("AutoSequenceViewModel", resourceCulture);
            }
        }

        internal static string AverageItemFieldViewModel {
            get {
                return ResourceManager.GetString("AverageItemFieldViewModel", resourceCulture);
            }
        }

        internal static string AverageViewModel {
            get {
                return ResourceManager.GetString("AverageViewModel", resourceCulture);
            }
        }

        internal static string BidLevelingViewModel {
            get {
                return ResourceManager.GetString("BidLevelingViewModel", resourceCulture);
            }
        }

        internal static string BindingSourceDefViewModel {
            get {
                return ResourceManager.GetString("BindingSourceDefViewModel", resourceCulture);
            }
        }

        internal static string BindingSourceMapViewModel {
            get {
                return ResourceManager.GetString("BindingSourceMapViewModel", resourceCulture);
            }
        }

        internal static string BooleanAppSettingViewModel {
            get {
                return ResourceManager.GetString("BooleanAppSettingViewModel", resourceCulture);
            }
        }

        internal static string BooleanDataLinkViewModel {
            get {
                return ResourceManager.GetString("BooleanDataLinkViewModel", resourceCulture);
            }
        }

        internal static string BooleanViewModel {
            get {
                return ResourceManager.GetString("BooleanViewModel", resourceCulture);
            }
        }

        internal static string CheckBoxItemsFieldViewModel {
            get {
                return ResourceManager.GetString("CheckBoxItemsFieldViewModel", resourceCulture);
            }
        }

        internal static string ColumnViewModel {
            get {
                return ResourceManager.GetString("ColumnViewModel", resourceCulture);
            }
        }

        internal static string CommentsViewModel {
            get {
                return ResourceManager.GetString("CommentsViewModel", resourceCulture);
            }
        }

        internal static string CompanySelectItemsFieldViewModel {
            get {
                return ResourceManager.GetString("CompanySelectItemsFieldViewModel", resourceCulture);
            }
        }

        internal static string CompositeApprovalDocumentViewModel {
            get {
                return ResourceManager.GetString("CompositeApprovalDocumentViewModel", resourceCulture);
            }
        }

        internal static string ConditionalViewModel {
            get {
                return ResourceManager.GetString("ConditionalViewModel", resourceCulture);
            }
        }

        internal static string ConfirmDirectiveViewModel {
            get {
                return ResourceManager.GetString("ConfirmDirectiveViewModel", resourceCulture);
            }
        }

        internal static string ConsolidatedCostUnitItemsFieldViewModel {
            get {
                return ResourceManager.GetString("ConsolidatedCostUnitItemsFieldViewModel", resourceCulture);
            }
        }

        internal static string ConsolidatedCostUnitViewModel {
            get {
                return ResourceManager.GetString("ConsolidatedCostUnitViewModel", resourceCulture);
            }
        }

        internal static string ConstantConditionViewModel {
            get {
                return ResourceManager.GetString("ConstantConditionViewModel", resourceCulture);
            }
        }

        internal static string ContactConditionViewModel {
            get {
                return ResourceManager.GetString("ContactConditionViewModel", resourceCulture);
            }
        }

        internal static string ContactSelectItemsFieldViewModel {
            get {
                return ResourceManager.GetString("ContactSelectItemsFieldViewModel", resourceCulture);
            }
        }

        internal static string ControlViewModel {
            get {
                return ResourceManager.GetString("ControlViewModel", resourceCulture);
            }
        }

        internal static string CopyCostUnitViewModel {
            get {
                return ResourceManager.GetString("CopyCostUnitViewModel", resourceCulture);
            }
        }

        internal static string CostBehaviorViewModel {
            get {
                return ResourceManager.GetString("CostBehaviorViewModel", resourceCulture);
            }
        }

        internal static string CostDataLinkViewModel {
            get {
                return ResourceManager.GetString("CostDataLinkViewModel", resourceCulture);
            }
        }

        internal static string CostDirectiveViewModel {
            get {
                return ResourceManager.GetString("CostDirectiveViewModel", resourceCulture);
            }
        }

        internal static string CostUnitItemsFieldViewModel {
            get {
                return ResourceManager.GetString("CostUnitItemsFieldViewModel", resourceCulture);
            }
        }

        internal static string CostUnitViewModel {
            get {
                return ResourceManager.GetString("CostUnitViewModel", resourceCulture);
            }
        }

        internal static string CountItemsFieldViewModel {
            get {
                return ResourceManager.GetString("CountItemsFieldViewModel", resourceCulture);
            }
        }

        internal static string CountViewModel {
            get {
                return ResourceManager.GetString("CountViewModel", resourceCulture);
            }
        }

        internal static string CurrencyItemsFieldViewModel {
            get {
                return ResourceManager.GetString("CurrencyItemsFieldViewModel", resourceCulture);
            }
        }

        internal static string CurrentDateTimeViewModel {
            get {
                return ResourceManager.GetString("CurrentDateTimeViewModel", resourceCulture);
            }
        }

        internal static string CurrentDateViewModel {
            get {
                return ResourceManager.GetString("CurrentDateViewModel", resourceCulture);
            }
        }

        internal static string CurrentViewModel {
            get {
                return ResourceManager.GetString("CurrentViewModel", resourceCulture);
            }
        }

        internal static string CustomOperationViewModel {
            get {
                return ResourceManager.GetString("CustomOperationViewModel", resourceCulture);
            }
        }

        internal static string DataConditionViewModel {
            get {
                return ResourceManager.GetString("DataConditionViewModel", resourceCulture);
            }
        }

        internal static string DataExplicitViewModel {
            get {
                return ResourceManager.GetString("DataExplicitViewModel", resourceCulture);
            }
        }

        internal static string DataLinkDependentPathViewModel {
            get {
                return ResourceManager.GetString("DataLinkDependentPathViewModel", resourceCulture);
            }
        }

        internal static string DataLoadSettingsViewModel {
            get {
                return ResourceManager.GetString("DataLoadSettingsViewModel", resourceCulture);
            }
        }

        internal static string DataQueryItemViewModel {
            get {
                return ResourceManager.GetString("DataQueryItemViewModel", resourceCulture);
            }
        }

        internal static string DataViewColumnRefViewModel {
            get {
                return ResourceManager.GetString("DataViewColumnRefViewModel", resourceCulture);
            }
        }

        internal static string DateItemsFieldViewModel {
            get {
                return ResourceManager.GetString("DateItemsFieldViewModel", resourceCulture);
            }
        }

        internal static string DateOffsetViewModel {
            get {
                return ResourceManager.GetString("DateOffsetViewModel", resourceCulture);
            }
        }

        internal static string DateTimeItemsFieldViewModel {
            get {
                return ResourceManager.GetString("DateTimeItemsFieldViewModel", resourceCulture);
            }
        }

        internal static string DateTimeViewModel {
            get {
                return ResourceManager.GetString("DateTimeViewModel", resourceCulture);
            }
        }

        internal static string DateViewModel {
            get {
                return ResourceManager.GetString("DateViewModel", resourceCulture);
            }
        }

        internal static string DefaultBooleanViewModel {
            get {
                return ResourceManager.GetString("DefaultBooleanViewModel", resourceCulture);
            }
        }

        internal static string DefaultCurrencyViewModel {
            get {
                return ResourceManager.GetString("DefaultCurrencyViewModel", resourceCulture);
            }
        }

        internal static string DefaultDateViewModel {
            get {
                return ResourceManager.GetString("DefaultDateViewModel", resourceCulture);
            }
        }

        internal static string DefaultEntityDefWorkflowViewModel {
            get {
                return ResourceManager.GetString("DefaultEntityDefWorkflowViewModel", resourceCulture);
            }
        }

        internal static string DefaultEntityViewModel {
            get {
                return ResourceManager.GetString("DefaultEntityViewModel", resourceCulture);
            }
        }

        internal static string DefaultIntegerViewModel {
            get {
                return ResourceManager.GetString("DefaultIntegerViewModel", resourceCulture);
            }
        }

        internal static string DefaultNumberViewModel {
            get {
                return ResourceManager.GetString("DefaultNumberViewModel", resourceCulture);
            }
        }

        internal static string DefaultPropagationsViewModel {
            get {
                return ResourceManager.GetString("DefaultPropagationsViewModel", resourceCulture);
            }
        }

        internal static string DefaultTextViewModel {
            get {
                return ResourceManager.GetString("DefaultTextViewModel", resourceCulture);
            }
        }

        internal static string DeleteDirectiveViewModel {
            get {
                return ResourceManager.GetString("DeleteDirectiveViewModel", resourceCulture);
            }
        }

        internal static string DeleteOperationViewModel {
            get {
                return ResourceManager.GetString("DeleteOperationViewModel", resourceCulture);
            }
        }

        internal static string DeletePathViewModel {
            get {
                return ResourceManager.GetString("DeletePathViewModel", resourceCulture);
            }
        }

        internal static string DiagnosticsDirectiveViewModel {
            get {
                return ResourceManager.GetString("DiagnosticsDirectiveViewModel", resourceCulture);
            }
        }

        internal static string DirectiveEntityViewModel {
            get {
                return ResourceManager.GetString("DirectiveEntityViewModel", resourceCulture);
            }
        }

        internal static string DirectivesDirectiveViewModel {
            get {
                return ResourceManager.GetString("DirectivesDirectiveViewModel", resourceCulture);
            }
        }

        internal static string DocumentViewModel {
            get {
                return ResourceManager.GetString("DocumentViewModel", resourceCulture);
            }
        }

        internal static string EmptyCostUnitViewModel {
            get {
                return ResourceManager.GetString("EmptyCostUnitViewModel", resourceCulture);
            }
        }

        internal static string EmptyViewModel {
            get {
                return ResourceManager.GetString("EmptyViewModel", resourceCulture);
            }
        }

        internal static string EntityActionListViewModel {
            get {
                return ResourceManager.GetString("EntityActionListViewModel", resourceCulture);
            }
        }

        internal static string EntityActionViewModel {
            get {
                return ResourceManager.GetString("EntityActionViewModel", resourceCulture);
            }
        }

        internal static string EntityAttributeConfigurationViewModel {
            get {
                return ResourceManager.GetString("EntityAttributeConfigurationViewModel", resourceCulture);
            }
        }

        internal static string EntityConfigurationViewModel {
            get {
                return ResourceManager.GetString("EntityConfigurationViewModel", resourceCulture);
            }
        }

        internal static string EntityDataLinkViewModel {
            get {
                return ResourceManager.GetString("EntityDataLinkViewModel", resourceCulture);
            }
        }

        internal static string EntitySetViewModel {
            get {
                return ResourceManager.GetString("EntitySetViewModel", resourceCulture);
            }
        }

        internal static string EntityTransformEntityViewModel {
            get {
                return ResourceManager.GetString("EntityTransformEntityViewModel", resourceCulture);
            }
        }

        internal static string EntityViewModel {
            get {
                return ResourceManager.GetString("EntityViewModel", resourceCulture);
            }
        }

        internal static string EventDirectiveViewModel {
            get {
                return ResourceManager.GetString("EventDirectiveViewModel", resourceCulture);
            }
        }

        internal static string EventMessageDirectiveViewModel {
            get {
                return ResourceManager.GetString("EventMessageDirectiveViewModel", resourceCulture);
            }
        }

        internal static string EventOperationViewModel {
            get {
                return ResourceManager.GetString("EventOperationViewModel", resourceCulture);
            }
        }

        internal static string Everyone {
            get {
                return ResourceManager.GetString("Everyone", resourceCulture);
            }
        }

        internal static string FieldSelectorItemsFieldViewModel {
            get {
                return ResourceManager.GetString("FieldSelectorItemsFieldViewModel", resourceCulture);
            }
        }

        internal static string FieldSelectorTemplateViewModel {
            get {
                return ResourceManager.GetString("FieldSelectorTemplateViewModel", resourceCulture);
            }
        }

        internal static string FieldSelectorViewModel {
            get {
                return ResourceManager.GetString("FieldSelectorViewModel", resourceCulture);
            }
        }

        internal static string FieldValueViewModel {
            get {
                return ResourceManager.GetString("FieldValueViewModel", resourceCulture);
            }
        }

        internal static string FieldViewModel {
            get {
                return ResourceManager.GetString("FieldViewModel", resourceCulture);
            }
        }

        internal static string FileDownloadViewModel {
            get {
                return ResourceManager.GetString("FileDownloadViewModel", resourceCulture);
            }
        }

        internal static string FileIconItemsFieldViewModel {
            get {
                return ResourceManager.GetString("FileIconItemsFieldViewModel", resourceCulture);
            }
        }

        internal static string FileIconViewModel {
            get {
                return ResourceManager.GetString("FileIconViewModel", resourceCulture);
            }
        }

        internal static string FileItemsFieldViewModel {
            get {
                return ResourceManager.GetString("FileItemsFieldViewModel", resourceCulture);
            }
        }

        internal static string FileLockViewModel {
            get {
                return ResourceManager.GetString("FileLockViewModel", resourceCulture);
            }
        }

        internal static string FileMarkupViewModel {
            get {
                return ResourceManager.GetString("FileMarkupViewModel", resourceCulture);
            }
        }

        internal static string FileSendViewModel {
            get {
                return ResourceManager.GetString("FileSendViewModel", resourceCulture);
            }
        }

        internal static string FileThumbnailViewModel {
            get {
                return ResourceManager.GetString("FileThumbnailViewModel", resourceCulture);
            }
        }

        internal static string FileVersionsViewModel {
            get {
                return ResourceManager.GetString("FileVersionsViewModel", resourceCulture);
            }
        }

        internal static string FilterColumnViewModel {
            get {
                return ResourceManager.GetString("FilterColumnViewModel", resourceCulture);
            }
        }

        internal static string FormItemActionViewModel {
            get {
                return ResourceManager.GetString("FormItemActionViewModel", resourceCulture);
            }
        }

        internal static string FormViewModel {
            get {
                return ResourceManager.GetString("FormViewModel", resourceCulture);
            }
        }

        internal static string GroupViewModel {
            get {
                return ResourceManager.GetString("GroupViewModel", resourceCulture);
            }
        }

        internal static string HubPathConditionViewModel {
            get {
                return ResourceManager.GetString("HubPathConditionViewModel", resourceCulture);
            }
        }

        internal static string InflowDefViewModel {
            get {
                return ResourceManager.GetString("InflowDefViewModel", resourceCulture);
            }
        }

        internal static string InstallAppDirectiveViewModel {
            get {
                return ResourceManager.GetString("InstallAppDirectiveViewModel", resourceCulture);
            }
        }

        internal static string IntegerItemsFieldViewModel {
            get {
                return ResourceManager.GetString("IntegerItemsFieldViewModel", resourceCulture);
            }
        }

        internal static string IntegerViewModel {
            get {
                return ResourceManager.GetString("IntegerViewModel", resourceCulture);
            }
        }

        internal static string ItemActionViewModel {
            get {
                return ResourceManager.GetString("ItemActionViewModel", resourceCulture);
            }
        }

        internal static string ItemBehaviorViewModel {
            get {
                return ResourceManager.GetString("ItemBehaviorViewModel", resourceCulture);
            }
        }

        internal static string ItemsActionViewModel {
            get {
                return ResourceManager.GetString("ItemsActionViewModel", resourceCulture);
            }
        }

        internal static string ItemsConditionViewModel {
            get {
                return ResourceManager.GetString("ItemsConditionViewModel", resourceCulture);
            }
        }

        internal static string ItemsDataLinkViewModel {
            get {
                return ResourceManager.GetString("ItemsDataLinkViewModel", resourceCulture);
            }
        }

        internal static string ItemsEventDirectiveViewModel {
            get {
                return ResourceManager.GetString("ItemsEventDirectiveViewModel", resourceCulture);
            }
        }

        internal static string ItemsFieldGroupingViewModel {
            get {
                return ResourceManager.GetString("ItemsFieldGroupingViewModel", resourceCulture);
            }
        }

        internal static string ItemsIterateDirectiveViewModel {
            get {
                return ResourceManager.GetString("ItemsIterateDirectiveViewModel", resourceCulture);
            }
        }

        internal static string ItemsStepToDirectiveViewModel {
            get {
                return ResourceManager.GetString("ItemsStepToDirectiveViewModel", resourceCulture);
            }
        }

        internal static string IterateItemViewModel {
            get {
                return ResourceManager.GetString("IterateItemViewModel", resourceCulture);
            }
        }

        internal static byte[] JavaScript_Dark {
            get {
                object obj = ResourceManager.GetObject("JavaScript_Dark", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] JavaScript_Light {
            get {
                object obj = ResourceManager.GetObject("JavaScript_Light", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static string Alnevan_App_Definition {
            get {
                return ResourceManager.GetString("Alnevan_App_Definition", resourceCulture);
            }
        }

        internal static string LabelPathViewModel {
            get {
                return ResourceManager.GetString("LabelPathViewModel", resourceCulture);
            }
        }

        internal static string LabelViewModel {
            get {
                return ResourceManager.GetString("LabelViewModel", resourceCulture);
            }
        }

        internal static string LegacyViewItemActionViewModel {
            get {
                return ResourceManager.GetString("LegacyViewItemActionViewModel", resourceCulture);
            }
        }

        internal static string LegacyViewViewModel {
            get {
                return ResourceManager.GetString("LegacyViewViewModel", resourceCulture);
            }
        }

        internal static string LoadActionViewModel {
            get {
                return ResourceManager.GetString("LoadActionViewModel", resourceCulture);
            }
        }

        internal static string LogActionGroupViewModel {
            get {
                return ResourceManager.GetString("LogActionGroupViewModel", resourceCulture);
            }
        }

        internal static string LogViewModel {
            get {
                return ResourceManager.GetString("LogViewModel", resourceCulture);
            }
        }

        internal static string LookupItemsFieldViewModel {
            get {
                return ResourceManager.GetString("LookupItemsFieldViewModel", resourceCulture);
            }
        }

        internal static string LookupListValueViewModel {
            get {
                return ResourceManager.GetString("LookupListValueViewModel", resourceCulture);
            }
        }

        internal static string LookupViewModel {
            get {
                return ResourceManager.GetString("LookupViewModel", resourceCulture);
            }
        }

        internal static string MapActionViewModel {
            get {
                return ResourceManager.GetString("MapActionViewModel", resourceCulture);
            }
        }

        internal static string MapDirectiveViewModel {
            get {
                return ResourceManager.GetString("MapDirectiveViewModel", resourceCulture);
            }
        }

        internal static string MappingFromTextViewModel {
            get {
                return ResourceManager.GetString("MappingFromTextViewModel", resourceCulture);
            }
        }

        internal static string MappingToTextViewModel {
            get {
                return ResourceManager.GetString("MappingToTextViewModel", resourceCulture);
            }
        }

        internal static string MappingViewModel {
            get {
                return ResourceManager.GetString("MappingViewModel", resourceCulture);
            }
        }

        internal static string MarkupBehaviorViewModel {
            get {
                return ResourceManager.GetString("MarkupBehaviorViewModel", resourceCulture);
            }
        }

        internal static string MatchConditionViewModel {
            get {
                return ResourceManager.GetString("MatchConditionViewModel", resourceCulture);
            }
        }

        internal static string MaxItemsFieldViewModel {
            get {
                return ResourceManager.GetString("MaxItemsFieldViewModel", resourceCulture);
            }
        }

        internal static string MaxViewModel {
            get {
                return ResourceManager.GetString("MaxViewModel", resourceCulture);
            }
        }

        internal static string MenuItemViewModel {
            get {
                return ResourceManager.GetString("MenuItemViewModel", resourceCulture);
            }
        }

        internal static string MenuViewModel {
            get {
                return ResourceManager.GetString("MenuViewModel", resourceCulture);
            }
        }

        internal static string MessageDirectiveViewModel {
            get {
                return ResourceManager.GetString("MessageDirectiveViewModel", resourceCulture);
            }
        }

        internal static string MessageEventDirectiveViewModel {
            get {
                return ResourceManager.GetString("MessageEventDirectiveViewModel", resourceCulture);
            }
        }

        internal static string MessageParticipantViewModel {
            get {
                return ResourceManager.GetString("MessageParticipantViewModel", resourceCulture);
            }
        }

        internal static string MinItemsFieldViewModel {
            get {
                return ResourceManager.GetString("MinItemsFieldViewModel", resourceCulture);
            }
        }

        internal static string MinViewModel {
            get {
                return ResourceManager.GetString("MinViewModel", resourceCulture);
            }
        }

        internal static string MultiplyDataLinkViewModel {
            get {
                return ResourceManager.GetString("MultiplyDataLinkViewModel", resourceCulture);
            }
        }

        internal static string NewDirectiveViewModel {
            get {
                return ResourceManager.GetString("NewDirectiveViewModel", resourceCulture);
            }
        }

        internal static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }

        internal static string NumberItemsFieldViewModel {
            get {
                return ResourceManager.GetString("NumberItemsFieldViewModel", resourceCulture);
            }
        }

        internal static string NumberViewModel {
            get {
                return ResourceManager.GetString("NumberViewModel", resourceCulture);
            }
        }

        internal static string OnDirectivePersistViewModel {
            get {
                return ResourceManager.GetString("OnDirectivePersistViewModel", resourceCulture);
            }
        }

        internal static string OnDirectiveViewModel {
            get {
                return ResourceManager.GetString("OnDirectiveViewModel", resourceCulture);
            }
        }

        internal static string OnEventViewModel {
            get {
                return ResourceManager.GetString("OnEventViewModel", resourceCulture);
            }
        }

        internal static string OperationViewModel {
            get {
                return ResourceManager.GetString("OperationViewModel", resourceCulture);
            }
        }

        internal static string OutflowDefViewModel {
            get {
                return ResourceManager.GetString("OutflowDefViewModel", resourceCulture);
            }
        }

        internal static string PersistDirectiveViewModel {
            get {
                return ResourceManager.GetString("PersistDirectiveViewModel", resourceCulture);
            }
        }

        internal static string PortableViewApprovalDocumentViewModel {
            get {
                return ResourceManager.GetString("PortableViewApprovalDocumentViewModel", resourceCulture);
            }
        }

        internal static string ProcessDirectiveViewModel {
            get {
                return ResourceManager.GetString("ProcessDirectiveViewModel", resourceCulture);
            }
        }

        internal static string Project_App_Action_ActionViewModel_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_Action_ActionViewModel_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_Action_ActionViewModel_Name_Description {
            get {
                return ResourceManager.GetString("Project_App_Action_ActionViewModel_Name_Description", resourceCulture);
            }
        }

        internal static string Project_App_Action_ActionViewModel_Name_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_Action_ActionViewModel_Name_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_Action_ActionViewModel_Ref_Description {
            get {
                return ResourceManager.GetString("Project_App_Action_ActionViewModel_Ref_Description", resourceCulture);
            }
        }

        internal static string Project_App_Action_ActionViewModel_Ref_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_Action_ActionViewModel_Ref_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_AppViewModel_AppScope_Description {
            get {
                return ResourceManager.GetString("Project_App_AppViewModel_AppScope_Description", resourceCulture);
            }
        }

        internal static string Project_App_AppViewModel_AppScope_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_AppViewModel_AppScope_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_AppViewModel_Description_Description {
            get {
                return ResourceManager.GetString("Project_App_AppViewModel_Description_Description", resourceCulture);
            }
        }

        internal static string Project_App_AppViewModel_Description_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_AppViewModel_Description_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_AppViewModel_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_AppViewModel_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_AppViewModel_Extends_Description {
            get {
                return ResourceManager.GetString("Project_App_AppViewModel_Extends_Description", resourceCulture);
            }
        }

        internal static string Project_App_AppViewModel_Extends_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_AppViewModel_Extends_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_AppViewModel_ImportCultures_Description {
            get {
                return ResourceManager.GetString("Project_App_AppViewModel_ImportCultures_Description", resourceCulture);
            }
        }

        internal static string Project_App_AppViewModel_ImportCultures_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_AppViewModel_ImportCultures_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_AppViewModel_IsConfigurable_Description {
            get {
                return ResourceManager.GetString("Project_App_AppViewModel_IsConfigurable_Description", resourceCulture);
            }
        }

        internal static string Project_App_AppViewModel_IsConfigurable_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_AppViewModel_IsConfigurable_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_AppViewModel_IsShareable_Description {
            get {
                return ResourceManager.GetString("Project_App_AppViewModel_IsShareable_Description", resourceCulture);
            }
        }

        internal static string Project_App_AppViewModel_IsShareable_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_AppViewModel_IsShareable_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_AppViewModel_Label_Description {
            get {
                return ResourceManager.GetString("Project_App_AppViewModel_Label_Description", resourceCulture);
            }
        }

        internal static string Project_App_AppViewModel_Label_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_AppViewModel_Label_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_AppViewModel_Name_Description {
            get {
                return ResourceManager.GetString("Project_App_AppViewModel_Name_Description", resourceCulture);
            }
        }

        internal static string Project_App_AppViewModel_Name_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_AppViewModel_Name_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_AppViewModel_PermissionMode_Description {
            get {
                return ResourceManager.GetString("Project_App_AppViewModel_PermissionMode_Description", resourceCulture);
            }
        }

        internal static string Project_App_AppViewModel_PermissionMode_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_AppViewModel_PermissionMode_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_AppViewModel_Version_Description {
            get {
                return ResourceManager.GetString("Project_App_AppViewModel_Version_Description", resourceCulture);
            }
        }

        internal static string Project_App_AppViewModel_Version_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_AppViewModel_Version_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_Attribute_AttributeViewModel_Cardinality_Description {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_Attribute_AttributeViewModel_Cardinality_Description", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_Attribute_AttributeViewModel_Cardinality_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_Attribute_AttributeViewModel_Cardinality_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_Attribute_AttributeViewModel_DataType_Description {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_Attribute_AttributeViewModel_DataType_Description", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_Attribute_AttributeViewModel_DataType_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_Attribute_AttributeViewModel_DataType_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_Attribute_AttributeViewModel_Description_Description {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_Attribute_AttributeViewModel_Description_Description", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_Attribute_AttributeViewModel_Description_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_Attribute_AttributeViewModel_Description_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_Attribute_AttributeViewModel_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_Attribute_AttributeViewModel_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_Attribute_AttributeViewModel_IsConfigurable_Description {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_Attribute_AttributeViewModel_IsConfigurable_Description", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_Attribute_AttributeViewModel_IsConfigurable_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_Attribute_AttributeViewModel_IsConfigurable_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_Attribute_AttributeViewModel_IsRequired_Description {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_Attribute_AttributeViewModel_IsRequired_Description", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_Attribute_AttributeViewModel_IsRequired_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_Attribute_AttributeViewModel_IsRequired_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_Attribute_AttributeViewModel_IsTokenizable_Description {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_Attribute_AttributeViewModel_IsTokenizable_Description", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_Attribute_AttributeViewModel_IsTokenizable_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_Attribute_AttributeViewModel_IsTokenizable_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_Attribute_AttributeViewModel_Label_Description {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_Attribute_AttributeViewModel_Label_Description", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_Attribute_AttributeViewModel_Label_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_Attribute_AttributeViewModel_Label_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_Attribute_AttributeViewModel_LinkedEntityDef_Description {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_Attribute_AttributeViewModel_LinkedEntityDef_Description", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_Attribute_AttributeViewModel_LinkedEntityDef_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_Attribute_AttributeViewModel_LinkedEntityDef_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_Attribute_AttributeViewModel_LookupListName_Description {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_Attribute_AttributeViewModel_LookupListName_Description", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_Attribute_AttributeViewModel_LookupListName_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_Attribute_AttributeViewModel_LookupListName_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_Attribute_AttributeViewModel_Name_Description {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_Attribute_AttributeViewModel_Name_Description", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_Attribute_AttributeViewModel_Name_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_Attribute_AttributeViewModel_Name_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_Attribute_AttributeViewModel_ReferenceType_Description {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_Attribute_AttributeViewModel_ReferenceType_Description", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_Attribute_AttributeViewModel_ReferenceType_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_Attribute_AttributeViewModel_ReferenceType_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_EntityDefViewModel_AutomationLabel_Description {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_EntityDefViewModel_AutomationLabel_Description", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_EntityDefViewModel_AutomationLabel_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_EntityDefViewModel_AutomationLabel_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_EntityDefViewModel_DefaultEntityActionList_Description {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_EntityDefViewModel_DefaultEntityActionList_Description", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_EntityDefViewModel_DefaultEntityActionList_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_EntityDefViewModel_DefaultEntityActionList_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_EntityDefViewModel_DefaultReport_Description {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_EntityDefViewModel_DefaultReport_Description", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_EntityDefViewModel_DefaultReport_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_EntityDefViewModel_DefaultReport_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_EntityDefViewModel_DeleteDeactivatesLinks_Description {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_EntityDefViewModel_DeleteDeactivatesLinks_Description", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_EntityDefViewModel_DeleteDeactivatesLinks_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_EntityDefViewModel_DeleteDeactivatesLinks_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_EntityDefViewModel_Description_Description {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_EntityDefViewModel_Description_Description", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_EntityDefViewModel_Description_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_EntityDefViewModel_Description_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_EntityDefViewModel_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_EntityDefViewModel_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_EntityDefViewModel_DocumentLabel_Description {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_EntityDefViewModel_DocumentLabel_Description", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_EntityDefViewModel_DocumentLabel_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_EntityDefViewModel_DocumentLabel_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_EntityDefViewModel_EntityType_Description {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_EntityDefViewModel_EntityType_Description", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_EntityDefViewModel_EntityType_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_EntityDefViewModel_EntityType_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_EntityDefViewModel_IsConfigurable_Description {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_EntityDefViewModel_IsConfigurable_Description", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_EntityDefViewModel_IsConfigurable_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_EntityDefViewModel_IsConfigurable_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_EntityDefViewModel_IsReportable_Description {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_EntityDefViewModel_IsReportable_Description", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_EntityDefViewModel_IsReportable_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_EntityDefViewModel_IsReportable_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_EntityDefViewModel_IsSearchable_Description {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_EntityDefViewModel_IsSearchable_Description", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_EntityDefViewModel_IsSearchable_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_EntityDefViewModel_IsSearchable_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_EntityDefViewModel_IsSparse_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_EntityDefViewModel_IsSparse_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_EntityDefViewModel_Label_Description {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_EntityDefViewModel_Label_Description", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_EntityDefViewModel_Label_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_EntityDefViewModel_Label_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_EntityDefViewModel_LabelAbbv_Description {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_EntityDefViewModel_LabelAbbv_Description", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_EntityDefViewModel_LabelAbbv_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_EntityDefViewModel_LabelAbbv_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_EntityDefViewModel_LabelAbbvPlural_Description {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_EntityDefViewModel_LabelAbbvPlural_Description", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_EntityDefViewModel_LabelAbbvPlural_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_EntityDefViewModel_LabelAbbvPlural_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_EntityDefViewModel_LabelPlural_Description {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_EntityDefViewModel_LabelPlural_Description", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_EntityDefViewModel_LabelPlural_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_EntityDefViewModel_LabelPlural_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_EntityDefViewModel_Name_Description {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_EntityDefViewModel_Name_Description", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_EntityDefViewModel_Name_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_EntityDefViewModel_Name_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_EntityDefViewModel_OwnerDeleteDeactivatesLinks_Description {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_EntityDefViewModel_OwnerDeleteDeactivatesLinks_Description", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_EntityDefViewModel_OwnerDeleteDeactivatesLinks_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_EntityDefViewModel_OwnerDeleteDeactivatesLinks_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_EntityDefViewModel_OwnerDeleteDeactivatesOwnerChildren_Description {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_EntityDefViewModel_OwnerDeleteDeactivatesOwnerChildren_Description", resourceCulture);
            }
        }

        internal static string Project_App_EntityDef_EntityDefViewModel_OwnerDeleteDeactivatesOwnerChildren_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_EntityDef_EntityDefViewModel_OwnerDeleteDeactivatesOwnerChildren_Di" +
                        "splayName", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_ActorFilterViewModel_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_HubDef_ActorFilterViewModel_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_ActorFilterViewModel_Path_Description {
            get {
                return ResourceManager.GetString("Project_App_HubDef_ActorFilterViewModel_Path_Description", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_ActorFilterViewModel_Path_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_HubDef_ActorFilterViewModel_Path_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_ChildInsertViewModel_DefaultStep_Description {
            get {
                return ResourceManager.GetString("Project_App_HubDef_ChildInsertViewModel_DefaultStep_Description", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_ChildInsertViewModel_DefaultStep_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_HubDef_ChildInsertViewModel_DefaultStep_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_ChildInsertViewModel_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_HubDef_ChildInsertViewModel_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_HubDefViewModel_DefaultNewStep_Description {
            get {
                return ResourceManager.GetString("Project_App_HubDef_HubDefViewModel_DefaultNewStep_Description", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_HubDefViewModel_DefaultNewStep_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_HubDef_HubDefViewModel_DefaultNewStep_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_HubDefViewModel_Disabled_Description {
            get {
                return ResourceManager.GetString("Project_App_HubDef_HubDefViewModel_Disabled_Description", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_HubDefViewModel_Disabled_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_HubDef_HubDefViewModel_Disabled_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_HubDefViewModel_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_HubDef_HubDefViewModel_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_HubDefViewModel_EntityDef_Description {
            get {
                return ResourceManager.GetString("Project_App_HubDef_HubDefViewModel_EntityDef_Description", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_HubDefViewModel_EntityDef_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_HubDef_HubDefViewModel_EntityDef_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_HubDefViewModel_ImportExportConfiguration_Description {
            get {
                return ResourceManager.GetString("Project_App_HubDef_HubDefViewModel_ImportExportConfiguration_Description", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_HubDefViewModel_ImportExportConfiguration_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_HubDef_HubDefViewModel_ImportExportConfiguration_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_HubDefViewModel_Label_Description {
            get {
                return ResourceManager.GetString("Project_App_HubDef_HubDefViewModel_Label_Description", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_HubDefViewModel_Label_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_HubDef_HubDefViewModel_Label_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_HubDefViewModel_Name_Description {
            get {
                return ResourceManager.GetString("Project_App_HubDef_HubDefViewModel_Name_Description", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_HubDefViewModel_Name_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_HubDef_HubDefViewModel_Name_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_HubDefViewModel_SendSubject_Description {
            get {
                return ResourceManager.GetString("Project_App_HubDef_HubDefViewModel_SendSubject_Description", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_HubDefViewModel_SendSubject_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_HubDef_HubDefViewModel_SendSubject_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_MessageActionViewModel_Description_Description {
            get {
                return ResourceManager.GetString("Project_App_HubDef_MessageActionViewModel_Description_Description", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_MessageActionViewModel_Description_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_HubDef_MessageActionViewModel_Description_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_MessageActionViewModel_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_HubDef_MessageActionViewModel_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_MessageActionViewModel_Label_Description {
            get {
                return ResourceManager.GetString("Project_App_HubDef_MessageActionViewModel_Label_Description", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_MessageActionViewModel_Label_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_HubDef_MessageActionViewModel_Label_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_MessageActionViewModel_Name_Description {
            get {
                return ResourceManager.GetString("Project_App_HubDef_MessageActionViewModel_Name_Description", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_MessageActionViewModel_Name_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_HubDef_MessageActionViewModel_Name_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_MessageActionViewModel_ResultMessage_Description {
            get {
                return ResourceManager.GetString("Project_App_HubDef_MessageActionViewModel_ResultMessage_Description", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_MessageActionViewModel_ResultMessage_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_HubDef_MessageActionViewModel_ResultMessage_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_MessageEmailViewModel_Body_Description {
            get {
                return ResourceManager.GetString("Project_App_HubDef_MessageEmailViewModel_Body_Description", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_MessageEmailViewModel_Body_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_HubDef_MessageEmailViewModel_Body_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_MessageEmailViewModel_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_HubDef_MessageEmailViewModel_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_MessageEmailViewModel_Subject_Description {
            get {
                return ResourceManager.GetString("Project_App_HubDef_MessageEmailViewModel_Subject_Description", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_MessageEmailViewModel_Subject_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_HubDef_MessageEmailViewModel_Subject_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_MessageViewModel_BindingSourceDef_Description {
            get {
                return ResourceManager.GetString("Project_App_HubDef_MessageViewModel_BindingSourceDef_Description", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_MessageViewModel_BindingSourceDef_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_HubDef_MessageViewModel_BindingSourceDef_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_MessageViewModel_Body_Description {
            get {
                return ResourceManager.GetString("Project_App_HubDef_MessageViewModel_Body_Description", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_MessageViewModel_Body_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_HubDef_MessageViewModel_Body_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_MessageViewModel_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_HubDef_MessageViewModel_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_MessageViewModel_IncludePortableViews_Description {
            get {
                return ResourceManager.GetString("Project_App_HubDef_MessageViewModel_IncludePortableViews_Description", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_MessageViewModel_IncludePortableViews_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_HubDef_MessageViewModel_IncludePortableViews_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_MessageViewModel_IncludeReferences_Description {
            get {
                return ResourceManager.GetString("Project_App_HubDef_MessageViewModel_IncludeReferences_Description", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_MessageViewModel_IncludeReferences_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_HubDef_MessageViewModel_IncludeReferences_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_MessageViewModel_Name_Description {
            get {
                return ResourceManager.GetString("Project_App_HubDef_MessageViewModel_Name_Description", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_MessageViewModel_Name_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_HubDef_MessageViewModel_Name_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_MessageViewModel_ReferencesFrom_Description {
            get {
                return ResourceManager.GetString("Project_App_HubDef_MessageViewModel_ReferencesFrom_Description", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_MessageViewModel_ReferencesFrom_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_HubDef_MessageViewModel_ReferencesFrom_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_MessageViewModel_Subject_Description {
            get {
                return ResourceManager.GetString("Project_App_HubDef_MessageViewModel_Subject_Description", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_MessageViewModel_Subject_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_HubDef_MessageViewModel_Subject_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_ParentingViewModel_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_HubDef_ParentingViewModel_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_ParentingViewModel_ParentAttribute_Description {
            get {
                return ResourceManager.GetString("Project_App_HubDef_ParentingViewModel_ParentAttribute_Description", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_ParentingViewModel_ParentAttribute_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_HubDef_ParentingViewModel_ParentAttribute_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_PermissionViewModel_AllOf_Description {
            get {
                return ResourceManager.GetString("Project_App_HubDef_PermissionViewModel_AllOf_Description", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_PermissionViewModel_AllOf_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_HubDef_PermissionViewModel_AllOf_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_PermissionViewModel_AnyOf_Description {
            get {
                return ResourceManager.GetString("Project_App_HubDef_PermissionViewModel_AnyOf_Description", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_PermissionViewModel_AnyOf_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_HubDef_PermissionViewModel_AnyOf_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_PermissionViewModel_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_HubDef_PermissionViewModel_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_HubDef_ViewDef_FieldViewModel_Label_Description {
            get {
                return ResourceManager.GetString("Project_App_HubDef_ViewDef_FieldViewModel_Label_Description", resourceCulture);
            }
        }

        internal static string Project_App_Launch_LaunchContainer_LaunchContainerViewModel_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_Launch_LaunchContainer_LaunchContainerViewModel_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_Launch_LaunchContainer_LaunchContainerViewModel_Label_Description {
            get {
                return ResourceManager.GetString("Project_App_Launch_LaunchContainer_LaunchContainerViewModel_Label_Description", resourceCulture);
            }
        }

        internal static string Project_App_Launch_LaunchContainer_LaunchContainerViewModel_Label_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_Launch_LaunchContainer_LaunchContainerViewModel_Label_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_Launch_LaunchContainer_LaunchContainerViewModel_Name_Description {
            get {
                return ResourceManager.GetString("Project_App_Launch_LaunchContainer_LaunchContainerViewModel_Name_Description", resourceCulture);
            }
        }

        internal static string Project_App_Launch_LaunchContainer_LaunchContainerViewModel_Name_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_Launch_LaunchContainer_LaunchContainerViewModel_Name_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_Launch_LaunchTarget_LaunchTargetViewModel_App_Description {
            get {
                return ResourceManager.GetString("Project_App_Launch_LaunchTarget_LaunchTargetViewModel_App_Description", resourceCulture);
            }
        }

        internal static string Project_App_Launch_LaunchTarget_LaunchTargetViewModel_App_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_Launch_LaunchTarget_LaunchTargetViewModel_App_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_Launch_LaunchTarget_LaunchTargetViewModel_AppGroup_Description {
            get {
                return ResourceManager.GetString("Project_App_Launch_LaunchTarget_LaunchTargetViewModel_AppGroup_Description", resourceCulture);
            }
        }

        internal static string Project_App_Launch_LaunchTarget_LaunchTargetViewModel_AppGroup_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_Launch_LaunchTarget_LaunchTargetViewModel_AppGroup_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_Launch_LaunchTarget_LaunchTargetViewModel_AppHosts_Description {
            get {
                return ResourceManager.GetString("Project_App_Launch_LaunchTarget_LaunchTargetViewModel_AppHosts_Description", resourceCulture);
            }
        }

        internal static string Project_App_Launch_LaunchTarget_LaunchTargetViewModel_AppHosts_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_Launch_LaunchTarget_LaunchTargetViewModel_AppHosts_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_Launch_LaunchTarget_LaunchTargetViewModel_Containers_Description {
            get {
                return ResourceManager.GetString("Project_App_Launch_LaunchTarget_LaunchTargetViewModel_Containers_Description", resourceCulture);
            }
        }

        internal static string Project_App_Launch_LaunchTarget_LaunchTargetViewModel_Containers_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_Launch_LaunchTarget_LaunchTargetViewModel_Containers_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_Launch_LaunchTarget_LaunchTargetViewModel_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_Launch_LaunchTarget_LaunchTargetViewModel_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_Launch_LaunchTarget_LaunchTargetViewModel_Label_Description {
            get {
                return ResourceManager.GetString("Project_App_Launch_LaunchTarget_LaunchTargetViewModel_Label_Description", resourceCulture);
            }
        }

        internal static string Project_App_Launch_LaunchTarget_LaunchTargetViewModel_Label_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_Launch_LaunchTarget_LaunchTargetViewModel_Label_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_Launch_LaunchViewModel_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_Launch_LaunchViewModel_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_Media_MediaViewModel_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_Media_MediaViewModel_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_UnloadedAppViewModel_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_UnloadedAppViewModel_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_UnloadedAppViewModel_Name_Description {
            get {
                return ResourceManager.GetString("Project_App_UnloadedAppViewModel_Name_Description", resourceCulture);
            }
        }

        internal static string Project_App_UnloadedAppViewModel_Name_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_UnloadedAppViewModel_Name_DisplayName", resourceCulture);
            }
        }

        internal static string Project_App_UnloadedAppViewModel_Path_Description {
            get {
                return ResourceManager.GetString("Project_App_UnloadedAppViewModel_Path_Description", resourceCulture);
            }
        }

        internal static string Project_App_UnloadedAppViewModel_Path_DisplayName {
            get {
                return ResourceManager.GetString("Project_App_UnloadedAppViewModel_Path_DisplayName", resourceCulture);
            }
        }

        internal static string Project_ProjectViewModel_DisplayName {
            get {
                return ResourceManager.GetString("Project_ProjectViewModel_DisplayName", resourceCulture);
            }
        }

        internal static string Project_ProjectViewModel_Name_Description {
            get {
                return ResourceManager.GetString("Project_ProjectViewModel_Name_Description", resourceCulture);
            }
        }

        internal static string Project_ProjectViewModel_Name_DisplayName {
            get {
                return ResourceManager.GetString("Project_ProjectViewModel_Name_DisplayName", resourceCulture);
            }
        }

        internal static string PropagationViewModel {
            get {
                return ResourceManager.GetString("PropagationViewModel", resourceCulture);
            }
        }

        internal static string QueriedDataLinkMapViewModel {
            get {
                return ResourceManager.GetString("QueriedDataLinkMapViewModel", resourceCulture);
            }
        }

        internal static string QueriedDataLinkViewModel {
            get {
                return ResourceManager.GetString("QueriedDataLinkViewModel", resourceCulture);
            }
        }

        internal static string ReferencesViewModel {
            get {
                return ResourceManager.GetString("ReferencesViewModel", resourceCulture);
            }
        }

        internal static string RegisterAccountDirectiveViewModel {
            get {
                return ResourceManager.GetString("RegisterAccountDirectiveViewModel", resourceCulture);
            }
        }

        internal static string RequestElectronicSignatureDirectiveViewModel {
            get {
                return ResourceManager.GetString("RequestElectronicSignatureDirectiveViewModel", resourceCulture);
            }
        }

        internal static string ResolveViewModel {
            get {
                return ResourceManager.GetString("ResolveViewModel", resourceCulture);
            }
        }

        internal static string RoleViewModel {
            get {
                return ResourceManager.GetString("RoleViewModel", resourceCulture);
            }
        }

        internal static string SaveActionViewModel {
            get {
                return ResourceManager.GetString("SaveActionViewModel", resourceCulture);
            }
        }

        internal static string SaveOperationViewModel {
            get {
                return ResourceManager.GetString("SaveOperationViewModel", resourceCulture);
            }
        }

        internal static string ScriptImportViewModel {
            get {
                return ResourceManager.GetString("ScriptImportViewModel", resourceCulture);
            }
        }

        internal static string SectionViewModel {
            get {
                return ResourceManager.GetString("SectionViewModel", resourceCulture);
            }
        }

        internal static string SelectItemsFieldViewModel {
            get {
                return ResourceManager.GetString("SelectItemsFieldViewModel", resourceCulture);
            }
        }

        internal static string SetStatusViewModel {
            get {
                return ResourceManager.GetString("SetStatusViewModel", resourceCulture);
            }
        }

        internal static string SettingConditionViewModel {
            get {
                return ResourceManager.GetString("SettingConditionViewModel", resourceCulture);
            }
        }

        internal static string SettingsPageApplication {
            get {
                return ResourceManager.GetString("SettingsPageApplication", resourceCulture);
            }
        }

        internal static string SettingsPageEnvironment {
            get {
                return ResourceManager.GetString("SettingsPageEnvironment", resourceCulture);
            }
        }

        internal static string SettingsPageGrid {
            get {
                return ResourceManager.GetString("SettingsPageGrid", resourceCulture);
            }
        }

        internal static string SettingsPageProject {
            get {
                return ResourceManager.GetString("SettingsPageProject", resourceCulture);
            }
        }

        internal static string SettingsPageView {
            get {
                return ResourceManager.GetString("SettingsPageView", resourceCulture);
            }
        }

        internal static string SheetViewModel {
            get {
                return ResourceManager.GetString("SheetViewModel", resourceCulture);
            }
        }

        internal static string SortViewModel {
            get {
                return ResourceManager.GetString("SortViewModel", resourceCulture);
            }
        }

        internal static string SourceDefAttributeViewModel {
            get {
                return ResourceManager.GetString("SourceDefAttributeViewModel", resourceCulture);
            }
        }

        internal static string SourceDefViewModel {
            get {
                return ResourceManager.GetString("SourceDefViewModel", resourceCulture);
            }
        }

        internal static byte[] SQL_Dark {
            get {
                object obj = ResourceManager.GetObject("SQL_Dark", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] SQL_Light {
            get {
                object obj = ResourceManager.GetObject("SQL_Light", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static string StartViewModel {
            get {
                return ResourceManager.GetString("StartViewModel", resourceCulture);
            }
        }

        internal static string StatusCostPropagationViewModel {
            get {
                return ResourceManager.GetString("StatusCostPropagationViewModel", resourceCulture);
            }
        }

        internal static string StepToActionViewModel {
            get {
                return ResourceManager.GetString("StepToActionViewModel", resourceCulture);
            }
        }

        internal static string StepToDirectiveViewModel {
            get {
                return ResourceManager.GetString("StepToDirectiveViewModel", resourceCulture);
            }
        }

        internal static string StepViewViewModel {
            get {
                return ResourceManager.GetString("StepViewViewModel", resourceCulture);
            }
        }

        internal static string StoreDirectiveViewModel {
            get {
                return ResourceManager.GetString("StoreDirectiveViewModel", resourceCulture);
            }
        }

        internal static string SubtractDataLinkViewModel {
            get {
                return ResourceManager.GetString("SubtractDataLinkViewModel", resourceCulture);
            }
        }

        internal static string SumItemsFieldViewModel {
            get {
                return ResourceManager.GetString("SumItemsFieldViewModel", resourceCulture);
            }
        }

        internal static string SumViewModel {
            get {
                return ResourceManager.GetString("SumViewModel", resourceCulture);
            }
        }

        internal static string TableColumnDefinitionViewModel {
            get {
                return ResourceManager.GetString("TableColumnDefinitionViewModel", resourceCulture);
            }
        }

        internal static string TableRowDefinitionViewModel {
            get {
                return ResourceManager.GetString("TableRowDefinitionViewModel", resourceCulture);
            }
        }

        internal static string TableViewModel {
            get {
                return ResourceManager.GetString("TableViewModel", resourceCulture);
            }
        }

        internal static string TagBoxItemsFieldViewModel {
            get {
                return ResourceManager.GetString("TagBoxItemsFieldViewModel", resourceCulture);
            }
        }

        internal static string TagBoxViewModel {
            get {
                return ResourceManager.GetString("TagBoxViewModel", resourceCulture);
            }
        }

        internal static string Templates_ApplicationInfoViewModel_ErrorMessage_InvalidApplicationName {
            get {
                return ResourceManager.GetString("Templates_ApplicationInfoViewModel_ErrorMessage_InvalidApplicationName", resourceCulture);
            }
        }

        internal static string TargetActionViewModel {
            get {
                return ResourceManager.GetString("TargetActionViewModel", resourceCulture);
            }
        }

        internal static string TaskCloseDirectiveViewModel {
            get {
                return ResourceManager.GetString("TaskCloseDirectiveViewModel", resourceCulture);
            }
        }

        internal static string TaskDirectiveViewModel {
            get {
                return ResourceManager.GetString("TaskDirectiveViewModel", resourceCulture);
            }
        }

        internal static string TaskNotificationViewModel {
            get {
                return ResourceManager.GetString("TaskNotificationViewModel", resourceCulture);
            }
        }

        internal static string TaskRemoveDirectiveViewModel {
            get {
                return ResourceManager.GetString("TaskRemoveDirectiveViewModel", resourceCulture);
            }
        }

        internal static string TaskStatusConditionViewModel {
            get {
                return ResourceManager.GetString("TaskStatusConditionViewModel", resourceCulture);
            }
        }

        internal static string TextAppSettingViewModel {
            get {
                return ResourceManager.GetString("TextAppSettingViewModel", resourceCulture);
            }
        }

        internal static string TextBlockItemsFieldViewModel {
            get {
                return ResourceManager.GetString("TextBlockItemsFieldViewModel", resourceCulture);
            }
        }

        internal static string TextBlockViewModel {
            get {
                return ResourceManager.GetString("TextBlockViewModel", resourceCulture);
            }
        }

        internal static string TextBoxItemsFieldViewModel {
            get {
                return ResourceManager.GetString("TextBoxItemsFieldViewModel", resourceCulture);
            }
        }

        internal static string TextBoxViewModel {
            get {
                return ResourceManager.GetString("TextBoxViewModel", resourceCulture);
            }
        }

        internal static string TextDataLinkViewModel {
            get {
                return ResourceManager.GetString("TextDataLinkViewModel", resourceCulture);
            }
        }

        internal static string TextViewModel {
            get {
                return ResourceManager.GetString("TextViewModel", resourceCulture);
            }
        }

        internal static string TimeItemsFieldViewModel {
            get {
                return ResourceManager.GetString("TimeItemsFieldViewModel", resourceCulture);
            }
        }

        internal static string TimeTriggerViewModel {
            get {
                return ResourceManager.GetString("TimeTriggerViewModel", resourceCulture);
            }
        }

        internal static string TotalCostPropagationViewModel {
            get {
                return ResourceManager.GetString("TotalCostPropagationViewModel", resourceCulture);
            }
        }

        internal static string TransformOperationAttributeViewModel {
            get {
                return ResourceManager.GetString("TransformOperationAttributeViewModel", resourceCulture);
            }
        }

        internal static string TransformOperationViewModel {
            get {
                return ResourceManager.GetString("TransformOperationViewModel", resourceCulture);
            }
        }

        internal static string TransformTargetAttributeViewModel {
            get {
                return ResourceManager.GetString("TransformTargetAttributeViewModel", resourceCulture);
            }
        }

        internal static string TransportDeleteDirectiveViewModel {
            get {
                return ResourceManager.GetString("TransportDeleteDirectiveViewModel", resourceCulture);
            }
        }

        internal static string TransportDirectiveViewModel {
            get {
                return ResourceManager.GetString("TransportDirectiveViewModel", resourceCulture);
            }
        }

        internal static string TransportEventDirectiveViewModel {
            get {
                return ResourceManager.GetString("TransportEventDirectiveViewModel", resourceCulture);
            }
        }

        internal static string UnitsCostPropagationViewModel {
            get {
                return ResourceManager.GetString("UnitsCostPropagationViewModel", resourceCulture);
            }
        }

        internal static string UpdateDirectiveViewModel {
            get {
                return ResourceManager.GetString("UpdateDirectiveViewModel", resourceCulture);
            }
        }

        internal static string ValidateDirectiveViewModel {
            get {
                return ResourceManager.GetString("ValidateDirectiveViewModel", resourceCulture);
            }
        }

        internal static string VariableConditionViewModel {
            get {
                return ResourceManager.GetString("VariableConditionViewModel", resourceCulture);
            }
        }

        internal static string VariablesDirectiveViewModel {
            get {
                return ResourceManager.GetString("VariablesDirectiveViewModel", resourceCulture);
            }
        }

        internal static string VideoViewModel {
            get {
                return ResourceManager.GetString("VideoViewModel", resourceCulture);
            }
        }

        internal static string ViewDefViewModel {
            get {
                return ResourceManager.GetString("ViewDefViewModel", resourceCulture);
            }
        }

        internal static string ViewFileItemActionViewModel {
            get {
                return ResourceManager.GetString("ViewFileItemActionViewModel", resourceCulture);
            }
        }

        internal static string VoidElectronicSignatureDirectiveViewModel {
            get {
                return ResourceManager.GetString("VoidElectronicSignatureDirectiveViewModel", resourceCulture);
            }
        }

        internal static string WebDirectiveViewModel {
            get {
                return ResourceManager.GetString("WebDirectiveViewModel", resourceCulture);
            }
        }

        internal static string WorkBreakdownProcessorViewModel {
            get {
                return ResourceManager.GetString("WorkBreakdownProcessorViewModel", resourceCulture);
            }
        }

        internal static string WorkflowEventViewModel {
            get {
                return ResourceManager.GetString("WorkflowEventViewModel", resourceCulture);
            }
        }

        internal static string WorkflowGuardViewModel {
            get {
                return ResourceManager.GetString("WorkflowGuardViewModel", resourceCulture);
            }
        }

        internal static byte[] XML_Dark {
            get {
                object obj = ResourceManager.GetObject("XML_Dark", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] XML_Light {
            get {
                object obj = ResourceManager.GetObject("XML_Light", resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}

/*
 * A wizard page that collects a cost entity's name, a cost type (Expense, Funding or Both) and
 * whether calculation templates are used. When the user moves forward, it reshapes the entity list
 * held by the sibling AddEntitiesViewModel to match those choices. OnMoveNext finds or creates the
 * primary entity and converts an existing funding or expense item entity when the cost type has
 * changed. It then creates any missing item entities and adds fixed read-only attributes, each
 * only when no read-only attribute with that label already exists, so repeated forward moves do
 * not duplicate them. Persist and Hydrate round-trip the three settings through a "CostInfo" child
 * element, and moving forward is allowed only once EntityDefName is non-empty.
 */
using Caliburn.Micro;
using alnevan.galnelio.entity;
using alnevan.galnelio.utility;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Shell;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates.Cost
{
    public class CostInfoViewModel : ViewModel, ICanNavigationMoveNext, IOnNavigationMove, IHandleXml
    {
        /// <summary>
        /// Expense is the zero value and the default. Both means the design keeps a funding item
        /// entity and an expense item entity, linked through an Items field on the funding item.
        /// </summary>
        public enum CostType
        {
            Expense,
            Funding,
            Both,
        }

        /// <summary>
        /// Starts as Expense, the same fallback Hydrate uses when the stored attribute is missing.
        /// </summary>
        private CostType _selectedCostType = CostType.Expense;
        private string _entityDefName;
        private bool _useCalculationTemplates = false;

        /// <summary>
        /// The page title is fixed; assignments to Name are discarded.
        /// </summary>
        public override string Name
        {
            set { }

            get { return "Cost Information"; }
        }

        /// <summary>
        /// The only gate for moving forward is a non-empty EntityDefName; the selected cost type
        /// and the template flag do not affect it.
        /// </summary>
        public bool CanNavigationMoveNext
        {
            get
            {
                if (string.IsNullOrEmpty(this.EntityDefName))
                {
                    return false;
                }
                return true;
            }
        }


        /// <summary>
        /// Yields every enum value in declaration order (Expense, Funding, Both) so a selector can
        /// bind to them.
        /// </summary>
        public IEnumerable<CostType> CostTypes => ((CostType[])Enum.GetValues(typeof(CostType)));

        public CostType SelectedCostType
        {
            get { return _selectedCostType; }
            // Raises notifications only on a real change, and also re-raises CanNavigationMoveNext
            // so a bound Next button re-evaluates.
            set
            {
                if (_selectedCostType != value)
                {
                    _selectedCostType = value;
                    NotifyOfPropertyChange(nameof(SelectedCostType));
                    NotifyOfPropertyChange(nameof(CanNavigationMoveNext));
                }
            }
        }

        public string EntityDefName
        {
            get { return _entityDefName; }
            // Because CanNavigationMoveNext depends on this value, each change re-raises it;
            // clearing the name to null or empty disables moving forward.
            set
            {
                if (_entityDefName != value)
                {
                    _entityDefName = value;
                    NotifyOfPropertyChange(nameof(EntityDefName));
                    NotifyOfPropertyChange(nameof(CanNavigationMoveNext));
                }
            }
        }

        public bool UseCalculationTemplates
        {
            get { return _useCalculationTemplates; }
            set
            {
                if (_useCalculationTemplates != value)
                {
                    _useCalculationTemplates = value;
                    NotifyOfPropertyChange(nameof(UseCalculationTemplates));
                }
            }
        }

        public CostInfoViewModel()
        {
        }

        protected override void OnActivate()
        {
            base.OnActivate();
        }

        #region IHandleXml
        /// <summary>
        /// Appends a new CostInfo child on each call, so the caller is expected to pass an element
        /// that does not already hold one.
        /// </summary>
        public void Persist(XElement element)
        {
            XElement costInfoElement = new XElement("CostInfo");

            costInfoElement.AddAttribute("EntityDefName", EntityDefName);
            costInfoElement.AddAttribute("SelectedCostType", SelectedCostType);
            costInfoElement.AddAttribute("UseCalculationTemplates", UseCalculationTemplates);

            element.Add(costInfoElement);
        }

        /// <summary>
        /// A missing CostInfo element leaves the current values untouched. Values go through the
        /// property setters, so change notifications fire during hydration.
        /// </summary>
        public void Hydrate(XElement element)
        {
            var costInfoElement = element.Element("CostInfo");
            if (costInfoElement != null)
            {
                EntityDefName = costInfoElement.GetString("EntityDefName");
                // Falls back to Expense when the attribute is absent.
                SelectedCostType = costInfoElement.GetEnum<CostInfoViewModel.CostType>("SelectedCostType", CostInfoViewModel.CostType.Expense);
                UseCalculationTemplates = costInfoElement.GetBool("UseCalculationTemplates");
            }
        }

        public void AllHydrated()
        {
        }
        #endregion //IHandleXml

        #region IOnNavigationMove
        bool IOnNavigationMove.OnMovePrevious()
        {
            // Typically we can always go back
            return true;
        }

        /// <summary>
        /// Rebuilds the cost entity layout each time the user moves forward. It expects a
        /// NavigationPromptViewModel parent with at least one AddEntitiesViewModel child; First
        /// throws otherwise. It always returns true, so forward navigation is never blocked here.
        /// </summary>
        bool IOnNavigationMove.OnMoveNext()
        {
            var addEntitiesViewModel = GetParentViewModel<NavigationPromptViewModel>().GetChildren<AddEntitiesViewModel>().First();

            var entityAttributeDataTypeInfos = EntityAttributeViewModel.DataTypeInfo.GetInfos();
            var previousEntities = addEntitiesViewModel.GetChildren<AddEntityViewModel>();

            // The primary entity is the first child flagged IsPrimary. Its presence is taken to
            // mean this page has run before.
            AddEntityViewModel mainEntity = previousEntities.FirstOrDefault(e => e.IsPrimary);
            bool hasOriginalMainEntity = false;
            // Stays Funding unless the item lookups below find an expense item. For example, an
            // existing funding item with no expense item leaves it at Funding.
            CostType originalCostType = CostType.Funding; // doesn't matter what it is initially, just not 0 (expense)
            AddEntityViewModel originalFundingItem = null;
            AddEntityViewModel originalExpenseItem = null;


            //Main entity
            if (mainEntity == null)
            {
                // On the first pass, a new primary cost entity is labelled with EntityDefName and
                // given a locked Status reference that cannot be removed.
                mainEntity = new AddEntityViewModel() { IsPrimary = true, EntityLabel = EntityDefName, IsCost = true };

                //Auto-add "Status" attribute
                mainEntity.Children.Add(new EntityAttributeViewModel()
                {
                    Label = "Status",
                    DataType = new EntityAttributeViewModel.DataTypeInfo() { Name = "alnevan_Cost.CostItemStatus", Label = "Cost Item Status (Entity)", Cardinality = EntityAttributeViewModel.AttributeCardinality.OneToOne, Type = EntityAttributeDataType.Reference },
                    AddAttribute = false,
                    CanRemove = false,
                    IsReadOnly = true,
                    OverrideLabel = "AttributeStatusLabel",
                    OverrideLabelCapitalized = "AttributeStatusLabelCapitalized",
                });

                // Added to the list at once so the later attribute steps and lookups act on the
                // same instance the list holds.
                addEntitiesViewModel.Children.Add(mainEntity);
            }
            else
            {
                // Recorded so the calculation template step knows whether an earlier attribute
                // might need removing or already exist.
                hasOriginalMainEntity = true;
                // The primary entity is relabelled only when the stored name differs from the
                // entered name.
                if (mainEntity.EntityName != EntityDefName)
                {
                    mainEntity.ClearName();
                    mainEntity.EntityLabel = EntityDefName;
                }
                originalFundingItem = previousEntities.FirstOrDefault(e => e.IsCost && e.EntityType == EntityType.FundingItem);
                originalExpenseItem = previousEntities.FirstOrDefault(e => e.IsCost && e.EntityType == EntityType.ExpenseItem);

                // Infers the previous type from the item entities that exist: both items give
                // Both, an expense item alone gives Expense, and anything else stays Funding.
                if (originalFundingItem != null && originalExpenseItem != null)
                {
                    originalCostType = CostType.Both;
                }
                else if (originalExpenseItem != null)
                {
                    originalCostType = CostType.Expense;
                }

                // Conversion runs only when the new selection differs from the inferred previous
                // type; an unchanged type keeps the existing items as they are.
                if (SelectedCostType != originalCostType)
                {
                    // Switching to Expense retypes the funding item as the expense item rather
                    // than building a new one. For example, with the name "Job" and a previous
                    // type of Both, the old expense entity is dropped and the funding item becomes
                    // "Job Expense Item". Its read-only CostUnit attributes and its Items field
                    // are removed, since the Items field pointed at the dropped entity.
                    if (SelectedCostType == CostType.Expense)
                    {
                        if (originalExpenseItem != null)
                        {
                            addEntitiesViewModel.Children.Remove(originalExpenseItem); //Existing stuff is converted and targeted instead at a new entity.
                        }
                        //Transform to expense item (basically delete CostUnit attribute, rename, flip EntityType to None)
                        originalExpenseItem = originalFundingItem;
                        originalFundingItem = null;
                        originalExpenseItem.EntityType = EntityType.ExpenseItem;
                        originalExpenseItem.ClearName();
                        originalExpenseItem.EntityLabel = EntityDefName + " Expense Item";
                        // DisplayName is copied after ClearName and the new label have been
                        // applied.
                        originalExpenseItem.DisplayName = originalExpenseItem.Name;
                        //Remove the other costunit
                        foreach (var costUnit in originalExpenseItem.GetChildren<EntityAttributeViewModel>().Where(a => a.DataType.Name == "CostUnit" && a.IsReadOnly).ToArray())
                        {
                            originalExpenseItem.Children.Remove(costUnit);
                        }
                        // Only a Both layout carries the read-only Items field, so it is removed
                        // only in that case.
                        if (originalCostType == CostType.Both)
                        {
                            // remove Items field
                            var itemsField = originalExpenseItem.GetChildren<EntityAttributeViewModel>().First(a => a.Label == "Items" && a.IsReadOnly);
                            originalExpenseItem.Children.Remove(itemsField);
                        }
                    }// if new is funding or both and old is the opposite
                    else if (SelectedCostType == CostType.Funding || SelectedCostType == CostType.Both)
                    {
                        // Coming from Expense, the expense item is retyped as the funding item,
                        // named "<EntityDefName> Funding Item", and stripped of its read-only
                        // CostUnit attributes; any existing funding item it replaces is removed
                        // first.
                        if (originalCostType == CostType.Expense)
                        {
                            if (originalFundingItem != null)
                            {
                                addEntitiesViewModel.Children.Remove(originalFundingItem);
                            }
                            //Transform to funding item (basically delete Expense attribute, rename, flip EntityType to Metric)
                            originalFundingItem = originalExpenseItem;
                            originalExpenseItem = null;
                            originalFundingItem.EntityType = EntityType.FundingItem;
                            originalFundingItem.ClearName();
                            originalFundingItem.EntityLabel = EntityDefName + " Funding Item";
                            originalFundingItem.DisplayName = originalFundingItem.Name;
                            //Also should remove the expense attr
                            foreach (var costUnit in originalFundingItem.GetChildren<EntityAttributeViewModel>()
                                .Where(a => a.DataType.Name == "CostUnit" && a.IsReadOnly).ToArray())
                            {
                                originalFundingItem.Children.Remove(costUnit);
                            }
                        }
                        // Because the outer check requires a changed type, this block runs only
                        // for a change from Both to Funding. The funding item loses its Items
                        // field, and the now-unneeded expense entity is taken out of the list.
                        if (originalCostType == CostType.Both)
                        {
                            // remove Items field
                            var itemsField = originalFundingItem.GetChildren<EntityAttributeViewModel>().First(a => a.Name == "Items");
                            originalFundingItem.Children.Remove(itemsField);
                            addEntitiesViewModel.Children.Remove(originalExpenseItem);
                            originalExpenseItem = null;
                        }
                    }
                }
            }

            // The read-only Calculation Template reference is added to a newly created primary
            // entity, or to an existing one that lacks it.
            if (UseCalculationTemplates)
            {
                if (!hasOriginalMainEntity || !mainEntity.GetChildren<EntityAttributeViewModel>().Any(a => a.Label == "Calculation Template" && a.IsReadOnly))
                {
                    mainEntity.Children.Add(new EntityAttributeViewModel()
                    {
                        Label = "Calculation Template",
                        DataType = new EntityAttributeViewModel.DataTypeInfo() { Name = "alnevan_Cost.CalculationTemplate", Label = "Calculation Template", Cardinality = EntityAttributeViewModel.AttributeCardinality.OneToOne, Type = EntityAttributeDataType.Reference },
                        AddAttribute = false,
                        CanRemove = false,
                        IsReadOnly = true,
                        OverrideLabel = "AttributeCalculationTemplateLabel"
                    });
                }
            }
            else
            {
                // With templates off, only an existing primary entity can carry the attribute, so
                // only then is it looked up and removed.
                if (hasOriginalMainEntity)
                {
                    var calcTemplate = mainEntity.GetChildren<EntityAttributeViewModel>().FirstOrDefault(a => a.Label == "Calculation Template" && a.IsReadOnly);
                    mainEntity.Children.Remove(calcTemplate);
                }
            }



            ///New-style items entities
            if (SelectedCostType != CostType.Expense && originalFundingItem == null)
            {
                originalFundingItem = new AddEntityViewModel() { EntityLabel = EntityDefName + " Funding Item", EntityType = EntityType.FundingItem, IsCost = true };
                addEntitiesViewModel.Children.Add(originalFundingItem);
            }
            // Expense and Both need an expense item. A newly created one is visible only under
            // Expense; under Both it stays hidden and is reached through the funding item's Items
            // field.
            if (SelectedCostType != CostType.Funding)
            {
                if (originalExpenseItem == null)
                {
                    originalExpenseItem = new AddEntityViewModel() { EntityLabel = EntityDefName + " Expense Item", EntityType = EntityType.ExpenseItem, IsCost = true, IsVisible = SelectedCostType == CostType.Expense };
                    addEntitiesViewModel.Children.Add(originalExpenseItem);
                }
                // The Items link from the funding item to the expense item is added only when
                // entering Both from another type; if the type was already Both, the link is
                // assumed to exist.
                if (SelectedCostType == CostType.Both && originalCostType != CostType.Both)
                {
                    //Need to add an items field
                    originalFundingItem.Children.Add(new EntityAttributeViewModel()
                    {
                        Label = "Items",
                        DataType = originalExpenseItem.DataTypeInfo,
                        Cardinality = EntityAttributeViewModel.AttributeCardinality.OneToOne,
                        IsReadOnly = true,
                        CanRemove = false,
                        InListView = false,
                        InDataView = false,
                        IsOnItemsFieldsEnabled = false,
                        IsOnItemsPanelEnabled = false,
                        IsOnItemsFields = false,
                        IsOnItemsPanel = false,
                        OverrideLabel = "AttributeItemsLabel"
                    });
                }
            }
            // Item attributes go on the funding item whenever one exists, otherwise on the expense
            // item. For example, Expense targets the expense item, while Funding and Both target
            // the funding item, so under Both the hidden expense item gets none here.
            AddMainItemAttributes(originalFundingItem ?? originalExpenseItem, SelectedCostType);

            // The primary entity's one-to-many Items field points at the expense item under
            // Expense and at the funding item otherwise. It is looked up by label, so it is added
            // only once.
            if (!mainEntity.GetChildren<EntityAttributeViewModel>().Any(a => a.Label == "Items" && a.IsReadOnly))
            {
                mainEntity.Children.Add(new EntityAttributeViewModel()
                {
                    Label = "Items",
                    DataType = SelectedCostType == CostType.Expense ? originalExpenseItem.DataTypeInfo : originalFundingItem.DataTypeInfo,
                    Cardinality = EntityAttributeViewModel.AttributeCardinality.OneToMany,
                    IsReadOnly = true,
                    CanRemove = false,
                    InListView = false,
                    InDataView = false,
                    IsOnItemsFieldsEnabled = false,
                    IsOnItemsPanelEnabled = false,
                    IsOnItemsFields = false,
                    IsOnItemsPanel = false,
                    OverrideLabel = "AttributeItemsLabel"
                });
            }

            // The Markups and Cost Summary attributes are added only while calculation templates
            // are used, each guarded by the same label check as the other attributes.
            if (UseCalculationTemplates)
            {
                if (!mainEntity.GetChildren<EntityAttributeViewModel>().Any(a => a.Label == "Markups" && a.IsReadOnly))
                {
                    mainEntity.Children.Add(new EntityAttributeViewModel()
                    {
                        Label = "Markups",
                        DataType = SelectedCostType == CostType.Expense ? originalExpenseItem.DataTypeInfo : originalFundingItem.DataTypeInfo,
                        Cardinality = EntityAttributeViewModel.AttributeCardinality.OneToMany,
                        IsReadOnly = true,
                        CanRemove = false,
                        InListView = false,
                        InDataView = false,
                        IsOnItemsFieldsEnabled = false,
                        IsOnItemsPanelEnabled = false,
                        IsOnItemsFields = false,
                        IsOnItemsPanel = false,
                        OverrideLabel = "AttributeMarkupsLabel"
                    });
                }
                if (!mainEntity.GetChildren<EntityAttributeViewModel>().Any(a => a.Label == "Cost Summary" && a.IsReadOnly))
                {
                    mainEntity.Children.Add(new EntityAttributeViewModel()
                    {
                        Label = "Cost Summary",
                        DataType = new EntityAttributeViewModel.DataTypeInfo() { Name = "CostSummary", Label = "Cost Summary", Cardinality = EntityAttributeViewModel.AttributeCardinality.OneToOne, Type = EntityAttributeDataType.Reference },
                        AddAttribute = false,
                        Cardinality = EntityAttributeViewModel.AttributeCardinality.OneToOne,
                        IsReadOnly = true,
                        CanRemove = false,
                        InListView = false,
                        InDataView = false,
                        IsOnItemsFieldsEnabled = false,
                        IsOnItemsPanelEnabled = false,
                        IsOnItemsFields = false,
                        IsOnItemsPanel = false,
                        OverrideLabel = ""
                    });
                }
            }

            return true;
        }

        /// <summary>
        /// Adds the standard attributes to a cost item entity; each is matched by label and
        /// IsReadOnly, so calling it again adds nothing twice. Number and Description are locked,
        /// but CanRemove is true for them, unlike the reference attributes.
        /// </summary>
        private void AddMainItemAttributes(AddEntityViewModel itemEntity, CostType costType)
        {
            //CostUnit stuff goes in the items entity
            if (!itemEntity.GetChildren<EntityAttributeViewModel>().Any(a => a.Label == "Number" && a.IsReadOnly))
            {
                itemEntity.Children.Add(new EntityAttributeViewModel
                {
                    Label = "Number",
                    DataType = new EntityAttributeViewModel.DataTypeInfo() { Name = EntityAttributeDataType.Numeric.ToString(), Label = EntityAttributeDataType.Numeric.ToString(), Cardinality = EntityAttributeViewModel.AttributeCardinality.OneToOne, Type = EntityAttributeDataType.Numeric },
                    AddAttribute = false,
                    CanRemove = true,
                    IsReadOnly = true,
                    OverrideLabel = "AttributeNumberLabel",
                    OverrideLabelCapitalized = "AttributeNumberLabelCapitalized"
                });
            }
            if (!itemEntity.GetChildren<EntityAttributeViewModel>().Any(a => a.Label == "Description" && a.IsReadOnly))
            {
                itemEntity.Children.Add(new EntityAttributeViewModel()
                {
                    Label = "Description",
                    DataType = new EntityAttributeViewModel.DataTypeInfo() { Name = EntityAttributeDataType.Memo.ToString(), Label = EntityAttributeDataType.Memo.ToString(), Cardinality = EntityAttributeViewModel.AttributeCardinality.OneToOne, Type = EntityAttributeDataType.Memo },
                    AddAttribute = false,
                    CanRemove = true,
                    IsReadOnly = true,
                    OverrideLabel = "AttributeDescriptionLabel",
                    OverrideLabelCapitalized = "AttributeDescriptionLabelCapitalized",
                });
                
            }
            // An existing Activity Code attribute is reused rather than replaced, so only its
            // propagation list is rebuilt below.
            var costCodeAttr = itemEntity.GetChildren<EntityAttributeViewModel>().FirstOrDefault(a => a.Label == "Activity Code" && a.IsReadOnly);
            if (costCodeAttr == null) //unless we need some way to reset it
            {
                costCodeAttr = new EntityAttributeViewModel
                {
                    Label = "Activity Code",
                    DataType = new EntityAttributeViewModel.DataTypeInfo() { Name = "alnevan_WorkBreakdown.Item", Label = "WorkBreakdown Item", Cardinality = EntityAttributeViewModel.AttributeCardinality.OneToOne, Type = EntityAttributeDataType.Reference },
                    Name = "WorkBreakdownItem",
                    AddAttribute = false,
                    CanRemove = false, 
                    IsReadOnly = true,
                    OverrideLabel = "AttributeActivityCodeLabel",
                    OverrideLabelCapitalized = "AttributeActivityCodeLabelCapitalized"
                };
                itemEntity.Children.Add(costCodeAttr);
            }
            costCodeAttr.Propagations.Clear(); //NOTE: This could trivially cause a need for an update if the user changes the enum because an existing entity has propagations persisted from a prior save! Consider special case for this attribute.
            // Under Both, the single propagation path "Items.WorkBreakdownItem" names the Items
            // field and the WorkBreakdownItem attribute name given above. For every other type,
            // the list stays empty after the clear.
            if (costType == CostType.Both)
            {
                costCodeAttr.Propagations.Add("Items.WorkBreakdownItem");
            }

            // Funding gets a Funding cost unit reference and Expense gets an Expense one. Under
            // Both, the same item entity receives both references, for example the funding item
            // carries Funding and Expense together.
            if (costType != CostType.Expense)
            {
                if (!itemEntity.GetChildren<EntityAttributeViewModel>().Any(a => a.Label == "Funding" && a.IsReadOnly))
                {
                    itemEntity.Children.Add(new EntityAttributeViewModel()
                    {
                        Label = "Funding",
                        DataType = new EntityAttributeViewModel.DataTypeInfo() { Name = "CostUnit", Label = "Cost Unit", Cardinality = EntityAttributeViewModel.AttributeCardinality.OneToOne, Type = EntityAttributeDataType.Reference },
                        AddAttribute = false,
                        CanRemove = false,
                        IsReadOnly = true
                    });
                }
            }
            if (costType != CostType.Funding)
            {
                if (!itemEntity.GetChildren<EntityAttributeViewModel>().Any(a => a.Label == "Expense" && a.IsReadOnly))
                {
                    itemEntity.Children.Add(new EntityAttributeViewModel()
                    {
                        Label = "Expense",
                        DataType = new EntityAttributeViewModel.DataTypeInfo() { Name = "CostUnit", Label = "Cost Unit", Cardinality = EntityAttributeViewModel.AttributeCardinality.OneToOne, Type = EntityAttributeDataType.Reference },
                        AddAttribute = false,
                        CanRemove = false,
                        IsReadOnly = true
                    });
                }
            }
        }
        #endregion //IOnNavigationMove
    }
}

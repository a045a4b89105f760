/*
 * Adapts a contract-calculations processor for editing in the inspector. Each property reads its
 * value straight from the typed Resource through a getter method and writes back through the
 * same-named setter overload, so the view model keeps no copy of its own. Every setter follows one
 * pattern: compare, then write to the resource, then call DirtyNotifyOfPropertyChange. Assigning
 * an equal value therefore leaves the resource untouched and raises nothing.
 * CreateInspectableObjectBuilder extends the base builder with combo-box editors for the three
 * entity-definition properties, whose choices come from App.EntityDefList. Concrete subclasses
 * only close the generic over a processor type and forward the constructor argument.
 */
using System.Collections.Generic;
using System.ComponentModel;
using alnevan.galnelio.hub.query.processor;
using alnevan.resourcebuilder.kBuilder.Inspectors;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Query.Processor
{
    /// <summary>
    /// The constraint requires the type argument to derive from ContractCalculationsProcessor
    /// closed over itself. ExpenseContractCalculationsProcessor and
    /// FundingContractCalculationsProcessor must satisfy it for the subclasses below to compile.
    /// </summary>
    public abstract class ContractCalculationsProcessorViewModel<TContractCalculationsProcessor>
        : ContractCalculationsProcessorViewModel where TContractCalculationsProcessor : ContractCalculationsProcessor<TContractCalculationsProcessor> {
        /// <summary>
        /// Hides the base Resource with a typed view of the same object, so every accessor below
        /// can call the processor's members directly. Code holding this instance through a
        /// base-class reference still sees the untyped property.
        /// </summary>
        public new TContractCalculationsProcessor Resource {
            // The cast succeeds only while base.Resource is a TContractCalculationsProcessor. Any
            // other object there would make the first property access throw InvalidCastException.
            get { return (TContractCalculationsProcessor) base.Resource; }
        }

        /// <summary>
        /// Has no Category, so a property grid shows it in its default group together with other
        /// uncategorised settings such as CurrentCostUnitName and the Calculate flags.
        /// </summary>
        [DisplayName("Calculation Type")]
        public ContractCalculationType CalculationType {
            get { return Resource.CalculationType(); }
            set {
                // Comparing before writing keeps a repeated assignment of the same enum value from
                // reaching DirtyNotifyOfPropertyChange. The resource is written before notifying,
                // and the getter reads the resource, so anything that re-reads the property during
                // notification sees the new value.
                if ( Resource.CalculationType() != value ) {
                    Resource.CalculationType(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Browsable(false) hides this property from the default attribute-driven listing. It is
        /// one of the three entity-definition properties that CreateInspectableObjectBuilder
        /// attaches a combo-box editor to explicitly.
        /// </summary>
        [Browsable( false )]
        [Category("Contract")]
        [DisplayName("Contract Entity Definition")]
        public string ContractEntityDef {
            get { return Resource.ContractEntityDef(); }
            set {
                // String != is ordinal value equality, so null and an empty string count as
                // different values. Switching between them still writes and notifies, and so does
                // a change in letter casing alone, such as "Contract" to "contract".
                if ( Resource.ContractEntityDef() != value ) {
                    Resource.ContractEntityDef(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [Browsable( false )]
        [Category("Change Request")]
        [DisplayName("Change Request Entity Definition")]
        public string ChangeRequestEntityDef {
            get { return Resource.ChangeRequestEntityDef(); }
            set {
                if ( Resource.ChangeRequestEntityDef() != value ) {
                    Resource.ChangeRequestEntityDef(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Sits in the same Change Request category as ChangeRequestEntityDef, but unlike that
        /// property it stays browsable. No custom editor is registered for it in
        /// CreateInspectableObjectBuilder.
        /// </summary>
        [Category("Change Request")]
        [DisplayName("Change Request Entity Definition Contract Attribute Path")]
        public string ChangeRequestEntityDefContractAttributePath {
            get { return Resource.ChangeRequestEntityDefContractAttributePath(); }
            set {
                if ( Resource.ChangeRequestEntityDefContractAttributePath() != value ) {
                    Resource.ChangeRequestEntityDefContractAttributePath(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [Browsable( false )]
        [Category("Change Order")]
        [DisplayName("Change Order Entity Definition")]
        public string ChangeOrderEntityDef {
            get { return Resource.ChangeOrderEntityDef(); }
            set {
                if ( Resource.ChangeOrderEntityDef() != value ) {
                    Resource.ChangeOrderEntityDef(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Mirrors the Change Request path property for the Change Order category, again with no
        /// custom editor registered here.
        /// </summary>
        [Category("Change Order")]
        [DisplayName("Change Order Entity Definition Contract Attribute Path")]
        public string ChangeOrderEntityDefContractAttributePath {
            get { return Resource.ChangeOrderEntityDefContractAttributePath(); }
            set {
                if ( Resource.ChangeOrderEntityDefContractAttributePath() != value ) {
                    Resource.ChangeOrderEntityDefContractAttributePath(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [DisplayName("Current Cost Unit Name")]
        public string CurrentCostUnitName {
            get { return Resource.CurrentCostUnitName(); }
            set {
                if ( Resource.CurrentCostUnitName() != value ) {
                    Resource.CurrentCostUnitName(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Despite the plural name, the value is a single string. This view model neither splits
        /// nor validates it, and whatever the processor returns is shown and written back as-is.
        /// </summary>
        [DisplayName("Items Total Attribute Paths")]
        public string ItemsTotalAttributePaths {
            get { return Resource.ItemsTotalAttributePaths(); }
            set {
                if ( Resource.ItemsTotalAttributePaths() != value ) {
                    Resource.ItemsTotalAttributePaths(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Category strings group properties under headings in the property grid. This class uses
        /// Contract, Change Request and Change Order, and a misspelt category string would silently
        /// create a separate heading.
        /// </summary>
        [Category("Contract")]
        [DisplayName("Contract Items Total Attribute Paths")]
        public string ContractItemsTotalAttributePaths {
            get { return Resource.ContractItemsTotalAttributePaths(); }
            set {
                if ( Resource.ContractItemsTotalAttributePaths() != value ) {
                    Resource.ContractItemsTotalAttributePaths(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [Category("Contract")]
        [DisplayName("Contract Original Amount Attribute Paths")]
        public string ContractOriginalAmountAttributePaths {
            get { return Resource.ContractOriginalAmountAttributePaths(); }
            set {
                if ( Resource.ContractOriginalAmountAttributePaths() != value ) {
                    Resource.ContractOriginalAmountAttributePaths(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [Category("Contract")]
        [DisplayName("Contract Original Cost Unit Names")]
        public string ContractOriginalCostUnitNames {
            get { return Resource.ContractOriginalCostUnitNames(); }
            set {
                if ( Resource.ContractOriginalCostUnitNames() != value ) {
                    Resource.ContractOriginalCostUnitNames(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [Category("Change Order")]
        [DisplayName("Change Order Cost Unit Names")]
        public string ChangeOrderCostUnitNames {
            get { return Resource.ChangeOrderCostUnitNames(); }
            set {
                if ( Resource.ChangeOrderCostUnitNames() != value ) {
                    Resource.ChangeOrderCostUnitNames(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Kept apart from ContractItemsTotalAttributePaths: each goes through its own processor
        /// method, so changing one here never alters the other.
        /// </summary>
        [Category("Contract")]
        [DisplayName("Contract Items Total Attribute Names")]
        public string ContractItemsTotalAttributeNames {
            get { return Resource.ContractItemsTotalAttributeNames(); }
            set {
                if ( Resource.ContractItemsTotalAttributeNames() != value ) {
                    Resource.ContractItemsTotalAttributeNames(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [Category("Contract")]
        [DisplayName("Original Contract Amount Attribute Names")]
        public string OriginalContractAmountAttributeNames {
            get { return Resource.OriginalContractAmountAttributeNames(); }
            set {
                if ( Resource.OriginalContractAmountAttributeNames() != value ) {
                    Resource.OriginalContractAmountAttributeNames(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [Category("Contract")]
        [DisplayName("Current Contract Amount Attribute Names")]
        public string CurrentContractAmountAttributeNames {
            get { return Resource.CurrentContractAmountAttributeNames(); }
            set {
                if ( Resource.CurrentContractAmountAttributeNames() != value ) {
                    Resource.CurrentContractAmountAttributeNames(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Like the other uncategorised amount-name properties, this one lands in the grid's
        /// default group rather than under Contract.
        /// </summary>
        [DisplayName("Approved Changes Amount Attribute Names")]
        public string ApprovedChangesAmountAttributeNames {
            get { return Resource.ApprovedChangesAmountAttributeNames(); }
            set {
                if ( Resource.ApprovedChangesAmountAttributeNames() != value ) {
                    Resource.ApprovedChangesAmountAttributeNames(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [Category("Contract")]
        [DisplayName("Gross Contract Total Amount Attribute Names")]
        public string GrossContractTotalAmountAttributeNames {
            get { return Resource.GrossContractTotalAmountAttributeNames(); }
            set {
                if ( Resource.GrossContractTotalAmountAttributeNames() != value ) {
                    Resource.GrossContractTotalAmountAttributeNames(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [DisplayName("Previously Approved Changes Attribute Names")]
        public string PreviouslyApprovedChangesAttributeNames {
            get { return Resource.PreviouslyApprovedChangesAttributeNames(); }
            set {
                if ( Resource.PreviouslyApprovedChangesAttributeNames() != value ) {
                    Resource.PreviouslyApprovedChangesAttributeNames(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [Category("Contract")]
        [DisplayName("Previous Contract Amount Attribute Names")]
        public string PreviousContractAmountAttributeNames {
            get { return Resource.PreviousContractAmountAttributeNames(); }
            set {
                if ( Resource.PreviousContractAmountAttributeNames() != value ) {
                    Resource.PreviousContractAmountAttributeNames(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [Category("Contract")]
        [DisplayName("New Contract Amount Attribute Names")]
        public string NewContractAmountAttributeNames {
            get { return Resource.NewContractAmountAttributeNames(); }
            set {
                if ( Resource.NewContractAmountAttributeNames() != value ) {
                    Resource.NewContractAmountAttributeNames(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [DisplayName("Previously Executed Changes Amount Attribute Names")]
        public string PreviouslyExecutedChangesAmountAttributeNames {
            get { return Resource.PreviouslyExecutedChangesAmountAttributeNames(); }
            set {
                if ( Resource.PreviouslyExecutedChangesAmountAttributeNames() != value ) {
                    Resource.PreviouslyExecutedChangesAmountAttributeNames(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [Category("Contract")]
        [DisplayName("Previously Executed Contract Amount Attribute Names")]
        public string PreviouslyExecutedContractAmountAttributeNames {
            get { return Resource.PreviouslyExecutedContractAmountAttributeNames(); }
            set {
                if ( Resource.PreviouslyExecutedContractAmountAttributeNames() != value ) {
                    Resource.PreviouslyExecutedContractAmountAttributeNames(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [Category("Contract")]
        [DisplayName("New Executed Contract Amount Attribute Names")]
        public string NewExecutedContractAmountAttributeNames {
            get { return Resource.NewExecutedContractAmountAttributeNames(); }
            set {
                if ( Resource.NewExecutedContractAmountAttributeNames() != value ) {
                    Resource.NewExecutedContractAmountAttributeNames(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [DisplayName("Executed Changes Amount Attribute Names")]
        public string ExecutedChangesAmountAttributeNames {
            get { return Resource.ExecutedChangesAmountAttributeNames(); }
            set {
                if ( Resource.ExecutedChangesAmountAttributeNames() != value ) {
                    Resource.ExecutedChangesAmountAttributeNames(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [Category("Contract")]
        [DisplayName("Executed Changes Contract Amount Attribute Names")]
        public string ExecutedChangesContractAmountAttributeNames {
            get { return Resource.ExecutedChangesContractAmountAttributeNames(); }
            set {
                if ( Resource.ExecutedChangesContractAmountAttributeNames() != value ) {
                    Resource.ExecutedChangesContractAmountAttributeNames(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [DisplayName("Items Sub Total Amount Attribute Names")]
        public string ItemsSubTotalAmountAttributeNames {
            get { return Resource.ItemsSubTotalAmountAttributeNames(); }
            set {
                if ( Resource.ItemsSubTotalAmountAttributeNames() != value ) {
                    Resource.ItemsSubTotalAmountAttributeNames(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [DisplayName("Markups Sub Total Amount Attribute Names")]
        public string MarkupsSubTotalAmountAttributeNames {
            get { return Resource.MarkupsSubTotalAmountAttributeNames(); }
            set {
                if ( Resource.MarkupsSubTotalAmountAttributeNames() != value ) {
                    Resource.MarkupsSubTotalAmountAttributeNames(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// The discriminator name and value are separate properties, each written through its own
        /// method with no cross-check between them in this class.
        /// </summary>
        [DisplayName("Markup Discriminator Attribute Name")]
        public string MarkupDiscriminatorAttributeName {
            get { return Resource.MarkupDiscriminatorAttributeName(); }
            set {
                if ( Resource.MarkupDiscriminatorAttributeName() != value ) {
                    Resource.MarkupDiscriminatorAttributeName(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [DisplayName("Markup Discriminator Attribute Value")]
        public string MarkupDiscriminatorAttributeValue {
            get { return Resource.MarkupDiscriminatorAttributeValue(); }
            set {
                if ( Resource.MarkupDiscriminatorAttributeValue() != value ) {
                    Resource.MarkupDiscriminatorAttributeValue(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Boolean flags use the same compare-then-write pattern. Since a bool has two values, each
        /// real toggle produces exactly one DirtyNotifyOfPropertyChange call, and re-assigning the
        /// current value produces none.
        /// </summary>
        [DisplayName("Calculate Gross Total")]
        public bool CalculateGrossTotal {
            get { return Resource.CalculateGrossTotal(); }
            set {
                if ( Resource.CalculateGrossTotal() != value ) {
                    Resource.CalculateGrossTotal(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [DisplayName("Calculate Previously Approved Changes")]
        public bool CalculatePreviouslyApprovedChanges {
            get { return Resource.CalculatePreviouslyApprovedChanges(); }
            set {
                if ( Resource.CalculatePreviouslyApprovedChanges() != value ) {
                    Resource.CalculatePreviouslyApprovedChanges(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        [DisplayName("Calculate Executed Changes")]
        public bool CalculateExecutedChanges {
            get { return Resource.CalculateExecutedChanges(); }
            set {
                if ( Resource.CalculateExecutedChanges() != value ) {
                    Resource.CalculateExecutedChanges(value);
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Takes the processor as the concrete type and passes it on unchanged, so the typed
        /// Resource cast can only fail if the base class returns a different object.
        /// </summary>
        public ContractCalculationsProcessorViewModel( TContractCalculationsProcessor contractCalculationsProcessor ) : base( contractCalculationsProcessor )
        {
        }

        /// <summary>
        /// Starts from the base builder so any editors it already registers are kept, then chains
        /// one WithEditor call per entity-definition property.
        /// </summary>
        protected override Gemini.Modules.Inspector.InspectableObjectBuilder CreateInspectableObjectBuilder() {
            // Each combo box gets a lambda over App.EntityDefList rather than the list itself, so
            // the choices are read whenever the editor invokes the delegate, not frozen when the
            // builder is made. The three editors are separate instances, each with IncludeEmpty
            // applied.
            return base.CreateInspectableObjectBuilder()
                       .WithEditor(this, ( a ) => a.ContractEntityDef, new ComboBoxEditorViewModel<string, IEnumerable<string>>(App, () => App.EntityDefList).IncludeEmpty())
                       .WithEditor(this, ( a ) => a.ChangeRequestEntityDef, new ComboBoxEditorViewModel<string, IEnumerable<string>>(App, () => App.EntityDefList).IncludeEmpty())
                       .WithEditor(this, ( a ) => a.ChangeOrderEntityDef, new ComboBoxEditorViewModel<string, IEnumerable<string>>(App, () => App.EntityDefList).IncludeEmpty())
                ;
        }
    }
}

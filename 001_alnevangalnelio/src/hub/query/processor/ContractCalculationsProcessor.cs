/*
 * Serves as the base for contract-calculation processors that expose a set of calculated currency
 * attributes to entity-definition lookups. Subclasses supply every setting through the virtual
 * accessors, each of which throws NotImplementedException unless overridden. During construction
 * the base calls fifteen of the attribute-name accessors, splits each comma-separated result and
 * fills a name-to-attribute dictionary. GetEntityDef then decides, by calculation type, which
 * entity definition this provider answers for, and Resolve and enumeration read from that
 * dictionary.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.query.sort;
using alnevan.galnelio.property;
using System;
using System.Collections;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.query.processor
{
    public abstract class ContractCalculationsProcessor : Processor, IEntityDefMetadataProvider, IEntityDefAttributeProvider, IEnumerable<IEntityDefAttribute>
    {
        /// <summary>
        /// Maps each attribute name to the calculated currency attribute built for it. It is
        /// written only from the constructors, so Resolve and the enumerators see exactly the names
        /// present at construction time.
        /// </summary>
        private Dictionary<string, EntityDefAttribute> _attributeDictionary;

        /// <summary>
        /// Every accessor here only throws, so a subclass must override each one it relies on. The
        /// fifteen attribute-name accessors called from populateAttributeResolutionDictionary must
        /// be overridden, or construction itself throws.
        /// </summary>
        public virtual ContractCalculationType CalculationType()
        {
            throw new NotImplementedException();
        }

        public virtual string ContractEntityDef()
        {
            throw new NotImplementedException();
        }

        public virtual string ChangeRequestEntityDef()
        {
            throw new NotImplementedException();
        }

        public virtual string ChangeRequestEntityDefContractAttributePath()
        {
            throw new NotImplementedException();
        }

        public virtual string ChangeOrderEntityDef()
        {
            throw new NotImplementedException();
        }
        public virtual string ChangeOrderEntityDefContractAttributePath()
        {
            throw new NotImplementedException();
        }

        public virtual string CurrentCostUnitName()
        {
            throw new NotImplementedException();
        }

        public virtual string ItemsTotalAttributePaths()
        {
            throw new NotImplementedException();
        }

        public virtual string ContractItemsTotalAttributePaths()
        {
            throw new NotImplementedException();        
        }

        public virtual string ContractOriginalAmountAttributePaths()
        {
            throw new NotImplementedException();
        }

        public virtual string ContractOriginalCostUnitNames()
        {
            throw new NotImplementedException();
        }

        public virtual string ChangeOrderCostUnitNames()
        {
            throw new NotImplementedException();
        }

        public virtual string ContractItemsTotalAttributeNames()
        {
            throw new NotImplementedException();
        }

        public virtual string OriginalContractAmountAttributeNames()
        {
            throw new NotImplementedException();
        }

        public virtual string CurrentContractAmountAttributeNames()
        {
            throw new NotImplementedException();
        }

        public virtual string ApprovedChangesAmountAttributeNames()
        {
            throw new NotImplementedException();
        }

        public virtual string GrossContractTotalAmountAttributeNames()
        {
            throw new NotImplementedException();
        }

        public virtual string PreviouslyApprovedChangesAttributeNames()
        {
            throw new NotImplementedException();
        }

        public virtual string PreviouslyApprovedChangesExcludeStatusNames()
        {
            throw new NotImplementedException();
        }

        public virtual Sort PreviouslyApprovedChangesSort()
        {
            throw new NotImplementedException();
        }

        public virtual string PreviousContractAmountAttributeNames()
        {
            throw new NotImplementedException();
        }

        public virtual string NewContractAmountAttributeNames()
        {
            throw new NotImplementedException();
        }

        public virtual string PreviouslyExecutedChangesAmountAttributeNames()
        {
            throw new NotImplementedException();
        }

        public virtual string PreviouslyExecutedContractAmountAttributeNames()
        {
            throw new NotImplementedException();
        }

        public virtual string NewExecutedContractAmountAttributeNames()
        {
            throw new NotImplementedException();
        }

        public virtual string ExecutedChangesAmountAttributeNames()
        {
            throw new NotImplementedException();
        }

        public virtual string ExecutedChangesContractAmountAttributeNames()
        {
            throw new NotImplementedException();
        }

        public virtual string ItemsSubTotalAmountAttributeNames()
        {
            throw new NotImplementedException();
        }

        public virtual string MarkupsSubTotalAmountAttributeNames()
        {
            throw new NotImplementedException();
        }

        public virtual string MarkupDiscriminatorAttributeName()
        {
            throw new NotImplementedException();
        }

        public virtual string MarkupDiscriminatorAttributeValue()
        {
            throw new NotImplementedException();
        }

        public virtual bool CalculateGrossTotal()
        {
            throw new NotImplementedException();
        }

        public virtual bool CalculatePreviouslyApprovedChanges()
        {
            throw new NotImplementedException();
        }

        public virtual bool CalculateExecutedChanges()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The match target depends on CalculationType(): Contract compares with
        /// ContractEntityDef(), ChangeOrder with ChangeOrderEntityDef(), and ChangeRequest with
        /// ChangeRequestEntityDef(). A match returns this processor as the attribute provider. A
        /// mismatch, or any other calculation type, returns null. entityDefName must not be null.
        /// </summary>
        public IEntityDefAttributeProvider GetEntityDef(string entityDefName)
        {
            switch (CalculationType())
            {
                case ContractCalculationType.Contract:
                    if (entityDefName.Equals(ContractEntityDef()))
                    {
                        return this;
                    }
                    break;
                case ContractCalculationType.ChangeOrder:
                    if (entityDefName.Equals(ChangeOrderEntityDef()))
                    {
                        return this;
                    }
                    break;
                case ContractCalculationType.ChangeRequest:
                    if (entityDefName.Equals(ChangeRequestEntityDef()))
                    {
                        return this;
                    }
                    break;
            }
            return null;
        }

        /// <summary>
        /// Returns the attribute registered under exactly this name, or null if there is none.
        /// Matching is case-sensitive and untrimmed, so " Net" and "Net" are different keys. A null
        /// path makes the dictionary throw ArgumentNullException.
        /// </summary>
        public IEntityDefAttribute Resolve(string path)
        {
            if (_attributeDictionary.ContainsKey(path))
            {
                return _attributeDictionary[path];
            }
            return null;
        }

        /// <summary>
        /// Both enumerators yield the dictionary's attribute values, one per distinct name.
        /// </summary>
        public IEnumerator<IEntityDefAttribute> GetEnumerator()
        {
            return _attributeDictionary.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _attributeDictionary.Values.GetEnumerator();
        }

        /// <summary>
        /// Both constructors build the dictionary after the base constructor has run. Because the
        /// accessors are virtual, subclass overrides execute before the subclass constructor body,
        /// so they must not depend on state that body sets.
        /// </summary>
        public ContractCalculationsProcessor(string name) : base(name)
        {
            populateAttributeResolutionDictionary();
        }

        public ContractCalculationsProcessor(PropertyCollection properties) : base(properties)
        {
            populateAttributeResolutionDictionary();
        }

        /// <summary>
        /// Starts from an empty dictionary and adds the names from each accessor in this order. A
        /// name returned by more than one accessor ends up as a single entry.
        /// </summary>
        private void populateAttributeResolutionDictionary()
        {
            _attributeDictionary = new Dictionary<string, EntityDefAttribute>();

            addAttributeToDictionary(ContractItemsTotalAttributeNames());
            addAttributeToDictionary(OriginalContractAmountAttributeNames());
            addAttributeToDictionary(CurrentContractAmountAttributeNames());
            addAttributeToDictionary(ApprovedChangesAmountAttributeNames());
            addAttributeToDictionary(GrossContractTotalAmountAttributeNames());
            addAttributeToDictionary(PreviouslyApprovedChangesAttributeNames());
            addAttributeToDictionary(PreviousContractAmountAttributeNames());
            addAttributeToDictionary(NewContractAmountAttributeNames());
            addAttributeToDictionary(PreviouslyExecutedChangesAmountAttributeNames());
            addAttributeToDictionary(PreviouslyExecutedContractAmountAttributeNames());
            addAttributeToDictionary(NewExecutedContractAmountAttributeNames());
            addAttributeToDictionary(ExecutedChangesAmountAttributeNames());
            addAttributeToDictionary(ExecutedChangesContractAmountAttributeNames());
            addAttributeToDictionary(ItemsSubTotalAmountAttributeNames());
            addAttributeToDictionary(MarkupsSubTotalAmountAttributeNames());
        }

        /// <summary>
        /// Splits a comma-separated list and drops empty pieces without trimming spaces. For
        /// example, "Total,,Net" yields Total and Net, while "Total, Net" yields Total and " Net".
        /// Null or empty input adds nothing.
        /// </summary>
        private void addAttributeToDictionary(string attributeContent)
        {
            if (!string.IsNullOrEmpty(attributeContent))
            {
                var attributeNames = attributeContent.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (attributeNames != null)
                {
                    foreach (var attributeName in attributeNames)
                    {
                        if (!string.IsNullOrEmpty(attributeName))
                        {
                            var attribute = createCurrencyAttribute(attributeName);
                            // A repeated name replaces the earlier entry with a freshly built but
                            // identical attribute, so duplicates never throw.
                            if (!_attributeDictionary.ContainsKey(attributeName))
                            {
                                _attributeDictionary.Add(attributeName, attribute);
                            } else
                            {
                                _attributeDictionary[attributeName] = attribute;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Every registered attribute has the same shape, a calculated currency attribute with a
        /// custom runtime type; only the name differs.
        /// </summary>
        private EntityDefAttribute createCurrencyAttribute(string name)
        {
            return new EntityDefAttribute()
            {
                Name = name,
                DataType = EntityAttributeDataType.Currency,
                RuntimeType = EntityAttributeRuntimeType.Custom,
                Type = EntityAttributeType.Calculated
            };
        }
    }
}

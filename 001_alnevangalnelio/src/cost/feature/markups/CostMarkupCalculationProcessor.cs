/*
 * Builds a CostMarkupCalculationTree from a CostMarkupCalculationTemplate and checks its
 * references and iteration settings along the way. analyzeTemplate first creates a totals
 * container that holds the fixed Document Total and Markup Total nodes. It then walks the
 * template's definitions in DisplayOrder and links each one to the nodes of the definitions it
 * references, through a dictionary of definitions already processed. Non-iterative items are
 * attached to the root, and iterative ones are collected into a separate container.
 * ValidateTemplate records each problem in a list and carries on, while AnalyzeTemplate throws on
 * the first one. The error list, the dictionary and the direct-costs item are kept on the instance
 * and are never cleared between calls.
 */
using alnevan.galnelio.hub.formatter;
using System.Collections.Generic;
using System.Linq;


namespace alnevan.galnelio.cost.feature.markups
{
    public class CostMarkupCalculationProcessor
    {
        /// <summary>
        /// The name of the markup total item.
        /// </summary>
        private const string _markupTotal = "Markup Total";

        /// <summary>
        /// The name of the total item.
        /// </summary>
        private const string _documentTotal = "Document Total";

        /// <summary>
        /// May be null; getLocalizedString then returns the raw token names, so messages still get
        /// built.
        /// </summary>
        private alnevan.galnelio.hub.formatter.ILocalize _localizer= null;
        /// <summary>
        /// Created on first use and then reused, so every analysis on this instance registers the
        /// same Document Total definition object.
        /// </summary>
        private CostMarkupCalculationItemDefinition _documentTotalCalculationItem;
        private CostMarkupCalculationItemDefinition _markupTotalCalculationItem;
        /// <summary>
        /// Holds the single definition flagged as direct costs; it stays set after an analysis, so
        /// a later analysis on the same instance that meets a direct-costs item throws.
        /// </summary>
        private CostMarkupCalculationItemDefinition _directCostsCalculationItem;
        /// <summary>
        /// Stays null until the first error is recorded, so ValidateTemplate returns null rather
        /// than an empty list when nothing went wrong.
        /// </summary>
        private List<string> _errors;
        /// <summary>
        /// Maps each definition handled so far to its node, which lets later definitions find their
        /// referenced nodes; keys are matched through CostMarkupCalculationItemDefinitionComparer
        /// rather than default equality.
        /// </summary>
        private Dictionary<CostMarkupCalculationItemDefinition, CostMarkupCalculationNode> _calculationToNodeDictionary;

        public CostMarkupCalculationProcessor(alnevan.galnelio.hub.formatter.ILocalize localizer)
        {
            _localizer = localizer;
        }

        private CostMarkupCalculationItemDefinition getDocumentTotalCalculationItem()
        {
            if (_documentTotalCalculationItem == null)
            {
                // Built with display order 0 and the fixed name as both description and label, so
                // it carries no template data of its own.
                _documentTotalCalculationItem = new CostMarkupCalculationItemDefinition()
                    .ApplyToType(CostMarkupApplyToType.Default)
                    .Description(_documentTotal)
    				.DisplayOrder(0)
				    .Label(_documentTotal);
            }
            return _documentTotalCalculationItem;
        }

        private CostMarkupCalculationItemDefinition getMarkupTotalCalculationItem()
        {
            if (_markupTotalCalculationItem == null)
            {
                _markupTotalCalculationItem = new CostMarkupCalculationItemDefinition()
                    .ApplyToType(CostMarkupApplyToType.Default)
                    .Description(_markupTotal)
                    .DisplayOrder(0)
                    .Label(_markupTotal);
            }
            return _markupTotalCalculationItem;
        }

        private CostMarkupCalculationItemDefinition getDirectCostsCalculationItem()
        {
            return _directCostsCalculationItem;
        }

        /// <summary>
        /// Only one direct-costs definition is allowed per instance: the first call stores it and
        /// any later call throws.
        /// </summary>
        private void setDirectCostsCalculationItem(CostMarkupCalculationItemDefinition calculationItemDefinition)
        {
            if (_directCostsCalculationItem == null)
            {
                _directCostsCalculationItem = calculationItemDefinition;
            }
            else
            {
                // This throw does not look at throwExceptions, so a second direct-costs item stops
                // ValidateTemplate as well as AnalyzeTemplate.
                throw new CostMarkupCalculationException(
                    getLocalizedString("Error_CalculationTemplateMultipleDirectCosts"));
            }
        }

        /// <summary>
        /// Falls back to the token itself, for example "Error_CalculationTemplateNotFound", when
        /// there is no localizer.
        /// </summary>
        private string getLocalizedString(string tokenName)
        {
            if (_localizer != null)
            {
                return _localizer.Localize(tokenName);
            }
            return tokenName;
        }
        
        /// <summary>
        /// The list is created on the first error, so a run with no errors leaves _errors null.
        /// </summary>
        private void addError(string errorMessage)
        {
            if (_errors == null)
            {
                _errors = new List<string>();
            }
            _errors.Add(errorMessage);
        }

        /// <summary>
        /// All errors encountered by this calculation processor will appear below the calculation template
        /// where the error is found. This is so that format of what the user sees in the UI follows their
        /// mental template editing model. The total tree of everything they implemented is the parent.
        /// Each calculation template message is listed below that template. An error produced by
        /// a template will appear below that template and be highlighted in red. An example:
        /// 
        /// Template Zero
        ///     Error: Template and item errors from template zero.
        /// Template One
        ///     Error: Template and item errors from template one.
        /// </summary>
        private string createErrorMessage(string templateName, string errorMessage)
        {
            // The localized prefix is used as a format string with the template name as {0};
            // without a localizer the prefix is the bare token, which has no placeholder, so the
            // template name is dropped from the message.
            return string.Format(getLocalizedString("Error_CalculationTemplatePrefix"), templateName)
                + errorMessage;
        }

        /// <summary>
        /// The dictionary is created on the first call with the custom comparer.
        /// </summary>
        private void addToProcessedCalculations(CostMarkupCalculationItemDefinition calculation,
            CostMarkupCalculationNode node)
        {
            if (_calculationToNodeDictionary == null)
            {
                _calculationToNodeDictionary = new Dictionary<CostMarkupCalculationItemDefinition, CostMarkupCalculationNode>(
                    new CostMarkupCalculationItemDefinitionComparer());
            }
            // If a duplicate key arrives, the first node is kept and the later node is silently
            // left out of the map.
            if (!_calculationToNodeDictionary.ContainsKey(calculation))
            {
                _calculationToNodeDictionary.Add(calculation, node);
            }
        }

        /// <summary>
        /// Collects problems instead of throwing, except for a duplicate direct-costs item, which
        /// still throws; callers must also handle a null result.
        /// </summary>
        public IEnumerable<string> ValidateTemplate(CostMarkupCalculationTemplate template)
        {
            analyzeTemplate(template, false);
            return _errors;
        }

        /// <summary>
        /// Throws a CostMarkupCalculationException on the first problem found, so a returned tree
        /// passed every check.
        /// </summary>
        public CostMarkupCalculationTree AnalyzeTemplate(CostMarkupCalculationTemplate template)
        {
            return analyzeTemplate(template, true);
        }

        /// <summary>
        /// The order of steps matters: the totals must be registered before the loop so that items
        /// can reference them, and each item must be registered before any later item refers to it.
        /// </summary>
        private CostMarkupCalculationTree analyzeTemplate(CostMarkupCalculationTemplate template, bool throwExceptions = false)
        {
            CostMarkupCalculationTree costMarkupCalculationTree = new CostMarkupCalculationTree(template);
            // Sorting by DisplayOrder decides which references can be resolved, since a definition
            // can only point at definitions processed before it; items with equal DisplayOrder
            // keep their template order.
            var sortedCalculationDefinitions = template.CalculationItemDefinitions().ToList().OrderBy(x => x.DisplayOrder());
            var rootNode = costMarkupCalculationTree.Root;

            // The totals container is added to the root before any item node, and it also receives
            // any direct-costs item found later.
            var totalContainer = new CostMarkupCalculationTotalContainerNode();
            rootNode.AddContainerNode(totalContainer);
            CostMarkupCalculationItemDefinition documentTotalCalculationItem = getDocumentTotalCalculationItem();
            // Both total nodes get sequence 0, while item nodes take their sequence from index.
            CostMarkupCalculationDocumentTotalNode documentNode = new CostMarkupCalculationDocumentTotalNode(
                documentTotalCalculationItem, 0);
            totalContainer.AddNode(documentNode);
            // Registering the totals lets template items name Document Total or Markup Total as
            // sources, as long as their definitions match these cached objects under the comparer.
            addToProcessedCalculations(documentTotalCalculationItem, documentNode);

            CostMarkupCalculationItemDefinition markupTotalCalculationItem = getMarkupTotalCalculationItem();
            CostMarkupCalculationMarkupTotalNode markupTotalNode = new CostMarkupCalculationMarkupTotalNode(
                markupTotalCalculationItem, 0);
            totalContainer.AddNode(markupTotalNode);
            addToProcessedCalculations(markupTotalCalculationItem, markupTotalNode);

            // Built now but attached to the root only after the loop, and only if at least one
            // iterative definition was seen.
            var iterativeContainerNode = new CostMarkupCalculationIterativeContainerNode();

            bool iterativeCalculationsExist = false;
            // Counts every definition, iterative or not, so sequences are positions in the sorted
            // list; for example, an iterative item in third place gets 2.
            int index = 0;
            foreach (var calculationItemDefinition in sortedCalculationDefinitions)
            {
                // Place iterative calculations (containing min/max + sources tags) in a separate container that
                // contains all iterative calculations.
                if (calculationItemDefinition.GetIsIterative())
                {
                    // Iterative nodes go only into the iterative container, never straight onto
                    // the root.
                    iterativeCalculationsExist = true;

                    CostMarkupCalculationItemNode calculationNode = new CostMarkupCalculationItemNode(
                        calculationItemDefinition, index);
                    iterativeContainerNode.AddNode(calculationNode);
                    addToProcessedCalculations(calculationItemDefinition, calculationNode);

                    // The Document Total node is added as a child of the iterative node, so the
                    // same total node can hang under several parents.
                    if (calculationItemDefinition.ApplyToDocumentTotal())
                    {
                        // Add iterative to document total.
                        calculationNode.AddNode(documentNode);
                    }
                    if (calculationItemDefinition.ApplyToMarkupTotal())
                    {
                        // Applying an item to both totals at once is rejected; applying it to the
                        // markup total alone makes the Markup Total node its child.
                        if (!calculationItemDefinition.ApplyToDocumentTotal())
                        {
                            // Markup total can't be an iteration source. Just put it in directly.
                            calculationNode.AddNode(markupTotalNode);
                        } else
                        // Error: Totals are not iterative sources.
                        {
                            string errorMessage = createErrorMessage(costMarkupCalculationTree.Template.Label(),
                                string.Format(getLocalizedString("Error_CalculationTemplateIterativeSources"),
                                calculationItemDefinition.Label()));
                            if (throwExceptions)
                            {
                                throw new CostMarkupCalculationException(errorMessage);
                            } else
                            {
                                addError(errorMessage);
                            }
                        }
                    }
                    // Each referenced definition must already be in the dictionary. For example,
                    // an item with DisplayOrder 2 that references one with DisplayOrder 5 reports
                    // Error_CalculationTemplateNotFound.
                    if (calculationItemDefinition.CalculationItemDefinitions().Count > 0)
                    {
                        foreach (CostMarkupCalculationItemDefinition calcItemDef in calculationItemDefinition
                            .CalculationItemDefinitions())
                        {
                            // ContainsKey followed by the indexer looks the key up twice, and both
                            // lookups go through the same comparer.
                            if (_calculationToNodeDictionary.ContainsKey(calcItemDef))
                            {
                                var foundCalc = _calculationToNodeDictionary[calcItemDef];
                                if (foundCalc != null)
                                {
                                    calculationNode.AddNode(foundCalc);
                                } else
                                {
                                    string errorMessage = createErrorMessage(costMarkupCalculationTree.Template.Label(),
                                        string.Format(getLocalizedString("Error_CalculationTemplateNotFound"),
                                        calcItemDef.Label()));
                                    if (throwExceptions)
                                    {
                                        throw new CostMarkupCalculationException(errorMessage);
                                    } else
                                    {
                                        addError(errorMessage);
                                    }
                                }
                            } else
                            {
                                // A reference to a definition that has not been processed yet
                                // either throws or is recorded, and in collect mode that child is
                                // simply left out of the node.
                                string errorMessage = createErrorMessage(costMarkupCalculationTree.Template.Label(), 
                                    string.Format(getLocalizedString("Error_CalculationTemplateNotFound"), 
                                    calcItemDef.Label()));
                                if (throwExceptions)
                                {
                                    throw new CostMarkupCalculationException(errorMessage);
                                }
                                else
                                {
                                    addError(errorMessage);
                                }
                            }
                        }
                    }
                } else if (calculationItemDefinition.CalculationItemDefinitions().Count > 0)
                {
                    // Non-iterative items with sources are registered before their references are
                    // resolved, so an item that refers to itself would find its own node.
                    var calculationNode = new CostMarkupCalculationItemNode(calculationItemDefinition, index);
                    addToProcessedCalculations(calculationItemDefinition, calculationNode);
                    if (calculationItemDefinition.IsDirectCostsCalculation())
                    {
                        setDirectCostsCalculationItem(calculationItemDefinition);
                        // The direct-costs node is added to the totals container here and to the
                        // root further down, so one node object has two parents.
                        totalContainer.AddNode(calculationNode);
                    }
                    foreach (CostMarkupCalculationItemDefinition calcItemDef in calculationItemDefinition.CalculationItemDefinitions())
                    {
                        if (_calculationToNodeDictionary.ContainsKey(calcItemDef))
                        {
                            var foundCalc = _calculationToNodeDictionary[calcItemDef];
                            if (foundCalc != null)
                            {
                                calculationNode.AddNode(foundCalc);
                            } else {
                                string errorMessage = createErrorMessage(costMarkupCalculationTree.Template.Label(), string.Format(getLocalizedString("Error_CalculationTemplateNotFound"), calcItemDef.Label()));
                                if (throwExceptions)
                                {
                                    throw new CostMarkupCalculationException(errorMessage);
                                } else
                                {
                                    addError(errorMessage);
                                }
                            }
                        } else {
                            string errorMessage = createErrorMessage(
                            costMarkupCalculationTree.Template.Label(),
                                string.Format(
                                    getLocalizedString("Error_CalculationTemplateNotFound"),
                                        calcItemDef.Label()));
                            if (throwExceptions)
                            {
                                throw new CostMarkupCalculationException(errorMessage);
                            } else
                            {
                                addError(errorMessage);
                            }
                        }
                    }
                    // Attached to the root only after all of its resolvable children have been
                    // linked.
                    rootNode.AddNode(calculationNode);
                } else // No calculation items.
                {
                    // Leaf items have nothing to resolve; they are registered so that later items
                    // can reference them.
                    CostMarkupCalculationItemNode calculationItemNode = new CostMarkupCalculationItemNode(
                        calculationItemDefinition, index);
                    addToProcessedCalculations(calculationItemDefinition, calculationItemNode);
                    if (calculationItemDefinition.IsDirectCostsCalculation())
                    {
                        setDirectCostsCalculationItem(calculationItemDefinition);
                        totalContainer.AddNode(calculationItemNode);
                    }

                    rootNode.AddNode(calculationItemNode);
                }
                index++;
            }
            // Without iterative items the root holds only the totals container and the item nodes.
            if (iterativeCalculationsExist)
            {
                rootNode.AddContainerNode(iterativeContainerNode);
            }
            // The iteration limits and the direct-costs requirement are checked only when the
            // iterative container holds at least one item node.
            if (costMarkupCalculationTree.HasIterativeCalculations())
            {
                // Both values default to 0 when the template never set them, so an iterative
                // template without them reports both errors.
                long max = costMarkupCalculationTree.Template.MaximumIterations();
                decimal min = costMarkupCalculationTree.Template.MinimumChange();
                if (max <= 0)
                {
                    string errorMessage = createErrorMessage(costMarkupCalculationTree.Template.Label(), getLocalizedString("Error_CalculationTemplateMaximumIterations"));
                    if (throwExceptions)
                    {
                        throw new CostMarkupCalculationException(errorMessage);
                    } else
                    {
                        addError(errorMessage);
                    }
                }
                if (min <= 0)
                {
                    string errorMessage = createErrorMessage(costMarkupCalculationTree.Template.Label(), getLocalizedString("Error_CalculationTemplateMinimumChange"));
                    if (throwExceptions)
                    {
                        throw new CostMarkupCalculationException(errorMessage);
                    } else
                    {
                        addError(errorMessage);
                    }
                }
                // Iterative templates need a direct-costs item somewhere in the template, and it
                // can come only from the non-iterative branches above.
                if (_directCostsCalculationItem == null)
                {
                    string errorMessage = createErrorMessage(costMarkupCalculationTree.Template.Label(), getLocalizedString("Error_CalculationTemplateNoDirectCosts"));
                    if (throwExceptions)
                    {
                        throw new CostMarkupCalculationException(errorMessage);
                    } else
                    {
                        addError(errorMessage);
                    }
                }
            }
            // In collect mode the tree is returned even when errors were recorded, and it may be
            // missing the links that failed.
            return costMarkupCalculationTree;
        }
    }
}

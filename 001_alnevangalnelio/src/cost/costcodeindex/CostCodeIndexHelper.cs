/*
 * Builds cost code indexes from segment keys separated by pipes, and checks single segment values
 * against their segment definitions. The helper holds the ordered segment definitions and the
 * validations passed to its constructor. ConstructCostCodeIndex and GetCode turn keys into segment
 * values and hand them to getCode, which pairs each value with the definition at the same position
 * to assemble the displayed code. ValidateSegmentValue finds message templates among the
 * validations by their default message key and returns one CustomValidation per failed check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.validation;
using alnevan.galnelio.property;

namespace alnevan.galnelio.cost.costcodeindex
{
    public class CostCodeIndexHelper
    {
        public List<CostCodeIndexSegmentDefinition> SegmentDefinitions { get; private set; }
        public IEnumerable<Validation> Validations { get; private set; }

        public CostCodeIndexHelper(List<CostCodeIndexSegmentDefinition> segmentDefinitions, IEnumerable<Validation> costCodeValidations)
        {
            SegmentDefinitions = segmentDefinitions;
            Validations = costCodeValidations;
        }
        
        /// <summary>
        /// With no parent, or a parent whose Key is empty, the index is built from itemCode alone,
        /// or is null when itemCode is empty too. With a parent key, the item code is appended as
        /// further segments: parent key 01|200 and item code 30 give the values 01, 200 and 30.
        /// Without an item code, the parent key alone is used.
        /// </summary>
        public CostCodeIndex ConstructCostCodeIndex(EntityData parentCodeEntityData, string itemCode)
        {
            var parentCodeKey = (parentCodeEntityData != null) ? parentCodeEntityData.String("Key") : null;
            if (parentCodeEntityData == null || String.IsNullOrEmpty(parentCodeKey))
            {
                if (!String.IsNullOrEmpty(itemCode))
                {
                    return getCode(getSegmentValues(itemCode), SegmentDefinitions);
                }

                return null;
            }
            else
            {
                if (!String.IsNullOrEmpty(itemCode))
                {
                    return getCode(getSegmentValues(parentCodeKey, itemCode), SegmentDefinitions);
                }
            }
            return getCode(getSegmentValues(parentCodeKey), SegmentDefinitions);
        }

        /// <summary>
        /// The segment values are used as given, with no splitting.
        /// </summary>
        public CostCodeIndex GetCode(string[] segmentValues)
        {
            return getCode(segmentValues, SegmentDefinitions);
        }        

        /// <summary>
        /// The checks are independent, so one value can produce several results. For example, a
        /// numeric-only text segment with value AB and MinLength 3 fails both the numeric check and
        /// the minimum length check. A check whose template is not among Validations adds nothing.
        /// Static list and numeric failures format their message with the label, the value and the
        /// full code. Length failures put the limit second.
        /// </summary>
        public List<CustomValidation> ValidateSegmentValue(string segmentValue, CostCodeIndexSegmentDefinition segmentDefinition, string fullCode, string label = null)
        {
            var validations = new List<CustomValidation>();
            if (segmentDefinition != null)
            {                
                // A label supplied by the caller replaces the definition's label in messages.
                var understandableLabel = (label == null) ? segmentDefinition.Label() : label; 
                if (segmentDefinition.SegmentType() == CostCodeIndexSegmentType.StaticList)
                {
                    var staticListContent = segmentDefinition.StaticListContent();
                    // A null value always fails here.
                    if (segmentValue == null || !staticListContent.Contains(segmentValue))
                    {
                        var validation = Validations.FirstOrDefault(v => v.DefaultMessageKey().Equals("CostCodeIndex_Validation_InvalidSegmentValue"));
                        if (validation != null)
                        {                            
                            var message = String.Format(validation.Message(), understandableLabel, segmentValue, fullCode);
                            var customValidation = new CustomValidation(validation.Properties);
                            customValidation.Message(message);
                            validations.Add(customValidation);
                        }
                    }
                }
                else
                {
                    if (segmentDefinition.IsNumericOnly())
                    {
                        decimal numeric;
                        // Any text that decimal.TryParse accepts under the current culture counts
                        // as numeric, including a sign or a decimal separator.
                        if (segmentValue == null || !decimal.TryParse(segmentValue, out numeric))
                        {
                            var validation = Validations.FirstOrDefault(v => v.DefaultMessageKey().Equals("CostCodeIndex_Validation_Numeric"));
                            if (validation != null)
                            {                                
                                var message = String.Format(validation.Message(), understandableLabel, segmentValue, fullCode);
                                var customValidation = new CustomValidation(validation.Properties);
                                customValidation.Message(message);
                                validations.Add(customValidation);
                            }
                        }
                    }

                    // A null value counts as length 0, so it fails any MinLength above 0. With
                    // MaxLength left at its default of 0, any non-empty value exceeds it.
                    var length = (segmentValue != null) ? segmentValue.Length : 0;
                    if (length < segmentDefinition.MinLength())
                    {
                        var validation = Validations.FirstOrDefault(v => v.DefaultMessageKey().Equals("CostCodeIndex_Validation_MinLength"));
                        if (validation != null)
                        {
                            var message = String.Format(validation.Message(), understandableLabel, segmentDefinition.MinLength(), segmentValue, fullCode);
                            var customValidation = new CustomValidation(validation.Properties);
                            customValidation.Message(message);
                            validations.Add(customValidation);
                        }
                    }

                    if (length > segmentDefinition.MaxLength())
                    {
                        var validation = Validations.FirstOrDefault(v => v.DefaultMessageKey().Equals("CostCodeIndex_Validation_MaxLength"));
                        if (validation != null)
                        {
                            var message = String.Format(validation.Message(), understandableLabel, segmentDefinition.MaxLength(), segmentValue, fullCode);
                            var customValidation = new CustomValidation(validation.Properties);
                            customValidation.Message(message);
                            validations.Add(customValidation);
                        }
                    }
                }
            }
            else
            {
                // Without a definition, only the NoSegmentConfiguration template is reported, and
                // its stored message is used without formatting.
                var validation = Validations.FirstOrDefault(v => v.DefaultMessageKey().Equals("CostCodeIndex_Validation_NoSegmentConfiguration"));
                if (validation != null)
                {
                    var customValidation = new CustomValidation(validation.Properties);
                    validations.Add(customValidation);
                }
            }
            return validations;
        }

        /// <summary>
        /// Splits each key on the pipe character and joins the pieces in order. Empty pieces are
        /// kept, so the key A||B gives A, an empty value and B, and positions still line up with
        /// the definitions. A null keys array gives an empty result.
        /// </summary>
        private static string[] getSegmentValues(params string[] keys)
        {
            List<string> combinedKeys = new List<string>();
            if (keys != null)
            {
                foreach (var key in keys)
                {
                    var segmentValues = key
                        .Split('|')
                        .ToList();
                    combinedKeys.AddRange(segmentValues);
                }
            }
            return combinedKeys.ToArray();
        }

        /// <summary>
        /// Reads the fields Segment01 to Segment10 in order and stops at the first empty one, so a
        /// gap hides every later segment.
        /// </summary>
        private static string[] getEntityDataSegmentValues(EntityData entityData)
        {
            var segments = new List<string>();
            for (int i = 1; i <= 10; i++)
            {
                var segmentField = "Segment" + i.ToString("D2");
                var segment = entityData.String(segmentField);
                if (string.IsNullOrEmpty(segment))
                {
                    break;
                }
                segments.Add(segment);
            }
            return segments.ToArray();
        }

        /// <summary>
        /// Each value is paired with the definition at the same index, so there must be at least as
        /// many definitions as values. A value is shown only if it is non-empty and its definition
        /// has DisplayInCode. Each shown value is preceded by the suffix of the previously shown
        /// segment and then by its own prefix, so the last shown segment's suffix never appears.
        /// For example, values 01, 200 and 30, where the first definition has suffix -, the second
        /// is hidden and the third is shown, give 01-30.
        /// </summary>
        private static CostCodeIndex getCode(string[] segmentValues, List<CostCodeIndexSegmentDefinition> segmentDefinitions)
        {
            var sbDisplayInCodeSegments = new System.Text.StringBuilder();

            var segmentCount = segmentValues.Count();
            var lastSegmentValue = string.Empty;
            var lastSuffix = string.Empty;
            // When there are no definitions at all, the result is an empty index with count 0,
            // whatever the values are.
            if (segmentDefinitions == null || segmentDefinitions.Count == 0)
            {
                return new CostCodeIndex(string.Empty, string.Empty, string.Empty, 0);
            }

            for (int i = 0; i < segmentCount; i++)
            {
                var segmentValue = segmentValues[i];
                // Tracks the last non-empty value. It is the fallback code and is also passed to
                // the index.
                if (!String.IsNullOrEmpty(segmentValue))
                {
                    lastSegmentValue = segmentValue;
                }
                
                var segmentDefinition = segmentDefinitions[i];

                var displayInCode = segmentDefinition.DisplayInCode();
                var prefix = segmentDefinition.Prefix();
                var suffix = segmentDefinition.Suffix();

                if (!String.IsNullOrEmpty(segmentValue) && displayInCode)
                {
                    if (!String.IsNullOrEmpty(lastSuffix)) 
                    {
                        sbDisplayInCodeSegments.Append(lastSuffix);
                    }
                    
                    if (!String.IsNullOrEmpty(prefix))
                    {
                        sbDisplayInCodeSegments.Append(prefix);
                    }
                    
                    sbDisplayInCodeSegments.Append(segmentValue);

                    lastSuffix = suffix;
                }
            }
            var fullCode = sbDisplayInCodeSegments.ToString().Trim();
            // When nothing was displayed, the last non-empty value is used as the code, or an
            // empty string if every value was empty.
            if (String.IsNullOrEmpty(fullCode))
            {
                fullCode = lastSegmentValue.Trim();
            }
            // The key passed on is the values rejoined with the pipe character, so splitting and
            // rejoining give back the original key.
            return new CostCodeIndex(String.Join("|", segmentValues).Trim(), fullCode, lastSegmentValue, segmentCount);
        }
    }
}

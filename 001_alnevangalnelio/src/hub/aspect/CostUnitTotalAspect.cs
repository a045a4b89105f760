/*
 * Cost aspect that stores a status path, a mode path and a fixed edit mode as properties, and
 * works out the effective CostEditMode for an entity. GetModeFromPath starts from the stored mode.
 * Given entity data, it resolves the mode path if one is set, or else a "CostUnitEntryType"
 * attribute if present, and parses the result as a CostEditMode. Empty text, or text equal to the
 * CostUnitEntryType None name, maps to Default; any other text that does not parse throws.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.hub.definition.cost;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.hub.aspect
{
    [Bindable(true)]
    public class CostUnitTotalAspect : CostAspect
    {
        internal static class Names
        {
            public const string CostUnitTotal = "CostUnitTotal";
            public const string StatusPath = "StatusPath";
            public const string ModePath = "ModePath";
            public const string Mode = "Mode";
            public const string Status = "Status";
        }

        [Bindable(true)]
        public string StatusPath()
        {
            return Properties.String(Names.StatusPath);
        }

        public CostUnitTotalAspect StatusPath(string statusPath)
        {
            Properties.String(Names.StatusPath, statusPath);
            return this;
        }

        [Bindable(true)]
        public CostEditMode Mode()
        {
            return Properties.EnumOrDefault(Names.Mode, CostEditMode.Default);
        }

        public CostUnitTotalAspect Mode(CostEditMode mode)
        {
            Properties.Enum(Names.Mode, mode);
            return this;
        }

        [Bindable(true)]
        [PathEditor]
        public string ModePath()
        {
            return Properties.String(Names.ModePath);
        }

        public CostUnitTotalAspect ModePath(string modePath)
        {
            Properties.Enum(Names.ModePath, modePath);
            return this;
        }


        /// <summary>
        /// With null entityData neither branch runs and the stored Mode is returned unchanged; a
        /// set mode path takes priority over the CostUnitEntryType attribute.
        /// </summary>
        public CostEditMode GetModeFromPath(alnevan.galnelio.hub.entity.EntityData entityData = null)
        {
            var mode = Mode();
            // if ModePath is set better be able to resolve it from the root document
            if (!String.IsNullOrEmpty(ModePath()) && entityData != null)
            {
                var value = entityData?.ResolveString(ModePath());
                if (String.IsNullOrEmpty(value))
                {
                    mode = CostEditMode.Default;
                }
                else if (!Enum.TryParse<CostEditMode>(value, out mode))
                {
                    // A failed TryParse leaves mode at its default value, which is then either
                    // replaced with Default for the None text or abandoned by the throw.
                    // Enum.TryParse also accepts numeric text, so "3" parses without reaching this
                    // check.
                    if (value.Equals(alnevan.galnelio.cost.feature.configuration.CostUnitEntryType.None.ToString()))
                    {
                        mode = CostEditMode.Default;
                    }
                    else
                    {
                        throw new Exception($"Invalid Mode: '{value}'");
                    }
                }
            }
            else if (entityData != null && entityData.HasAttribute("CostUnitEntryType"))
            {
                // Same parsing rules as the mode path branch, applied to the CostUnitEntryType
                // attribute value.
                var value = entityData?.ResolveString("CostUnitEntryType");
                if (String.IsNullOrEmpty(value))
                {
                    mode = CostEditMode.Default;
                }
                else if (!Enum.TryParse<CostEditMode>(value, out mode))
                {
                    
                    if (value.Equals(alnevan.galnelio.cost.feature.configuration.CostUnitEntryType.None.ToString()))
                    {
                        mode = CostEditMode.Default;
                    }
                    else
                    {
                        throw new Exception($"Invalid Mode: '{value}'");
                    }
                }

            }


            return mode;
        }

        #region Propertied
        public CostUnitTotalAspect() : base(Names.CostUnitTotal)
        {
        }

        public CostUnitTotalAspect(PropertyCollection properties) : base(properties)
        {
        }
        #endregion Propertied
    }
}

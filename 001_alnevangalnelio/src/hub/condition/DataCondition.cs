/*
 * A collection type condition that compares the value at a path, with stored options for binding
 * source, case-insensitive matching, dynamic evaluation, data type and delimiter escaping. Two
 * static helpers walk a condition tree: one gathers every path and value path used by data
 * conditions, and the other indexes the data conditions by those same paths.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace alnevan.galnelio.hub.condition {
    [Bindable(true), IsCollection]
    public class DataCondition : TypeCondition<DataCondition>
    {
        [Bindable(true)]
        [PathEditor]
        public string Path() {
            return Properties.String(Names.Path);
        }

        public DataCondition Path(string path) {
            Properties.String(Names.Path, path);
            return this;
        }

        [Bindable(true)]
        [BindingSourceEditor]
        public string BindingSource()
        {
            return Properties.String(Names.BindingSource);
        }

        public DataCondition BindingSource(string bindingSource)
        {
            Properties.String(Names.BindingSource, bindingSource);
            return this;
        }

        [Bindable(true)]
        public bool IgnoreCasing() {
            return Properties.BoolOrDefault(Names.IgnoreCasing, false).Value;
        }

        public DataCondition IgnoreCasing(bool value) {
            Properties.Bool(Names.IgnoreCasing, value, false);
            return this;
        }

        public bool IsDynamic() {
            return Properties.BoolOrDefault(Names.IsDynamic, false).Value;
        }

        public DataCondition IsDynamic(bool value) {
            Properties.Bool(Names.IsDynamic, value, false);
            return this;
        }

        public EntityAttributeDataType DataType() {
            return Properties.EnumOrDefault<EntityAttributeDataType>(Names.DataType, EntityAttributeDataType.Default);
        }
        public DataCondition DataType(EntityAttributeDataType value) {
            Properties.Enum(Names.DataType, value, EntityAttributeDataType.Default);
            return this;
        }

        /// <summary>
        /// Recurses into children first, then adds this node's Path and ValuePath when they are
        /// non-empty. Nodes that are not data conditions still have their children searched, and
        /// duplicate paths merge in the set.
        /// </summary>
        public static void GetAllPaths(Condition condition, HashSet<string> paths) {
			if (condition == null || paths == null)
				return;

			foreach (var child in condition) {
				GetAllPaths(child, paths);
			}

			var dc = condition as DataCondition;
			if (dc == null)
				return;

			if (!string.IsNullOrEmpty(dc.Path())) {
				paths.Add(dc.Path());
			}
			if (!string.IsNullOrEmpty(dc.ValuePath())) {
				paths.Add(dc.ValuePath());
			}
		}

		/// <summary>
		/// Fills the map in the same post-order as GetAllPaths, using plain indexer writes, so the
		/// later write wins. For example, if a child and its parent share path p, the parent is
		/// visited last and ends up under p. A condition with both a Path and a ValuePath is stored
		/// under both keys.
		/// </summary>
		public static void GetAllDataConditions(Condition condition, Dictionary<string, DataCondition> conditions) {
			if (condition == null || conditions == null)
				return;

			foreach (var child in condition) {
				GetAllDataConditions(child, conditions);
			}

			var dc = condition as DataCondition;
			if (dc == null)
				return;

			if (!string.IsNullOrEmpty(dc.Path())) {
				conditions[dc.Path()] = dc;
			}
			if (!string.IsNullOrEmpty(dc.ValuePath())) {
				conditions[dc.ValuePath()] = dc;
			}
		}

		public bool OriginalDelimiterEscaped()
		{
			// Uses a literal key outside Names; an absent value reads as false.
			return Properties.BoolOrDefault("OriginalDelimiterEscaped", false).GetValueOrDefault(false);
		}

		public DataCondition OriginalDelimiterEscaped(bool value)
		{
			Properties.Bool("OriginalDelimiterEscaped", value);
			return this;
		}

		/// <summary>
		/// ValuePath, used by the helpers above, is not among these keys; it comes from a base
		/// class.
		/// </summary>
		private static class Names {
			public const string Path = "Path";
			public const string BindingSource = "BindingSource";
			public const string IgnoreCasing = "IgnoreCasing";
			public const string IsDynamic = "IsDynamic";
			public const string DataType = "DataType";
		}

		public DataCondition() : base("Data") { }
		public DataCondition(PropertyCollection properties) : base(properties) { }
	}
}

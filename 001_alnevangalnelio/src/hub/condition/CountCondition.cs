/*
 * A collection type condition keyed by a path, plus a helper that gathers the paths of every count
 * condition in a condition tree.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.galnelio.hub.condition {
	[Bindable(true), IsCollection]
	public class CountCondition : TypeCondition<CountCondition> {
		[Bindable(true)]
		[PathEditor]
		public string Path() {
			return Properties.String(Names.Path);
		}

		public CountCondition Path(string path) {
			Properties.String(Names.Path, path);
			return this;
		}

		/// <summary>
		/// Walks depth-first, visiting children before the node itself, and adds each non-empty
		/// count path to the set. The HashSet drops duplicates, and a null condition or a null set
		/// makes the call a no-op.
		/// </summary>
		public static void GetAllPaths(Condition condition, HashSet<string> paths) {
			if (condition == null || paths == null)
				return;

			foreach (var child in condition) {
				GetAllPaths(child, paths);
			}

			var dc = condition as CountCondition;
			if (dc != null && !string.IsNullOrEmpty(dc.Path())) {
				paths.Add(dc.Path());
			}
		}

		private static class Names {
			public const string Path = "Path";
		}

		public CountCondition() : base("Count") { }
		public CountCondition(PropertyCollection properties) : base(properties) { }
	}
}

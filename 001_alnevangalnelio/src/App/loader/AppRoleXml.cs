/*
 * App role name strings as constants, listed mostly alphabetically with the two entity
 * configuration names appended at the end; each value equals its field name.
 */
using System;

namespace alnevan.galnelio.app.loader
{
	public static class AppRoleXml
	{
		public const string AllowDuplicate = "AllowDuplicate";
		public const string And = "And";
		public const string AppLabel = "AppLabel";
		public const string AppName = "AppName";
		public const string AppRole = "AppRole";
		public const string Command = "Command";
		public const string Description = "Description";
		public const string EntityActions = "EntityActions";
		public const string EntityActionLists = "EntityActionLists";
		public const string EntityAttribute = "EntityAttribute";
		public const string EntityViews = "EntityViews";
		public const string IsCore = "IsCore";
		public const string IsSelected = "IsSelected";
		public const string Label = "Label";
		public const string Name = "Name";
		public const string Operations = "Operations";
		public const string Or = "Or";
		public const string Ref = "Ref";
		/// <summary>
		/// RoleDependencies and RoleDependency are the plural and singular forms as two distinct
		/// strings, and neither matches the other.
		/// </summary>
		public const string RoleDependencies = "RoleDependencies";
		public const string RoleDependency = "RoleDependency";
		public const string RoleLabel = "RoleLabel";
		public const string Type = "Type";
		/// <summary>
		/// EntityConfigurations and EntityConfiguration sit outside the alphabetical run above;
		/// where a constant is declared has no effect on its value.
		/// </summary>
		public const string EntityConfigurations = "EntityConfigurations";
		public const string EntityConfiguration = "EntityConfiguration";
	}
}

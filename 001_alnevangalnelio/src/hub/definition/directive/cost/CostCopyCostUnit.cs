/*
 * Cost operation named "CopyCostUnit" that copies a cost unit from a source to a target. Source
 * and target each have the same four settings: an entity path, a status path, a cost unit and an
 * is-active flag. A CopyOption enum selects the copy mode. All are stored in the inherited
 * property collection, and every setter returns this object for chaining.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive.cost
{
	[Bindable(true)]
	public class CostCopyCostUnit : CostOperation
	{
		/// <summary>
		/// Source and target keys mirror each other with a Source or Target prefix. These literal
		/// strings are what stored definitions contain, so changing one breaks matching with
		/// existing entries.
		/// </summary>
		protected static class Names
		{
			public const string CopyCostUnit = "CopyCostUnit";

			public const string SourcePath = "SourcePath";
			public const string SourceStatusPath = "SourceStatusPath";
			public const string SourceCostUnit = "SourceCostUnit";
			public const string SourceCostUnitIsActive = "SourceCostUnitIsActive";
			
			public const string TargetPath = "TargetPath";
			public const string TargetStatusPath = "TargetStatusPath";
			public const string TargetCostUnit = "TargetCostUnit";
			public const string TargetCostUnitIsActive = "TargetCostUnitIsActive";

			public const string CopyOption = "CopyOption";
		}

		[Bindable(true)]
		[PathEditor]
		public string SourcePath()
		{
			return this.Properties.String(Names.SourcePath);
		}

		public CostCopyCostUnit SourcePath(string value)
		{
			this.Properties.String(Names.SourcePath, value);
			return this;
		}

		[Bindable(true)]
		[PathEditor]
		public string SourceStatusPath()
		{
			return this.Properties.String(Names.SourceStatusPath);
		}

		public CostCopyCostUnit SourceStatusPath(string value)
		{
			this.Properties.String(Names.SourceStatusPath, value);
			return this;
		}

		[Bindable(true)]
		[CostUnitEditor]
		public string SourceCostUnit()
		{
			return this.Properties.String(Names.SourceCostUnit);
		}

		public CostCopyCostUnit SourceCostUnit(string value)
		{
			this.Properties.String(Names.SourceCostUnit, value);
			return this;
		}

		[Bindable(true)]
		public bool SourceCostUnitIsActive()
		{
			// BoolOrDefault receives false as its default, and .Value unwraps the result to a
			// plain bool. TargetCostUnitIsActive reads its flag the same way.
			return this.Properties.BoolOrDefault(Names.SourceCostUnitIsActive, false).Value;
		}

		public CostCopyCostUnit SourceCostUnitIsActive(bool value)
		{
			this.Properties.Bool(Names.SourceCostUnitIsActive, value);
			return this;
		}

		[Bindable(true)]
		[PathEditor]
		public string TargetPath()
		{
			return this.Properties.String(Names.TargetPath);
		}

		public CostCopyCostUnit TargetPath(string value)
		{
			this.Properties.String(Names.TargetPath, value);
			return this;
		}

		[Bindable(true)]
		[PathEditor]
		public string TargetStatusPath()
		{
			return this.Properties.String(Names.TargetStatusPath);
		}

		public CostCopyCostUnit TargetStatusPath(string value)
		{
			this.Properties.String(Names.TargetStatusPath, value);
			return this;
		}

		[Bindable(true)]
		[CostUnitEditor]
		public string TargetCostUnit()
		{
			return this.Properties.String(Names.TargetCostUnit);
		}

		public CostCopyCostUnit TargetCostUnit(string value)
		{
			this.Properties.String(Names.TargetCostUnit, value);
			return this;
		}

		[Bindable(true)]
		public bool TargetCostUnitIsActive()
		{
			return this.Properties.BoolOrDefault(Names.TargetCostUnitIsActive, false).Value;
		}

		public CostCopyCostUnit TargetCostUnitIsActive(bool value)
		{
			this.Properties.Bool(Names.TargetCostUnitIsActive, value);
			return this;
		}

		[Bindable(true)]

		public CostCopyCostUnitOption CopyOption()
		{
			// EnumOrDefault falls back to CostCopyCostUnitOption.Default when no copy option is
			// stored.
			return this.Properties.EnumOrDefault(Names.CopyOption, CostCopyCostUnitOption.Default);
		}

		public CostCopyCostUnit CopyOption(CostCopyCostUnitOption copyOption)
		{
			this.Properties.Enum(Names.CopyOption, copyOption);

			return this;
		}

		/// <summary>
		/// CostOperationCollection maps "CopyCostUnit" back to this class, so Names.CopyCostUnit
		/// must keep that value.
		/// </summary>
		public CostCopyCostUnit() : base(Names.CopyCostUnit)
		{
		}

		public CostCopyCostUnit(PropertyCollection properties) : base(properties)
		{
		}
	}
}

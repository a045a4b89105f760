/*
 * List of cost operations whose factory maps each stored property name to its operation class. It
 * covers copying, emptying and assigning cost units, plus four status operations.
 */
using alnevan.galnelio.property;


namespace alnevan.galnelio.hub.definition.directive.cost
{
	public class CostOperationCollection : PropertiedCollection<CostOperation>
	{
		public CostOperationCollection(string name) : base(name, createOperation)
		{
		}

		public CostOperationCollection(PropertyCollection properties) : base(properties, createOperation)
		{
		}

		private static CostOperation createOperation(PropertyCollection properties)
		{
			switch (properties.PropertyName)
			{
				case "CopyCostUnit":
					return new CostCopyCostUnit(properties);
				case "EmptyCostUnit":
					return new CostEmptyCostUnit(properties);
				case "AssignCostUnit":
					return new CostAssignCostUnit(properties);
				case "SetStatus":
					return new CostSetStatus(properties);
				case "ChangeToStatus":
					return new CostChangeToStatus(properties);
				case "PromoteToStatus":
					return new CostPromoteToStatus(properties);
				case "DemoteToStatus":
					return new CostDemoteToStatus(properties);
			}
			// Unknown names give null. A new operation needs both a case here and the same name in
			// its own constructor.
			return null;
		}
	}
}

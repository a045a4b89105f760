/*
 * Holds a list of form definitions and turns each stored sub-collection into the matching concrete
 * form type by its property name.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.form {
	public class FormCollection : PropertiedCollection<Form> {
		/// <summary>
		/// Both constructors hand CreateForm to the base collection as the factory for each item.
		/// </summary>
		public FormCollection(string collectionName) :
			base(
				collectionName,
				CreateForm
			) { }

		public FormCollection(PropertyCollection properties) :
			base(
				properties,
				CreateForm
			) { }

		/// <summary>
		/// Chooses the class by an exact, case-sensitive match on PropertyName. For example, a
		/// sub-collection named "GanttChart" becomes a GanttChart, and "Form" becomes FormInstance
		/// because Form itself is never built here. Any name not listed returns null, so a new form
		/// type needs a case added here.
		/// </summary>
		public static Form CreateForm(PropertyCollection properties) {
			switch (properties.PropertyName) {
				case "App":
					return new App(properties);
				case "BidLeveling":
					return new BidLeveling(properties);
				case "BidAggregates":
					return new BidAggregates(properties);
				case "Form":
					return new FormInstance(properties);
				case "PartitionAction":
					return new PartitionAction(properties);
				case "ProjectAction":
					return new ProjectAction(properties);
				case "CashflowManageLog":
					return new CashflowManageLog(properties);
				case "EarnedValueManageLog":
					return new EarnedValueManageLog(properties);
				case "CopyTo":
					return new CopyTo(properties);
				case "CapitalPlanManageLog":
					return new CapitalPlanManageLog(properties);
				case "PortfolioManage":
					return new PortfolioManage(properties);
				case "FileManagerExtract":
					return new FileManagerExtract(properties);
				case "FileManagerAction":
					return new FileManagerAction(properties);
				case "DesignManagerAction":
					return new DesignManagerAction(properties);
				case "DesignReviewAction":
					return new DesignReviewAction(properties);
				case "ContactsFromGroupAction":
					return new ContactsFromGroupAction(properties);
				case "GanttChart":
					return new GanttChart(properties);
				case "Import":
					return new Import(properties);
				case "DriveUpload":
					return new DriveUpload(properties);
				case "AddQRCode":
					return new AddQRCode(properties);
				case "SubmittalRegistry":
					return new SubmittalRegistry(properties);
				case "AppListMoveAction":
					return new AppListMoveAction(properties);
				case "AssignDomainEntities":
					return new AssignDomainEntities(properties);
				default:
					return null;
			}
		}
	}
}

/*
 * Reads and writes a workflow form as XML after AppResourceLoaderBase handles its own part. The
 * form's parts are a view name, an entity wrapped in a Data element, a ViewResults list and a list
 * of entity definitions. EntityLoader receives this loader's Session, which is supplied through
 * the second constructor or is null through the parameterless one.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.ui;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.workflow.loader
{
	/// <summary>
	/// Generated code for WorkflowForm class.
	/// </summary>
	public class WorkflowFormLoader : AppResourceLoaderBase<WorkflowForm>
	{
		public WorkflowFormLoader() : this(null) { }

		public WorkflowFormLoader(SessionInstance session) : base(WorkflowForm.Xml.WorkflowForm, WorkflowForm.Xml.WorkflowForms, session) { }

		/// <summary>
		/// Fills in the fields of workflowForm with workflowFormXml
		/// </summary>
		/// <param name="workflowFormXml"></param>
		/// <param name="workflowForm"></param>
		protected override void createFromXml(XElement workflowFormXml, WorkflowForm workflowForm)
		{
			base.createFromXml(workflowFormXml, workflowForm);

			// # # -=UDTHE=- Start CreateFromXml.
			workflowForm.View = workflowFormXml.GetString(WorkflowForm.Xml.View);
			
			XElement dataXml = workflowFormXml.Element(WorkflowForm.Xml.Data);
			if (dataXml != null)
			{
				// If Data is present without an Entity child, entityXml is null and is still
				// handed to EntityLoader.
				XElement entityXml = dataXml.Element(WorkflowForm.Xml.Entity);
				EntityLoader entityLoader = new EntityLoader(this.Session);
				workflowForm.Data = entityLoader.CreateFromXml(entityXml);
			}

			XElement viewResultsXml = workflowFormXml.Element(WorkflowForm.Xml.ViewResults);
			if (viewResultsXml != null)
			{
				ViewResultLoader viewResultLoader = new ViewResultLoader();
				// ViewResults is replaced with a fresh list, and then only direct ViewResult
				// children are added, in document order.
				workflowForm.ViewResults = new List<ViewResult>();

				foreach (XElement viewResultXml in viewResultsXml.Elements(ViewResult.Xml.ViewResult))
				{
					workflowForm.ViewResults.Add(viewResultLoader.CreateFromXml(viewResultXml));
				}
			}

			XElement entityDefsXml = workflowFormXml.Element(WorkflowForm.Xml.EntityDefs);
			if (entityDefsXml != null)
			{
				EntityDefLoader entityDefLoader = new EntityDefLoader();
				workflowForm.EntityDefs = entityDefLoader.CreateListFromXml(entityDefsXml).ToList();
			}
			// # # -=UDTHE=- End CreateFromXml.
		}

		/// <summary>
		/// Fills in workflowFormXml with values from its corresponding WorkflowForm instance.
		/// </summary> 
		/// <param name="workflowForm"></param>
		/// <param name="workflowFormXml"></param>
		protected override void createXml(WorkflowForm workflowForm, XElement workflowFormXml)
		{
			base.createXml(workflowForm, workflowFormXml);

			// # # -=UDTHE=- Start CreateXml.
			workflowFormXml.SetValue(WorkflowForm.Xml.View, workflowForm.View);
			// Data is written as a Data element holding the entity element, which is the nesting
			// createFromXml expects.
			if (workflowForm.Data != null)
			{
				EntityLoader entityLoader = new EntityLoader(this.Session);
				XElement entityXml = entityLoader.CreateXml(workflowForm.Data);
				XElement dataXml = new XElement(WorkflowForm.Xml.Data, entityXml);
				workflowFormXml.Add(dataXml);
			}

			// ViewResults is written whenever the list is non-null. An empty list therefore still
			// yields an empty ViewResults element, which reads back as an empty list.
			if (workflowForm.ViewResults != null)
			{
				ViewResultLoader viewResultLoader = new ViewResultLoader();
				XElement viewResultsXml = new XElement(WorkflowForm.Xml.ViewResults);

				foreach (ViewResult viewResult in workflowForm.ViewResults)
				{
					viewResultsXml.Add(viewResultLoader.CreateXml(viewResult));
				}
				workflowFormXml.Add(viewResultsXml);
			}

			// EntityDefs goes through EntityDefLoader's list wrapper, which is the same shape
			// createFromXml reads with CreateListFromXml.
			if (workflowForm.EntityDefs != null)
			{
				EntityDefLoader entityDefLoader = new EntityDefLoader();
				workflowFormXml.Add(entityDefLoader.CreateListXml(workflowForm.EntityDefs));
			}
			// # # -=UDTHE=- End CreateXml.
		}
	}
}

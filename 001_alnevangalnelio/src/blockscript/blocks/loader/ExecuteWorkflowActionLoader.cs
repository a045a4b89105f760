/*
 * Serializes an ExecuteWorkflowAction block: a WorkflowAction string plus a PostAction whose
 * conversion is delegated to an ActionLoader under the PostAction name. After the base loader's
 * pass, each direction handles WorkflowAction first and then the post action.
 */
using alnevan.galnelio.blockscript.blocks;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.data;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.ui.action;
using alnevan.galnelio.ui.action.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.blockscript.blocks.loader
{
	public class ExecuteWorkflowActionLoader : BlockLoader
	{
		public static class ExecuteWorkflowActionXml
		{
			public const string ExecuteWorkflowAction = "ExecuteWorkflowAction";
			public const string ExecuteWorkflowActions = "ExecuteWorkflowAction";
			public const string WorkflowAction = "WorkflowAction";
			public const string PostAction = "PostAction";
			
		}

		public ExecuteWorkflowActionLoader() : base(ExecuteWorkflowActionXml.ExecuteWorkflowAction, ExecuteWorkflowActionXml.ExecuteWorkflowActions)
		{
		}

		protected override void createFromXml(XElement blockXml, Block block)
		{
			base.createFromXml(blockXml, block);

			(block as ExecuteWorkflowAction).WorkflowAction = blockXml.GetString(ExecuteWorkflowActionXml.WorkflowAction);
			var newBlock = block as ExecuteWorkflowAction;
			// A fresh ActionLoader is built on each call, and CreateFromParentXml looks up the
			// action beneath the block element by the PostAction name.
			var actionLoader = new ActionLoader();
			newBlock.PostAction = actionLoader.CreateFromParentXml(blockXml, ExecuteWorkflowActionXml.PostAction);
		}

		protected override void createXml(Block block, XElement blockXml)
		{
			base.createXml(block, blockXml);

			var newBlock = block as ExecuteWorkflowAction;
			blockXml.SetValue(ExecuteWorkflowActionXml.WorkflowAction, newBlock.WorkflowAction);
			var actionLoader = new ActionLoader();
			// The PostAction name passed here must match the one used when reading, or a saved
			// post action would not be found on load.
			actionLoader.CreateInParentXml(blockXml, newBlock.PostAction, ExecuteWorkflowActionXml.PostAction);
		}

		protected override Block createNew(XElement appResourceXml)
		{
			return new ExecuteWorkflowAction();
		}
	}
}

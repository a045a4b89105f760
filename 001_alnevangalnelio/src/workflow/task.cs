/*
 * WorkflowTask holds a task's key, its workflow context and form, and three labels;
 * WorkflowTaskAttribute holds string constants equal to the names of WorkflowTask's context, form
 * and label properties.
 */
using alnevan.galnelio.entity;

namespace alnevan.galnelio.workflow
{
	public class WorkflowTask
	{
		private EntityKey _key;
		private WorkflowContext _workflowContext;
		private WorkflowForm _workflowForm;
		private string _shortLabel;
		private string _longLabel;
		private string _detailLabel;

		public EntityKey Key
		{
			get { return _key; }
			set { _key = value; }
		}

		public WorkflowContext WorkflowContext
		{
			get { return _workflowContext; }
			set { _workflowContext = value;}
		}

		public WorkflowForm WorkflowForm
		{
			get { return _workflowForm; }
			set { _workflowForm = value; }
		}

		public string ShortLabel
		{
			get { return _shortLabel; }
			set { _shortLabel = value; }
		}

		public string LongLabel
		{
			get { return _longLabel; }
			set { _longLabel = value; }
		}

		public string DetailLabel
		{
			get { return _detailLabel; }
			set { _detailLabel = value; }
		}

		public WorkflowTask()
		{
			// The default constructor always gives the task a new EntityKey, so Key is only null
			// if it is set that way later.
			Key = new EntityKey();
		}

		public WorkflowTask(EntityKey key)
		{
			// The given key is stored as passed, with no null check.
			Key = key;
		}
	}

	public class WorkflowTaskAttribute
	{
		public const string ShortLabel = "ShortLabel";
		public const string LongLabel = "LongLabel";
		public const string DetailLabel = "DetailLabel";
		public const string WorkflowContext = "WorkflowContext";
		public const string WorkflowForm = "WorkflowForm";
	}
}

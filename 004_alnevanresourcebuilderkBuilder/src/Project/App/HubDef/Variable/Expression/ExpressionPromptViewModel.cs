using alnevan.galnelio.hub.definition.variable;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Shell;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Variable.Expression
{
	/// <summary>
	/// Dialog that builds an expression string from typed text and inserted brace-wrapped tokens.
	/// </summary>
	public class ExpressionPromptViewModel : PromptViewModel
	{
		#region Fields
		private ViewModel _parentViewModel;

		// This is used to capture spaces since the spaces are being dropped
		// during databinding
		private StringBuilder _builder;
		#endregion

		#region Properties

		// Allow user to type spaces within tags, but don't show it
		// in the user's text they edit
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string HiddenInput
		{
			get
			{
				// A null Input gives a null display text instead of an empty string.
				if (Input == null)
					return null;

				if (_builder == null)
					_builder = new StringBuilder();

				try
				{
					_builder.Append(Input);
					for (var i = Input.Length; i > 0; i--)
					{
						_builder.Insert(i, '\u200b');
					}
					return _builder.ToString();
				}
				finally
				{
					// The shared builder is emptied even if building fails, so the next read does
					// not start with old text.
					_builder.Clear();
				}
			}
			set
			{
				// Strips every zero-width space, so Input holds only the visible characters.
				Input = value?.Replace("\u200b", string.Empty);
			}
		}
		#endregion

		#region Constructors
		public ExpressionPromptViewModel(ViewModel parent)
		{
			_parentViewModel = parent;
		}
		#endregion

		#region Public Methods
		public void Variable()
		{
			// Offers the variables of the nearest HubDef ancestor other than the one being edited,
			// so a variable cannot refer to itself; without such an ancestor the list is empty.
			var viewModel = new PromptSelectionViewModel<string>(
				_parentViewModel.GetThisOrAncestorViewModel<HubDefViewModel>(int.MaxValue)?.VariablesList?.Where(v => v != _parentViewModel.Name) ?? System.Linq.Enumerable.Empty<string>()
			);

			var shell = Caliburn.Micro.IoC.Get<Shell.ShellViewModel>();

			shell.ShowInput("Variables",
				"Select variable:", "Variable required", null, viewModel);

			if (viewModel.Accepted)
			{
				// This is a calculated variable. The engine expects you to use either
				// variable or pathvariable, but they should be used in exactly the
				// same.
				Input = Input + "{variable:" + viewModel.SelectedItem + "}";
				// Input is changed directly, so the displayed text has to be refreshed by hand.
				NotifyOfPropertyChange("HiddenInput");
			}
		}

		public void PathVariable()
		{
			var viewModel = new PromptSelectionViewModel<string>(
				_parentViewModel.GetThisOrAncestorViewModel<HubDefViewModel>(int.MaxValue)?.VariablesList?.Where(v => v != _parentViewModel.Name) ?? System.Linq.Enumerable.Empty<string>()
			);

			var shell = Caliburn.Micro.IoC.Get<Shell.ShellViewModel>();

			shell.ShowInput("Variables",
				"Select variable:", "Variable required", null, viewModel);

			if (viewModel.Accepted)
			{
				// This is a path-based variable. The engine expects you to use either
				// variable or pathvariable, but they should be used in exactly the
				// same.
				Input = Input + "{pathvariable:" + viewModel.SelectedItem + "}";
				NotifyOfPropertyChange("HiddenInput");
			}
		}

		public void Path()
		{
			var viewModel = new PathPromptViewModel(_parentViewModel);

			var shell = Caliburn.Micro.IoC.Get<Shell.ShellViewModel>();

			shell.ShowInput("Path",
				"Select path:", "Path required", null, viewModel);

			if (viewModel.Accepted)
			{
				// The picked path is wrapped in braces with no prefix, unlike the other tokens.
				Input = Input + "{" + viewModel.Input + "}";
				NotifyOfPropertyChange("HiddenInput");
			}
		}

		public void Contact()
		{
			var viewModel = new PromptSelectionViewModel<string>(
				new string[] { "Current", "Current Id" }
			);

			var shell = Caliburn.Micro.IoC.Get<Shell.ShellViewModel>();

			shell.ShowInput("Contact",
				"Select contact type:", "Contact type required", null, viewModel);

			if (viewModel.Accepted)
			{
				// Spaces are removed and letters lowered, so "Current Id" becomes "currentid".
				var dateType = viewModel.SelectedItem.Replace(" ", string.Empty).ToLower();
				Input = Input + "{contact:" + dateType + "}";
				NotifyOfPropertyChange("HiddenInput");
			}
		}

		public void Date()
		{
			var viewModel = new PromptSelectionViewModel<string>(
				new string[] { "Current", "User Current" }
			);

			var shell = Caliburn.Micro.IoC.Get<Shell.ShellViewModel>();

			shell.ShowInput("Date",
				"Select date type:", "Date type required", null, viewModel);

			if (viewModel.Accepted)
			{
				// "User Current" becomes the token {date:usercurrent}.
				var dateType = viewModel.SelectedItem.Replace(" ", string.Empty).ToLower();
				Input = Input + "{date:" + dateType + "}";
				NotifyOfPropertyChange("HiddenInput");
			}
		}

		public void Text()
		{
			// Inserts a line-break token instead of a real newline.
			Input = Input + "{text:newline}";
			NotifyOfPropertyChange("HiddenInput");
		}

		public override void OK()
		{
			Accepted = true;

			// Close dialog and output boolean flag indicating successful result
			TryClose(true);
		}
		#endregion
	}
}

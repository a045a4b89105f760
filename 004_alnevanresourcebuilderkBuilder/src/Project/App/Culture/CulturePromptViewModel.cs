/*
 * Backs a culture-choosing prompt by offering the shared, display-name-sorted list of neutral
 * cultures; picking a culture copies its name into the prompt's Input.
 */
using System.Collections.Generic;
using System.Globalization;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Culture {
	public class CulturePromptViewModel : Shell.PromptViewModel {

		private CultureInfo _culture = null;

		public IEnumerable<CultureInfo> Cultures {
			get { return CultureViewModel.CultureInfos; }
		}

		public CultureInfo SelectedCulture {
			get { return _culture; }
			set {
				_culture = value;
				Input = value.Name;
			}
		}
	}
}

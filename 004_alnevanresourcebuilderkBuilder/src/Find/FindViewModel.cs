/*
 * Find results tool pane, docked at the bottom and not reopened when the application starts. It
 * owns the Items collection and keeps its title in step with the number of hits.
 */
using Caliburn.Micro;
using Gemini.Framework;
using Gemini.Framework.Services;
using System.ComponentModel.Composition;

namespace alnevan.resourcebuilder.kBuilder.Find
{
    [Export]

    public class FindViewModel : Tool
    {
        private bool _isFinding;
        public override PaneLocation PreferredLocation => PaneLocation.Bottom;

        public override bool ShouldReopenOnStart => false;

        /// <summary>
        /// Raises a change only when the flag actually flips.
        /// </summary>
        public bool IsFinding
        {
            get { return _isFinding; }
            set
            {
                if (_isFinding != value)
                {
                    _isFinding = value;
                    NotifyOfPropertyChange(nameof(IsFinding));
                }
            }
        }

        public BindableCollection<FindItem> Items { get; }

        public FindViewModel()
        {
            DisplayName = "Find";
            Items = new BindableCollection<FindItem>();
            // Subscribed once at construction; Items is never replaced, so this handler stays
            // attached for the pane's lifetime.
            Items.CollectionChanged += OnItemsChanged;
        }

        private void OnItemsChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // With three hits the title reads "Find (3)", and after clearing it reads "Find (0)";
            // it stays plain "Find" until the first change.
            DisplayName = $"Find ({Items.Count})";
        }
    }
}

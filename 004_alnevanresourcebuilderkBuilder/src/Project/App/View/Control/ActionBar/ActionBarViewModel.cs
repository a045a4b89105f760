/*
 * Holds the action bar's children: a grid-lines action that stays for the whole initialized
 * lifetime and a swappable set of current actions. GridLinesAction is created once in the
 * constructor, added to Children on initialize and removed on uninitialize.
 */
using System.ComponentModel;
using Caliburn.Micro;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Project.App.View.Control.Actions;

namespace alnevan.resourcebuilder.kBuilder.Project.App.View.Control.ActionBar
{
    public class ActionBarViewModel : ViewModel
    {
        private ViewModel _currentActions;

        [ReadOnly(true)]
        public override string Name
        {
            get => "Action Bar";
            // The name is fixed, and any assignment is ignored.
            set { }
        }

        public GridLinesActionViewModel GridLinesAction { get; private set; }

        public ViewModel CurrentActions
        {
            get => _currentActions;
            set
            {
                if (_currentActions != value)
                {
                    // The previous actions leave Children before the new ones join, so at most one
                    // current-actions entry is ever a child; assigning null simply clears it.
                    if (_currentActions != null)
                    {
                        Children.Remove(_currentActions);
                    }
                    _currentActions = value;
                    if (_currentActions != null)
                    {
                        Children.Add(_currentActions);
                    }
                    NotifyOfPropertyChange("CurrentActions");
                }
            }
        }

        public ActionBarViewModel()
        {
            GridLinesAction = new GridLinesActionViewModel();
        }

        protected override void OnInitializeViewModel()
        {
            Children.Add(GridLinesAction);
            
            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            Children.Remove(GridLinesAction);
            
            base.OnUninitializeViewModel();
        }
    }
}

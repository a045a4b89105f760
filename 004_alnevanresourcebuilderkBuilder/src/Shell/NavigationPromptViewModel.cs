/*
 * Wizard-style conductor that shows a fixed list of child steps one at a time. The constructor
 * attaches the wizard to its parent and the steps to its Children. OnInitialize activates the
 * first step, and MovePrevious and MoveNext change _currentIndex, set the slide direction and
 * activate the step at that index. Steps join in through optional interfaces: IOnNavigationMove
 * can veto a move, ICanNavigationMoveNext gates moving forward and is watched for changes, and
 * IFinishNavigation can end the wizard early and receives BeforeFinish and Finish calls. Finishing
 * closes the prompt, and closing detaches the wizard from its parent.
 */
using System;
using System.Linq;
using MahApps.Metro.Controls;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Services;

namespace alnevan.resourcebuilder.kBuilder.Shell
{
    public class NavigationPromptViewModel : ConductorViewModel
    {
        /// <summary>
        /// Index of the active step in Children. It stays in range only while MovePrevious is
        /// called when CanMovePrevious is true and the list of steps is not shortened.
        /// </summary>
        private int _currentIndex = 0;
        private string _title = "[Default Title]";
        private string _movePreviousText;
        private string _moveNextText;
        private TransitionType _transition;

        public override string Name
        {
            // The name is fixed, and assignments are ignored.
            get => "NavigationPromptViewModel";
            set { }
        }

        public string Title
        {
            get => _title;
            set
            {
                _title = value;
                NotifyOfPropertyChange(nameof(Title));
            }
        }

        public string MovePreviousText
        {
            get => _movePreviousText;
            set
            {
                if (_movePreviousText != value)
                {
                    _movePreviousText = value;
                    NotifyOfPropertyChange(nameof(MovePreviousText));
                }
            }
        }

        public string MoveNextText
        {
            get => _moveNextText;
            set
            {
                if (_moveNextText != value)
                {
                    _moveNextText = value;
                    NotifyOfPropertyChange(nameof(MoveNextText));
                }
            }
        }

        public TransitionType Transition
        {
            get => _transition;
            set
            {
                if (_transition != value)
                {
                    _transition = value;
                    NotifyOfPropertyChange(nameof(Transition));
                }
            }
        }

        public bool CanMovePrevious
        {
            get { return _currentIndex > 0; }
        }

        public bool CanMoveNext
        {
            get
            {
                // Reading this property also sets MoveNextText, so the label changes only when
                // something reads CanMoveNext, for example after the notifications raised below.
                var finishViewModel = ActiveItem as IFinishNavigation;

                // With 3 steps at index 1, the label is Next unless that step's FinishNavigation
                // returns true; at index 2 it is always Finish.
                if (_currentIndex < Children.Count - 1
                    && (finishViewModel == null || !finishViewModel.FinishNavigation()))
                {
                    MoveNextText = "Next";
                }
                else
                {
                    MoveNextText = "Finish";
                }

                var canNavigationMoveNextViewModel = ActiveItem as ICanNavigationMoveNext;
                // A step that lacks ICanNavigationMoveNext never blocks moving forward.
                return canNavigationMoveNextViewModel == null || canNavigationMoveNextViewModel.CanNavigationMoveNext;
            }
        }

        /// <summary>
        /// Writes are ignored, so the wizard's dirty state always comes from the base getter; the
        /// same holds for IsChildrenDirty below.
        /// </summary>
        public override bool IsDirty
        {
            get { return base.IsDirty; }
            set
            {
            }
        }

        protected override bool IsChildrenDirty
        {
            get { return base.IsChildrenDirty; }
            set
            {
            }
        }
            
        public NavigationPromptViewModel(alnevan.resourcebuilder.kBuilder.Core.ViewModel parentViewModel, params ViewModel[] viewModels)
        {
            // At least one step is required, because OnInitialize indexes Children at 0.
            if (viewModels == null || !viewModels.Any())
            {
                throw new ArgumentException("viewModels");
            }

            // parentViewModel must not be null. The wizard joins the parent before its steps join
            // it, inside one AppOpening scope, and OnDeactivate reverses the first step in a
            // matching scope.
            using (new ApplicationService.AppOpening())
            {
                parentViewModel.Children.Add(this);
                Children.AddRange(viewModels);
            }
        }

        protected override void OnInitialize()
        {
            // The first step is activated through ActivateViewModel so that changes to its
            // CanNavigationMoveNext are watched from the start.
            ActivateViewModel(Children[_currentIndex]);

            MovePreviousText = "Previous";

            base.OnInitialize();
        }

        protected override void OnDeactivate(bool close)
        {
            // Only a real close detaches the wizard from its parent; a plain deactivation leaves
            // it in the parent's Children.
            if (close)
            {
                using (new ApplicationService.AppOpening())
                {
                    ParentViewModel.Children.Remove(this);
                }
            }

            base.OnDeactivate(close);
        }

        public void MovePrevious()
        {
            var moveViewModel = ActiveItem as IOnNavigationMove;

            if (moveViewModel != null)
            {
                // A false result cancels the move and keeps the current step active.
                if (!moveViewModel.OnMovePrevious())
                    return;
            }

            // Going back slides to the right, and going forward slides to the left.
            Transition = TransitionType.Right;

            // Precondition: _currentIndex > 0, as CanMovePrevious reports; at index 0 the
            // decrement would index Children at -1.
            ActivateViewModel(Children[--_currentIndex]);

            // Both guards depend on the index, so bindings are told to read them again.
            NotifyOfPropertyChange(() => CanMovePrevious);
            NotifyOfPropertyChange(() => CanMoveNext);
        }

        public void MoveNext()
        {
            var moveViewModel = ActiveItem as IOnNavigationMove;

            if (moveViewModel != null)
            {
                if (!moveViewModel.OnMoveNext())
                    return;
            }

            Transition = TransitionType.Left;
            var finishViewModel = ActiveItem as IFinishNavigation;

            // The wizard finishes on the last step, or on an earlier step whose FinishNavigation
            // returns true. For example, with 4 steps at index 1 and FinishNavigation true, steps
            // enumerated after index 1 get neither BeforeFinish nor Finish.
            if (_currentIndex == Children.Count - 1
                || (finishViewModel != null && finishViewModel.FinishNavigation()))
            {
                // First pass: each finishing step up to the stopping point must agree in
                // BeforeFinish; one false aborts the finish and leaves the wizard open on the
                // current step.
                foreach (var child in this.GetChildren<IFinishNavigation>())
                {
                    if (!child.BeforeFinish())
                        return;

                    if (child == finishViewModel && finishViewModel != null && finishViewModel.FinishNavigation())
                        break;
                }

                // Second pass: Finish runs only after every BeforeFinish check has passed, over
                // the same steps, and then the wizard closes with a true result.
                foreach (var child in this.GetChildren<IFinishNavigation>())
                {
                    child.Finish();

                    if (child == finishViewModel && finishViewModel != null && finishViewModel.FinishNavigation())
                        break;
                }

                TryClose(true);
            }
            else
            {
                ActivateViewModel(Children[++_currentIndex]);

                NotifyOfPropertyChange(() => CanMovePrevious);
                NotifyOfPropertyChange(() => CanMoveNext);
            }
        }

        /// <summary>
        /// Adding or removing steps changes Children.Count, which both guards depend on.
        /// </summary>
        protected override void OnChildrenChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            base.OnChildrenChanged(e);

            NotifyOfPropertyChange(() => CanMovePrevious);
            NotifyOfPropertyChange(() => CanMoveNext);
        }

        private void ActivateViewModel(IViewModel viewModel)
        {
            // The handler moves from the old step to the new one, so only the active step's
            // changes refresh the forward button and no subscription is left on an inactive step.
            if (ActiveItem != null && ActiveItem is ICanNavigationMoveNext)
            {
                (ActiveItem as System.ComponentModel.INotifyPropertyChanged).PropertyChanged -= OnViewModelPropertyChanged;
            }

            ActivateItem(viewModel);

            if (viewModel is ICanNavigationMoveNext)
            {
                (viewModel as System.ComponentModel.INotifyPropertyChanged).PropertyChanged += OnViewModelPropertyChanged;
            }
        }

        private void OnViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Other property changes on the step are ignored.
            if (e.PropertyName == nameof(ICanNavigationMoveNext.CanNavigationMoveNext))
            {
                NotifyOfPropertyChange(() => CanMoveNext);
            }
        }
    }
}

/*
 * Tests for the parameter value view models. They check that the static Create factory returns the
 * view model type matching the parameter value, carries its value and name across, and tells the
 * provider about edits. They also check that validity depends on AllowNull and on whether a value
 * is set, and how lookup and entity parameters behave after their keys are loaded. Two
 * IParameterValuesProvider implementations drive the loads: one adds fixed keys at once and counts
 * change notices, and the other returns a task that is already cancelled.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using alnevan.galnelio.reporting.parametervalues;
using alnevan.reporting.ParameterValues;
using Xunit;

namespace Program.Tests.reporting
{
    public class ParameterValueViewModelTests
    {
        /// <summary>
        /// Counts the edits the prompt is told about; like the parameters prompt, it loads a lookup
        /// list's keys into Values and then calls back.
        /// </summary>
        private sealed class CountingProvider : IParameterValuesProvider
        {
            public int Changes { get; private set; }

            /// <summary>
            /// Defaults to an empty array, so a provider made without keys adds nothing to a
            /// lookup.
            /// </summary>
            public string[] LookupKeys { get; init; } = Array.Empty<string>();

            public Task RefreshParameterValues(DataStoreParameterValueViewModel dataStoreParameterValueViewModel, CancellationToken cancellationToken, long[] entityIds = null, Action onCompletion = null)
            {
                // Only lookup view models get keys and the completion callback; any other view
                // model gets a completed task and no callback.
                if (dataStoreParameterValueViewModel is LookupDataStoreParameterValueViewModel lookup)
                {
                    foreach (var key in LookupKeys)
                    {
                        lookup.Values.Add(key);
                    }
                    // The keys are added and the callback runs before the task is returned, so the
                    // tests can read LookupValues right after Create without awaiting.
                    onCompletion?.Invoke();
                }
                return Task.CompletedTask;
            }

            public void OnParameterValueChanged()
            {
                Changes++;
            }
        }

        /// <summary>
        /// A load that is cancelled before it ends.
        /// </summary>
        private sealed class CancelledProvider : IParameterValuesProvider
        {
            public Task RefreshParameterValues(DataStoreParameterValueViewModel dataStoreParameterValueViewModel, CancellationToken cancellationToken, long[] entityIds = null, Action onCompletion = null)
            {
                // Task.FromCanceled needs a token that is already cancelled, so the returned task
                // is in the Canceled state and onCompletion is never called.
                return Task.FromCanceled(new CancellationToken(true));
            }

            public void OnParameterValueChanged()
            {
            }
        }

        [Fact]
        public void CreateBuildsTheViewModelForEachParameterTypeAndHandsItsValueOn()
        {
            var provider = new CountingProvider();
            var text = new TextDataStoreParameterValue().Value("North");
            text.Name("Region");
            var number = new DoubleDataStoreParameterValue().Value(2.5);

            // Assert.IsType checks the type and returns the object already cast.
            var textViewModel = Assert.IsType<TextDataStoreParameterValueViewModel>(DataStoreParameterValueViewModel.Create(provider, text));
            var numberViewModel = Assert.IsType<DoubleDataStoreParameterValueViewModel>(DataStoreParameterValueViewModel.Create(provider, number));

            Assert.Equal("North", textViewModel.Value);
            Assert.Equal("Region", textViewModel.Label);
            Assert.Equal(2.5, numberViewModel.Value);

            textViewModel.Value = "South";
            // This assigns 2.5 again, the value the number already holds; with Changes expected to
            // be 1 below, only the text edit from North to South counts as a change.
            numberViewModel.Value = 2.5;

            Assert.Equal("South", text.Value());
            Assert.Equal(1, provider.Changes);
        }

        [Fact]
        public void ARequiredValueIsInvalidUntilItIsSet()
        {
            // A new bool parameter value has nothing set, so it starts invalid while AllowNull is
            // false.
            var viewModel = (BoolDataStoreParameterValueViewModel)DataStoreParameterValueViewModel.Create(new CountingProvider(), new BoolDataStoreParameterValue());

            Assert.False(viewModel.IsValid);
            viewModel.AllowNull = true;
            Assert.True(viewModel.IsValid);
            viewModel.AllowNull = false;
            // Setting false counts as having a value, so validity follows whether a value is
            // present, not whether it is true.
            viewModel.Value = false;
            Assert.True(viewModel.IsValid);
        }

        [Fact]
        public void CreateRefusesAMissingParameterValue()
        {
            // Create is expected to throw InvalidOperationException for a null parameter value,
            // not ArgumentNullException.
            Assert.Throws<InvalidOperationException>(() => DataStoreParameterValueViewModel.Create(new CountingProvider(), null));
        }

        [Fact]
        public void ALookupParameterOffersTheLoadedKeysAndShowsItsSavedKeyAsPicked()
        {
            // The saved value "South" is one of the three loaded keys, so it shows up as the one
            // selected item.
            var lookup = (LookupDataStoreParameterValueViewModel)DataStoreParameterValueViewModel.Create(new CountingProvider { LookupKeys = new[] { "North", "South", "West" } }, new LookupDataStoreParameterValue().LookupList("Regions").Value("South"));

            Assert.Equal(new[] { "North", "South", "West" }, lookup.LookupValues.Select(v => v.KeyValue));
            Assert.Equal("South", Assert.Single(lookup.SelectedValues).KeyValue);

            // Picking the item at index 2 ("West") replaces Value with that key.
            lookup.AddSelectedItemCommand.Execute(lookup.LookupValues[2]);

            Assert.Equal("West", lookup.Value);
        }

        [Fact]
        public void AMultiKeyLookupDefaultKeepsEveryKeyOnceAlsoWhenItsListIsChanged()
        {
            // As the report's parameters prompt builds it: the default is set before the view
            // model is made, the mode in its initializer.
            var parameterValue = new LookupDataStoreParameterValue();
            parameterValue.IsMultiValue(true);
            parameterValue.LookupList("Regions");
            parameterValue.Value("North,West");

            var lookup = new LookupDataStoreParameterValueViewModel(new CountingProvider { LookupKeys = new[] { "North", "South", "West" } }, parameterValue) { IsOneToOne = false };

            // The stored "North,West" is split at the comma into two picked keys, kept in stored
            // order.
            Assert.Equal(new[] { "North", "West" }, lookup.SelectedValues.Select(v => v.KeyValue));
            Assert.Equal("North,West", lookup.Value);

            // Changing the list loads the keys again; each stored key stays picked once.
            lookup.LookupList = "Areas";

            // The reload adds the same keys again; if the picks were added again too, Value would
            // read "North,North,West,West" or something similar instead of "North,West".
            Assert.Equal("North,West", lookup.Value);
        }

        [Fact]
        public void AnEntityParameterIsNoLongerBusyAfterACancelledLoad()
        {
            var entity = new EntityDataStoreParameterValueViewModel(new CancelledProvider());

            // The test expects this assignment to start a refresh; the refresh's cancelled task
            // must still leave IsBusy false.
            entity.EntityDef = "Candidate";

            Assert.False(entity.IsBusy);
        }
    }
}

/*
 * Declares what a parameter value view model calls: an async refresh of its values, and a
 * notification that a value changed.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace alnevan.reporting.ParameterValues
{
    public interface IParameterValuesProvider
    {
        Task RefreshParameterValues(DataStoreParameterValueViewModel dataStoreParameterValueViewModel, CancellationToken cancellationToken, long[] entityIds = null, Action onCompletion = null);
        void OnParameterValueChanged();
    }
}

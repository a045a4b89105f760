/*
 * Thread-bound context that holds an IConditionEvaluationProvider and passes each IsTrue check for
 * permission, contact and company conditions straight to it. Disposing the context also disposes
 * the provider.
 */
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.threading;

namespace alnevan.galnelio.hub.condition
{
    public class ConditionEvaluationContext : ThreadContext<ConditionEvaluationContext>
    {
        private IConditionEvaluationProvider _conditionEvaluationProvider;
        
        public ConditionEvaluationContext(IConditionEvaluationProvider conditionEvaluationProvider) : base(true)
        {
            _conditionEvaluationProvider = conditionEvaluationProvider;
        }

        public bool IsTrue(EntityData entityData, PermissionCondition permissionCondition)
        {
            return _conditionEvaluationProvider.IsTrue(entityData, permissionCondition);
        }
        
        public bool IsTrue(ContactCondition contactCondition)
        {
            return _conditionEvaluationProvider.IsTrue(contactCondition);
        }
        
        public bool IsTrue(CompanyCondition companyCondition)
        {
            return _conditionEvaluationProvider.IsTrue(companyCondition);
        }

        /// <summary>
        /// The base disposal runs first, and then the provider is disposed and cleared. Any IsTrue
        /// call after disposal throws NullReferenceException.
        /// </summary>
        protected override void disposing()
        {
            base.disposing();
            
            _conditionEvaluationProvider?.Dispose();
            _conditionEvaluationProvider = null;
        }
    }
}

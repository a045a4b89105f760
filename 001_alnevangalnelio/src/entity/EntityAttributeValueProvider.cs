/*
 * Observer contracts, where a provider adds and removes observers that receive
 * EntityAttributeValueChangedArgs through OnValueChanged.
 */
namespace alnevan.galnelio.entity
{
    public interface IEntityAttributeValueProvider
    {
        #region Methods...
        void AddValueObserver(IEntityAttributeValueObserver valueObserver);
        void RemoveValueObserver(IEntityAttributeValueObserver valueObserver);
        #endregion
    }

    public interface IEntityAttributeValueObserver
    {
        #region Methods...
        void OnValueChanged(EntityAttributeValueChangedArgs args);
        #endregion
    }
}

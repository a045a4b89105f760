/*
 * Small settings record for a Recurrence that holds only the transaction mode, stored as an enum
 * value under the "TransactionMode" key of its PropertyCollection.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.App.recurrence
{
    [Bindable(true)]
    public class RecurrenceInternal : Propertied
    {
        #region Names

        public static class Names
        {
            public const string TransactionMode = "TransactionMode";
        }

        #endregion
        public enum TransactionModeType
        {
            Auto,
            Manual
        }

        [Bindable(true)]
        [ActorsEditor(ActorsEditorAttribute.DefaultActor.Everyone)]
        public TransactionModeType TransactionMode()
        {
            // An absent value reads as Auto, so a freshly created node behaves as automatic
            // transaction mode.
            return Properties.EnumOrDefault<TransactionModeType>(RecurrenceInternal.Names.TransactionMode,
                TransactionModeType.Auto);
        }

        public RecurrenceInternal TransactionMode(TransactionModeType mode)
        {
            Properties.Enum<TransactionModeType>(RecurrenceInternal.Names.TransactionMode, mode);
            return this;
        }

        public RecurrenceInternal()
            : base("TransactionMode")
        {
        }

        public RecurrenceInternal(PropertyCollection properties)
            : base(properties)
        {
        }

        #region Overrides

        /// <summary>
        /// There are no child wrappers to rebuild, so nothing needs to happen when the properties
        /// are replaced.
        /// </summary>
        protected override void onPropertiesSet()
        {
        }

        #endregion
        public static RecurrenceInternal Create(PropertyCollection properties)
        {
            return new RecurrenceInternal(properties);
        }
    };
}

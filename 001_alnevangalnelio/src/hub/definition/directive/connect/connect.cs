/*
 * Defines connect operations, each a property-collection wrapper named by its parameterless
 * constructor. ConnectOperationCollection turns stored nodes back into operation objects by name.
 * ConnectPush carries target partition, entity definition and hub paths plus a ShouldSync flag,
 * and ConnectSync carries only a target partition path. The two event operations each carry an
 * event path, and ConnectGetTargetPartitionId has no settings. The names the constructors use must
 * match the collection's switch for a stored operation to come back as the same class.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive.connect
{
    [Bindable(true)]
    public class ConnectGetTargetPartitionId : ConnectOperation
    {
        /// <summary>
        /// Its node name equals the collection's GetTargetPartitionId case, so a stored instance is
        /// rebuilt as this class.
        /// </summary>
        public ConnectGetTargetPartitionId()
            : base(Names.GetTargetPartitionId)
        {

        }

        public ConnectGetTargetPartitionId(PropertyCollection properties)
            : base(properties)
        {

        }

        protected static class Names
        {
            public const String GetTargetPartitionId= "GetTargetPartitionId";
        }
    }

    /// <summary>
    /// Abstract base so that the collection can hold every operation type; it adds nothing to
    /// Propertied.
    /// </summary>
    public abstract class ConnectOperation : Propertied
    {
        public ConnectOperation(String name) : base(name)
        {
        }

        public ConnectOperation(PropertyCollection properties) : base(properties)
        {
        }
    }

    public class ConnectOperationCollection : PropertiedCollection<ConnectOperation>
    {
        public ConnectOperationCollection(String name)
            : base(name, createOperation)
        {

        }

        public ConnectOperationCollection(PropertyCollection properties)
            : base(properties, createOperation)
        {

        }

        /// <summary>
        /// Picks the class by the node's PropertyName. For example, a node named "Sync" becomes
        /// ConnectSync, and a name outside the five cases returns null.
        /// </summary>
        private static ConnectOperation createOperation(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case Names.Push: return new ConnectPush(properties);
                case Names.Sync: return new ConnectSync(properties);
                case Names.SourceEvent: return new ConnectSourceEvent(properties);
                case Names.TargetEvent: return new ConnectTargetEvent(properties);
                case Names.GetTargetPartitionId: return new ConnectGetTargetPartitionId(properties);
                default: return null;
            }
        }

        /// <summary>
        /// These strings repeat the node names the operation classes define; changing only one side
        /// makes that operation load as null.
        /// </summary>
        protected static class Names
        {
            public const String SourceEvent = "SourceEvent";
            public const String TargetEvent = "TargetEvent";
            public const String Push = "Push";
            public const String Sync = "Sync";
            public const String GetTargetPartitionId = "GetTargetPartitionId";
        }
    }

    [Bindable(true)]
    public class ConnectPush : ConnectOperation
    {

        #region ShouldSync

        [Bindable(true)]
        public Boolean ShouldSync()
        {
            // Passes true as the fallback, so a push syncs unless ShouldSync was set to false.
            return Properties.BoolOrDefault(Names.ShouldSync, true).Value;
        }

        /// <summary>
        /// Stores the flag explicitly, so a false survives reloading.
        /// </summary>
        public ConnectPush ShouldSync( Boolean shouldSync)
        {
            Properties.Bool(Names.ShouldSync, shouldSync);
            return this;
        }

        #endregion

        #region TargetPartitionPath

        [Bindable(true)]
        [PathEditor]
        public String TargetPartitionPath()
        {
            return Properties.String(Names.TargetPartitionPath);
        }

        /// <summary>
        /// Stores under "TargetPartitionPath", the same key ConnectSync uses for its own setting.
        /// </summary>
        public ConnectPush TargetPartitionPath(String value)
        {
            Properties.String(Names.TargetPartitionPath, value);
            return this;
        }

        #endregion

        #region TargetEntityDef

        [Bindable(true)]
        [PathEditor]
        public String TargetEntityDef()
        {
            return Properties.String(Names.TargetEntityDef);
        }

        public ConnectPush TargetEntityDef(String value)
        {
            Properties.String(Names.TargetEntityDef, value);
            return this;
        }

        #endregion

        #region TargetHubPath

        [Bindable(true)]
        [PathEditor]
        public String TargetHubPath()
        {
            return Properties.String(Names.TargetHubPath);
        }

        /// <summary>
        /// Like the other setters, writes one string key and returns the instance so that settings
        /// can be chained.
        /// </summary>
        public ConnectPush TargetHubPath(String value)
        {
            Properties.String(Names.TargetHubPath, value);
            return this;
        }

        #endregion

        public ConnectPush()
            : base(Names.Push)
        {
        }

        public ConnectPush(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// These keys are local to this class; Push must stay equal to the collection's Push case.
        /// </summary>
        protected static new class Names
        {
            public const String Push = "Push";
            public const String TargetPartitionPath = "TargetPartitionPath";
            public const String TargetEntityDef = "TargetEntityDef";
            public const String TargetHubPath = "TargetHubPath";
            public const String ShouldSync = "ShouldSync";
        }
    }

    [Bindable(true)]
    public class ConnectSourceEvent : ConnectOperation
    {
        #region Event

        [Bindable(true)]
        [PathEditor]
        public String Event()
        {
            return Properties.String(Names.Event);
        }

        /// <summary>
        /// Stores the event path and returns this instance for chaining.
        /// </summary>
        public ConnectSourceEvent Event(String value)
        {
            Properties.String(Names.Event, value);
            return this;
        }

        #endregion


        /// <summary>
        /// Uses the name "SourceEvent".
        /// </summary>
        public ConnectSourceEvent()
            : base(Names.SourceEvent)
        {
        }

        public ConnectSourceEvent(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// SourceEvent is the node name the collection maps back to this class, and Event is the
        /// key of its one setting.
        /// </summary>
        protected static new class Names
        {
            public const String ConnectSourceEvent = "ConnectSourceEvent";
            public const String SourceEvent = "SourceEvent";
            public const String Event = "Event";
        }
    }

    [Bindable(true)]
    public class ConnectSync : ConnectOperation
    {
        #region TargetPartitionPath

        [Bindable(true)]
        [PathEditor]
        public String TargetPartitionPath()
        {
            return Properties.String(Names.TargetPartitionPath);
        }

        public ConnectSync TargetPartitionPath(String value)
        {
            Properties.String(Names.TargetPartitionPath, value);
            return this;
        }

        #endregion

        /// <summary>
        /// Uses the node name "Sync", which is the collection's case for rebuilding this class.
        /// </summary>
        public ConnectSync()
            : base(Names.Sync)
        {
        }

        public ConnectSync(PropertyCollection properties)
            : base(properties)
        {
        }

        protected static new class Names
        {
            public const String Sync = "Sync";
            public const String TargetPartitionPath = "TargetPartitionPath";
        }

    }

    [Bindable(true)]
    public class ConnectTargetEvent : ConnectOperation
    {
        #region Event

        [Bindable(true)]
        [PathEditor]
        public String Event()
        {
            return Properties.String(Names.Event);
        }

        public ConnectTargetEvent Event(String value)
        {
            Properties.String(Names.Event, value);
            return this;
        }

        #endregion

        /// <summary>
        /// Uses the name "TargetEvent".
        /// </summary>
        public ConnectTargetEvent()
            : base(Names.TargetEvent)
        {
        }

        /// <summary>
        /// Wraps a loaded node as it is; its name is not checked against "TargetEvent" here.
        /// </summary>
        public ConnectTargetEvent(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// As in ConnectSourceEvent, TargetEvent is the node name the collection maps back to this
        /// class.
        /// </summary>
        protected static new class Names
        {
            public const String ConnectTargetEvent = "ConnectTargetEvent";
            public const String TargetEvent = "TargetEvent";
            public const String Event = "Event";
        }
    }
}

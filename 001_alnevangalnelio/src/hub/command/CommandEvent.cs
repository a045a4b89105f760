/*
 * Wraps a command request in a hub event whose settings all live in the inherited Properties bag
 * under fixed string keys, so it can be built in one chained expression or rebuilt from a
 * PropertyCollection. Each setting has a getter and a same-named setter that writes the key and
 * returns this. The flags fall into two groups. Some are read with BoolOrDefault and no fallback.
 * Others get an explicit fallback: true for CloseView, RefreshLog and RefreshPreview, and false
 * for IsItemsBatch and DisableNextStep. Guid lists and the step entity are turned into stored
 * strings on write and converted back on read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.hub.directive;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.command
{
    public class CommandEvent : HubEvent<CommandEvent>
    {
        /// <summary>
        /// Fixed event name for this type; it differs from the "CommandEvent" string the first two
        /// constructors hand to the base class.
        /// </summary>
        public override string EventName
        {
            get { return "Command"; }
        }

        public string ContinueEvent()
        {
            return Properties.String("ContinueEvent");
        }
        
        public CommandEvent ContinueEvent(string continueEvent)
        {
            Properties.String("ContinueEvent", continueEvent);
            return this;
        }
        
        /// <summary>
        /// ContinueMode.Default is passed as the fallback to EnumOrDefault.
        /// </summary>
        public ContinueMode ContinueMode()
        {
            return Properties.EnumOrDefault<ContinueMode>("ContinueMode", directive.ContinueMode.Default);
        }
        
        /// <summary>
        /// Takes the mode as a string and stores it under the same key that ContinueMode() reads
        /// back as the enum.
        /// </summary>
        public CommandEvent ContinueMode(string continueMode)
        {
            Properties.Enum<string>("ContinueMode", continueMode);
            return this;
        }

        public string Name()
        {
            return Properties.String("Name");
        }

        public CommandEvent Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        public string Action()
        {
            return Properties.String("Action");
        }

        public CommandEvent Action(string action)
        {
            Properties.String("Action", action);
            return this;
        }

        /// <summary>
        /// Hides the base Entry with new so a chain keeps the CommandEvent type; the work is
        /// delegated to the base method.
        /// </summary>
        public new CommandEvent Entry(Entry entry)
        {
            base.Entry(entry);
            return this;
        }

        public bool? Rebind()
        {
            return Properties.BoolOrDefault("Rebind");
        }

        public CommandEvent Rebind(bool? rebind)
        {
            Properties.Bool("Rebind", rebind);
            return this;
        }
        
        /// <summary>
        /// Non-nullable unlike its neighbours: the false fallback passed to BoolOrDefault is what
        /// lets .Value be read directly.
        /// </summary>
        public bool DisableNextStep()
        {
            return Properties.BoolOrDefault("DisableNextStep", false).Value;
        }

        public CommandEvent DisableNextStep(bool value)
        {
            Properties.Bool("DisableNextStep", value);
            return this;
        }

        public bool? DisableValidation()
        {
            return Properties.BoolOrDefault("DisableValidation");
        }

        public CommandEvent DisableValidation(bool? disableValidation)
        {
            Properties.Bool("DisableValidation", disableValidation);
            return this;
        }

        /// <summary>
        /// Returns a nullable type even though false is passed as the fallback.
        /// </summary>
        public bool? IsItemsBatch()
        {
            return Properties.BoolOrDefault("IsItemsBatch", false);
        }

        public CommandEvent IsItemsBatch(bool? isItemsBatch)
        {
            Properties.Bool("IsItemsBatch", isItemsBatch);
            return this;
        }

        /// <summary>
        /// True is the fallback passed here, as for RefreshLog and RefreshPreview.
        /// </summary>
        public bool? CloseView()
        {
            return Properties.BoolOrDefault("CloseView", true);
        }

        public CommandEvent CloseView(bool? closeView)
        {
            Properties.Bool("CloseView", closeView);
            return this;
        }
        
        public bool? ExecuteStart()
        {
            return Properties.BoolOrDefault("ExecuteStart");
        }

        public CommandEvent ExecuteStart(bool? executeStart)
        {
            Properties.Bool("ExecuteStart", executeStart);
            return this;
        }

        /// <summary>
        /// Parsing with new Guid is lazy: a malformed stored entry throws FormatException only when
        /// the sequence is enumerated, not when this method returns.
        /// </summary>
        public IEnumerable<Guid> ItemIndexKeys()
        {
            return Properties.Strings("ItemIndexKeys", false).Select(k => new Guid(k));
        }

        /// <summary>
        /// Each Guid is written with ToString(), the hyphenated "D" format that new Guid in the
        /// getter accepts; a null argument makes Select throw ArgumentNullException.
        /// </summary>
        public CommandEvent ItemIndexKeys(IEnumerable<Guid> itemIndexKeys)
        {
            Properties.Strings("ItemIndexKeys", itemIndexKeys.Select(k => k.ToString()), false);
            return this;
        }

        public Guid? ItemTargetIndexKey()
        {
            return Properties.GuidOrDefault("ItemTargetIndexKey");
        }

        public CommandEvent ItemTargetIndexKey(Guid? itemTargetIndexKey)
        {
            Properties.Guid("ItemTargetIndexKey", itemTargetIndexKey);
            return this;
        }

        public string ItemsPath()
        {
            return Properties.String("ItemsPath");
        }

        public CommandEvent ItemsPath(string itemsPath)
        {
            Properties.String("ItemsPath", itemsPath);
            return this;
        }

        public bool? RefreshLog()
        {
            return Properties.BoolOrDefault("RefreshLog", true);
        }

        public CommandEvent RefreshLog(bool? refreshLog)
        {
            Properties.Bool("RefreshLog", refreshLog);
            return this;
        }
        
        public bool? RefreshPreview()
        {
            return Properties.BoolOrDefault("RefreshPreview", true);
        }

        public CommandEvent RefreshPreview(bool? refreshPreview)
        {
            Properties.Bool("RefreshPreview", refreshPreview);
            return this;
        }
        #region Construction
        public CommandEvent() : base("CommandEvent")
        {
        }

        /// <summary>
        /// Sets the partition id through the inherited DomainPartitionId setter once the base
        /// constructor has run with the hub path.
        /// </summary>
        public CommandEvent(HubPath hubPath, long? domainPartitionId) : base("CommandEvent", hubPath)
        {
            DomainPartitionId(domainPartitionId);
        }
        
        /// <summary>
        /// Wraps an existing property bag without writing any keys.
        /// </summary>
        public CommandEvent(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Joins the hub path and Name with a hyphen. A null path makes the ?. expression null,
        /// which concatenation treats as empty, so the label starts with "-". Example: a path whose
        /// ToString() is "orders/edit" and the name "Save" give "orders/edit-Save".
        /// </summary>
        public override string GetEventLabel()
        {
            return HubPath()?.ToString() + "-" + Name();
        }

        /// <summary>
        /// Reads the entity array stored under the two StepEntity keys and returns its first
        /// element, or null when nothing is stored or the array is empty.
        /// </summary>
        public EntityData StepEntity()
        {
            EntityData[] entityDatas = Properties.EntityDatas("StepEntityDataStrings", "StepEntityDataPack");

            if (entityDatas == null)
                return null;

            return entityDatas.FirstOrDefault();
        }

        /// <summary>
        /// Stores the single entity as a one-element array, which StepEntity() reads back with
        /// FirstOrDefault; passing null stores an array holding null.
        /// </summary>
        public CommandEvent StepEntity(EntityData stepEntity)
        {
            Properties.EntityDatas("StepEntityDataStrings", "StepEntityDataPack", new EntityData[] { stepEntity });
            return this;
        }
        #endregion Construction

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
        }

        public CommandEvent CommandSourceEntityIndexKey(Guid entityIndexKey)
        {
            Properties.Guid("CommandSourceEntityIndexKey", entityIndexKey);
            return this;
        }

        /// <summary>
        /// Reads with Guid rather than GuidOrDefault, and its setter takes a non-nullable Guid,
        /// unlike ItemTargetIndexKey.
        /// </summary>
        public Guid CommandSourceEntityIndexKey()
        {
            return Properties.Guid("CommandSourceEntityIndexKey");
        }

        public CommandEvent CommandSourceEntityPath(string entityPathKey)
        {
            Properties.String("CommandSourceEntityPath", entityPathKey);
            return this;
        }

        public string CommandSourceEntityPath()
        {
            return Properties.String("CommandSourceEntityPath");
        }
    }
}

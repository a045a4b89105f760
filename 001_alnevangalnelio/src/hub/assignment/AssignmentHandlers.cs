/*
 * Builds a chain of handlers that write values into the target entity of a mapping context, one
 * handler per target attribute, each wrapping an assignment definition and linked to the next.
 * Assign walks the chain from the handler it is called on. It skips system attributes by name and
 * any assignment whose applies-when condition fails, and otherwise runs onPrepareForAssignment and
 * then onAssign. In handlers built on VariableAssignmentHandler, the prepare step resolves a
 * variable from the thread's VariableContext and overrides the assignment's value before onAssign
 * reads it. Most handlers write either through SetInitialExplicit or through the direct setter,
 * chosen by IsInitialValue; ResolveHandler instead copies values from a related entity.
 */
using System;
using DateTime = System.DateTime;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.context;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.assignment;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.expression;
using alnevan.galnelio.utility;
using alnevan.galnelio.threading;
using alnevan.galnelio.hub.condition;
using Resolve = alnevan.galnelio.hub.definition.assignment.Resolve;

namespace alnevan.galnelio.hub.assignment
{
    /// <summary>
    /// Base of every handler in the chain; subclasses supply onAssign and may override
    /// onPrepareForAssignment, while the chain walk lives only in Assign.
    /// </summary>
    public abstract class AssignmentHandler : IAssignmentHandler
    {
        /// <summary>
        /// Link to the following handler; Assign casts it to AssignmentHandler, so a next handler
        /// of any other IAssignmentHandler type ends the walk there.
        /// </summary>
        protected IAssignmentHandler _next;
        protected Assignment _assignment;

        /// <summary>
        /// Writes this handler's value into mappingContext.To; called by Assign only after the
        /// applies-when check has passed and onPrepareForAssignment has run.
        /// </summary>
        protected abstract void onAssign(IRuntimeMappingContext mappingContext);

        public IAssignmentHandler Next
        {
            get { return _next; }
        }

        public Assignment Assignment
        {
            get { return _assignment; }
        }

        /// <summary>
        /// Target attribute definition; its Name is both the key tested against the
        /// system-attribute list in Assign and the attribute name most subclasses write to, while
        /// EmptyHandler and ResolveHandler write to the path from their own definition's To()
        /// instead.
        /// </summary>
        public EntityDefAttribute To { get; protected set; }

        /// <summary>
        /// The mappingContext parameter is accepted but not read here; subclasses pass theirs
        /// through unchanged.
        /// </summary>
        public AssignmentHandler(IAssignmentHandler next, EntityDefAttribute toAttribute, Assignment assignment, IRuntimeMappingContext mappingContext = null)
        {
            _next = next;
            _assignment = assignment;
            this.To = toAttribute;
        }

        /// <summary>
        /// Handles the whole chain, not just this node: calling Assign on the head processes every
        /// linked AssignmentHandler in order, so it should be called once per chain rather than
        /// once per handler.
        /// </summary>
        public virtual void Assign(IRuntimeMappingContext mappingContext)
        {
            // The "as" cast yields null for a non-AssignmentHandler next, which stops the loop.
            for (AssignmentHandler cur = this; cur != null; cur = cur.Next as AssignmentHandler)
            {
                switch (cur.To.Name)
                {
                    // These system attribute names are never assigned; the break below leaves only
                    // the switch, so the loop still moves on to the next handler.
                    case ("Id"):
                    case ("Instance"):
                    case ("InstanceId"):
                    case ("PartitionId"):
                    case ("CreatedDateTime"):
                    case ("ModifiedDateTime"):
                        {
                            break;
                        }
                    default:
                        {
                            // A failed applies-when condition skips both prepare and assign for
                            // this handler; continue advances cur through the loop's iterator.
                            if (!MappingFactoryHelper.IsAppliesWhenMet(cur._assignment, mappingContext)) continue;
                            // Preparation must run first because it can replace the value that
                            // onAssign then reads.
                            cur.onPrepareForAssignment(mappingContext);
                            cur.onAssign(mappingContext);

                            break;
                        }
                }

            }
        }

        /// <summary>
        /// Default does nothing, so handlers without variable support (Empty, Resolve, SmartString)
        /// go straight to onAssign.
        /// </summary>
        protected virtual void onPrepareForAssignment(IRuntimeMappingContext mappingContext)
        {
        }
    }

    /// <summary>
    /// Writes a boolean value to the target attribute named by To, optionally taken from a runtime
    /// variable.
    /// </summary>
    public class BooleanHandler : VariableAssignmentHandler
    {
        private alnevan.galnelio.hub.definition.assignment.Boolean _boolean;

        public BooleanHandler(IAssignmentHandler next, EntityDefAttribute toAttribute, alnevan.galnelio.hub.definition.assignment.Boolean boolean, IRuntimeMappingContext mappingContext)
            : base(next, toAttribute, boolean, mappingContext)
        {
            _boolean = boolean;
        }

        protected override void onPrepareForAssignment(IRuntimeMappingContext mappingContext)
        {
            base.onPrepareForAssignment(mappingContext);

            // Only a VariableAssignment can carry a variable list; for other assignment types the
            // stored value is used as-is.
            if (_assignment is VariableAssignment va)
            {
                if (va.Variable() != null && va.Variable().Count() > 0)
                {
                    // With no VariableContext on the current thread the null-conditional yields
                    // null, and that null is still passed to OverrideValueWithVariable.
                    bool? value = ThreadContext<VariableContext>.Current?.ResolveToBoolean(va.Variable());
                    va.OverrideValueWithVariable(value);
                }
            }
        }

        protected override void onAssign(IRuntimeMappingContext mappingContext)
        {
            // An initial value goes through SetInitialExplicit; otherwise the attribute is set
            // directly.
            if (_boolean.IsInitialValue())
            {
                mappingContext.To.SetInitialExplicit(i => i.Boolean(To.Name, _boolean.Value()));
            }
            else
            {
                mappingContext.To.Boolean(To.Name, _boolean.Value());
            }
        }
    }

    /// <summary>
    /// Writes today's UTC date, optionally shifted by a day, week, month or year offset, to the
    /// target attribute.
    /// </summary>
    public class CurrentDateHandler : VariableAssignmentHandler
    {
        private CurrentDate _currentDate;
        public CurrentDateHandler(IAssignmentHandler next, EntityDefAttribute toAttribute, CurrentDate currentDate, IRuntimeMappingContext mappingContext) :
            base(next, toAttribute, currentDate, mappingContext)
        {
            _currentDate = currentDate;
        }

        protected override void onPrepareForAssignment(IRuntimeMappingContext mappingContext)
        {
            base.onPrepareForAssignment(mappingContext);

            if (_assignment is VariableAssignment va)
            {
                if (va.Variable() != null && va.Variable().Count() > 0)
                {
                    DateTime? value = null;
                    // The success flag is discarded; if resolution fails, value stays null.
                    _ = ThreadContext<VariableContext>.Current?.TryResolveToDateTime(va.Variable(), out value);
                    va.OverrideValueWithVariable(value);
                }
            }
        }

        protected override void onAssign(IRuntimeMappingContext mappingContext)
        {
            var k = mappingContext.GetGalnelioSession();
           
            // Local time is taken and then converted to UTC, so the stored date is the UTC
            // calendar date, which can differ from the local date near midnight.
            DateTime currentDate = DateTime.Now;

            currentDate = currentDate.ToUniversalTime();

            // The fixed offset from the definition; may be null, in which case no shift is applied
            // unless OffsetFrom supplies one.
            int? n = _currentDate.Offset();
            
            // OffsetFrom names an integer attribute on the target entity whose value replaces the
            // fixed offset, e.g. Offset 3 with that attribute holding 10 gives n = 10.
            if (!String.IsNullOrEmpty(_currentDate.OffsetFrom()))
            {
                // Int64.MinValue serves as the "not found" marker, so a missing or empty attribute
                // keeps the fixed offset.
                long lookup = mappingContext.To.IntegerOrDefault(_currentDate.OffsetFrom(), Int64.MinValue);

                if (lookup != Int64.MinValue)
                {
                    // The long value is narrowed to int before it is used as an offset count.
                    n = (int)lookup;
                }
            }

            // Only Day, Week, Month and Year shift the date; any other OffsetType leaves it
            // unchanged.
            if (n != null)
            {
                switch (_currentDate.OffsetType())
                {
                    case (DateOffsetType.Day):
                        {
                            currentDate = currentDate.AddDays((int)n);
                            break;
                        }
                    case (DateOffsetType.Week):
                        {
                            // A week is applied as seven days, e.g. n = 2 adds 14 days and n = -1
                            // subtracts 7.
                            currentDate = currentDate.AddDays((int)(7 * n));
                            break;
                        }
                    case (DateOffsetType.Month):
                        {
                            currentDate = currentDate.AddMonths((int)n);
                            break;
                        }
                    case (DateOffsetType.Year):
                        {
                            currentDate = currentDate.AddYears((int)n);
                            break;
                        }
                }
            }

            // .Date drops the time part, so only midnight of the computed UTC day is written.
            if (_currentDate.IsInitialValue())
            {
                mappingContext.To.SetInitialExplicit(i => i.Date(To.Name, currentDate.Date));
            }
            else
            {
                mappingContext.To.Date(To.Name, currentDate.Date);
            }
        }
    }

    /// <summary>
    /// Writes the current UTC date and time, optionally shifted by a minute to year offset, to the
    /// target attribute.
    /// </summary>
    public class CurrentDateTimeHandler : VariableAssignmentHandler
    {
        private CurrentDateTime _currentDatetime;
        public CurrentDateTimeHandler(IAssignmentHandler next, EntityDefAttribute toAttribute, CurrentDateTime currentDateTime, IRuntimeMappingContext mappingContext) :
            base(next, toAttribute, currentDateTime, mappingContext)
        {
            _currentDatetime = currentDateTime;
        }

        protected override void onPrepareForAssignment(IRuntimeMappingContext mappingContext)
        {
            base.onPrepareForAssignment(mappingContext);

            if (_assignment is VariableAssignment va)
            {
                if (va.Variable() != null && va.Variable().Count() > 0)
                {
                    DateTime? value = null;
                    _ = ThreadContext<VariableContext>.Current?.TryResolveToDateTime(va.Variable(), out value);
                    va.OverrideValueWithVariable(value);
                }
            }
        }

        protected override void onAssign(IRuntimeMappingContext mappingContext)
        {

            // Unlike CurrentDateHandler, the time of day is kept, so offsets in minutes and hours
            // have an effect.
            DateTime currentDateTime = DateTime.UtcNow;

            int? n = _currentDatetime.Offset();

            // Same override rule as in CurrentDateHandler: a found integer attribute named by
            // OffsetFrom replaces the fixed offset, and Int64.MinValue marks it as absent.
            if (!String.IsNullOrEmpty(_currentDatetime.OffsetFrom()))
            {
                long lookup = mappingContext.To.IntegerOrDefault(_currentDatetime.OffsetFrom(), Int64.MinValue);

                if (lookup != Int64.MinValue)
                {
                    n = (int)lookup;
                }
            }

            // Example: n = -90 with OffsetType Minute writes a timestamp 90 minutes before now.
            if (n != null)
            {
                switch (_currentDatetime.OffsetType())
                {
                    case DateOffsetType.Minute:
                        {
                            currentDateTime = currentDateTime.AddMinutes((int)n);
                            break;
                        }
                    case DateOffsetType.Hour:
                        {
                            currentDateTime = currentDateTime.AddHours((int)n);
                            break;
                        }
                    case DateOffsetType.Day:
                        {
                            currentDateTime = currentDateTime.AddDays((int)n);
                            break;
                        }
                    case (DateOffsetType.Week):
                        {
                            currentDateTime = currentDateTime.AddDays((int)(7 * n));
                            break;
                        }
                    case DateOffsetType.Month:
                        {
                            currentDateTime = currentDateTime.AddMonths((int)n);
                            break;
                        }
                    case DateOffsetType.Year:
                        {
                            currentDateTime = currentDateTime.AddYears((int)n);
                            break;
                        }
                }
            }

            if (_currentDatetime.IsInitialValue())
            {
                mappingContext.To.SetInitialExplicit(i => i.DateTime(To.Name, currentDateTime));
            }
            else
            {
                mappingContext.To.DateTime(To.Name, currentDateTime);
            }
        }
    }

    /// <summary>
    /// Writes a fixed or variable-supplied date to the target attribute.
    /// </summary>
    public class DateHandler : VariableAssignmentHandler
    {
        private Date _date;
        public DateHandler(IAssignmentHandler next, EntityDefAttribute toAttribute, Date date, IRuntimeMappingContext mappingContext) :
            base(next, toAttribute, date, mappingContext)
        {
            _date = date;
        }

        protected override void onPrepareForAssignment(IRuntimeMappingContext mappingContext)
        {
            base.onPrepareForAssignment(mappingContext);

            if (_assignment is VariableAssignment va)
            {
                if (va.Variable() != null && va.Variable().Count() > 0)
                {
                    DateTime? value = null;
                    // As in the other date handlers, a failed resolve leaves value null before the
                    // override.
                    _ = ThreadContext<VariableContext>.Current?.TryResolveToDateTime(va.Variable(), out value);
                    va.OverrideValueWithVariable(value);
                }
            }
        }

        protected override void onAssign(IRuntimeMappingContext mappingContext)
        {
            if (_date.IsInitialValue())
            {
                mappingContext.To.SetInitialExplicit(i => i.Date(To.Name, _date.Value()));
            }
            else
            {
                mappingContext.To.Date(To.Name, _date.Value());
            }
        }
    }

    /// <summary>
    /// Writes a fixed or variable-supplied date and time to the target attribute.
    /// </summary>
    public class DateTimeHandler : VariableAssignmentHandler
    {
        private alnevan.galnelio.hub.definition.assignment.DateTime _dateTime;

        public DateTimeHandler(IAssignmentHandler next, EntityDefAttribute toAttribute, alnevan.galnelio.hub.definition.assignment.DateTime dateTime, IRuntimeMappingContext mappingContext)
            : base(next, toAttribute, dateTime, mappingContext)
        {
            _dateTime = dateTime;
        }

        protected override void onPrepareForAssignment(IRuntimeMappingContext mappingContext)
        {
            base.onPrepareForAssignment(mappingContext);

            if (_assignment is VariableAssignment va)
            {
                if (va.Variable() != null && va.Variable().Count() > 0)
                {
                    DateTime? value = null;
                    _ = ThreadContext<VariableContext>.Current?.TryResolveToDateTime(va.Variable(), out value);

                    va.OverrideValueWithVariable(value);
                }
            }
        }

        protected override void onAssign(IRuntimeMappingContext mappingContext)
        {
            if (_dateTime.IsInitialValue())
            {
                mappingContext.To.SetInitialExplicit(i => i.DateTime(To.Name, _dateTime.Value()));
            }
            else
            {
                mappingContext.To.DateTime(To.Name, _dateTime.Value());
            }
        }
    }
    /// <summary>
    /// Clears the attribute at the definition's To() path; entity-valued attributes are cleared by
    /// replacing or removing their entities, other types through Empty.
    /// </summary>
    public class EmptyHandler : AssignmentHandler
    {
        private Empty _empty;
        public EmptyHandler(IAssignmentHandler next, EntityDefAttribute toAttribute, Empty empty, IRuntimeMappingContext mappingContext)
            : base(next, toAttribute, empty, mappingContext)
        {
            _empty = empty;
        }

        protected override void onAssign(IRuntimeMappingContext mappingContext)
        {
            // Nothing is done when the attribute does not exist or is already empty.
            if (!mappingContext.To.HasAttribute(_empty.To(), true) || mappingContext.To.IsEmpty(_empty.To()))
            {
                return;
            }

            if (mappingContext.To.AttributeType(_empty.To()) == AttributeType.Entity)
            {
                if (_empty.IsInitialValue())
                {
                    // An Id of 0 is taken to mean an entity not yet stored, so its entity list is
                    // replaced by an empty one in a single step.
                    if (mappingContext.To.Id() == 0)
                    {
                        mappingContext.To.SetInitialExplicit(i => i.Replace(_empty.To()));
                    }
                    else
                    {
                        // For an entity with an Id each related entity is removed one by one;
                        // ToList copies the list first so removals do not alter the sequence being
                        // enumerated.
                        foreach (EntityData ed in mappingContext.To.Entities(_empty.To()).ToList())
                        {
                            // The foreach variable is a fresh variable per iteration, so each
                            // queued lambda removes its own entity.
                            mappingContext.To.SetInitialExplicit(i => i.Remove(_empty.To(), ed));
                        }
                    }
                }
                else
                {
                    if (mappingContext.To.Id() == 0)
                    {
                        mappingContext.To.Replace(_empty.To());
                    }
                    else
                    {
                        foreach (EntityData ed in mappingContext.To.Entities(_empty.To()).ToList())
                        {
                            mappingContext.To.Remove(_empty.To(), ed);
                        }
                    }
                }
            }
            else
            {
                // Non-entity attributes are cleared with Empty, again routed by IsInitialValue.
                if (_empty.IsInitialValue())
                {
                    mappingContext.To.SetInitialExplicit(i => i.Empty(_empty.To()));
                }
                else
                {
                    mappingContext.To.Empty(_empty.To());
                }
            }
        }
    }

    /// <summary>
    /// Writes a fixed or variable-supplied integer to the target attribute.
    /// </summary>
    public class IntegerHandler : VariableAssignmentHandler
    {
        private Integer _integer;
        public IntegerHandler(IAssignmentHandler next, EntityDefAttribute toAttribute, Integer integer, IRuntimeMappingContext mappingContext)
            : base(next, toAttribute, integer, mappingContext)
        {
            _integer = integer;
        }

        protected override void onAssign(IRuntimeMappingContext mappingContext)
        {
            if (_integer.IsInitialValue())
            {
                mappingContext.To.SetInitialExplicit(i => i.Integer(To.Name, _integer.Value()));
            }
            else
            {
                mappingContext.To.Integer(To.Name, _integer.Value());
            }
        }

        protected override void onPrepareForAssignment(IRuntimeMappingContext mappingContext)
        {
            base.onPrepareForAssignment(mappingContext);
            if (_assignment is VariableAssignment va)
            {
                if (va.Variable() != null && va.Variable().Count() > 0)
                {
                    // The variable is resolved as a long; with no VariableContext the value is
                    // null.
                    long? value = ThreadContext<VariableContext>.Current?.ResolveToInteger(va.Variable());

                    va.OverrideValueWithVariable(value);
                }
            }
        }
    }

    /// <summary>
    /// Writes a fixed or variable-supplied decimal to the target attribute.
    /// </summary>
    public class NumberHandler : VariableAssignmentHandler
    {
        private Number _number;
        public NumberHandler(IAssignmentHandler next, EntityDefAttribute toAttribute, Number number, IRuntimeMappingContext mappingContext)
            : base(next, toAttribute, number, mappingContext)
        {
            _number = number;
        }

        protected override void onPrepareForAssignment(IRuntimeMappingContext mappingContext)
        {
            base.onPrepareForAssignment(mappingContext);

            if (_assignment is VariableAssignment va)
            {
                if (va.Variable() != null && va.Variable().Count() > 0)
                {
                    decimal? value = ThreadContext<VariableContext>.Current?.ResolveToDecimal(va.Variable());

                    va.OverrideValueWithVariable(value);
                }
            }
        }

        protected override void onAssign(IRuntimeMappingContext mappingContext)
        {
            if (_number.IsInitialValue())
            {
                mappingContext.To.SetInitialExplicit(i => i.Decimal(To.Name, _number.Value()));
            }
            else
            {
                mappingContext.To.Decimal(To.Name, _number.Value());
            }
        }
    }

    /// <summary>
    /// Copies a value or entities from a related entity (partition, account contact, account
    /// company or domain company) into the target, following an optional path on that source
    /// entity.
    /// </summary>
    public class ResolveHandler : AssignmentHandler
    {
        private Resolve _resolve;
        /// <summary>
        /// Mapping type of the ToText definition, or MappingType.Default when there is none.
        /// </summary>
        private MappingType _toTextType;
        /// <summary>
        /// When present, entity results are converted to text through the ToText mapper even if the
        /// target attribute is not a string.
        /// </summary>
        private MappingToText _toText;

        public ResolveHandler(IAssignmentHandler next, EntityDefAttribute toAttribute, Resolve resolve, IRuntimeMappingContext mappingContext)
            : base(next, toAttribute, resolve, mappingContext)
        {
            _resolve = resolve;
            _toText = resolve.ToText();
            _toTextType = _toText == null ? MappingType.Default : _toText.Type();
        }

        protected override void onAssign(IRuntimeMappingContext mappingContext)
        {
            // For a resolve type that getEntityData does not handle, or when the context returns
            // no entity, nothing is assigned.
            EntityData fromEntity = getEntityData(mappingContext, _resolve.ResolveType());

            if (fromEntity != null)
            {
                assignAttribute(mappingContext, mappingContext.To, _resolve.To(), fromEntity, _resolve.ResolvePath());
            }
        }

        private EntityData getEntityData(IRuntimeMappingContext mappingContext, ResolveType resolveType)
        {
            switch (resolveType)
            {
                case ResolveType.Partition :
                    {
                        // The partition is looked up by the target entity's own PartitionId.
                        return mappingContext.GetDomainPartitionEntityData(mappingContext.To.PartitionId());
                    }
                case ResolveType.AccountContact:
                    {
                        return mappingContext.GetAccountContactEntityData();
                    }
                case ResolveType.AccountCompany:
                    {
                        return mappingContext.GetAccountCompanyEntityData();
                    }
                case ResolveType.DomainCompany:
                    {
                        return mappingContext.GetDomainCompanyEntityData();
                    }
            }

            return (EntityData)null;
        }

        /// <summary>
        /// Reads fromPath on fromEntity and writes the value to toPath on toEntity with the
        /// matching typed setter; an empty fromPath assigns the source entity itself.
        /// </summary>
        private void assignAttribute(IRuntimeMappingContext mappingContext, EntityData toEntity, String toPath, EntityData fromEntity, String fromPath)
        {
            if (fromEntity == null)
            {
                throw new PlatformException("Resolve missing from entity");
            }

            // No path means the whole source entity is the value, handled as a one-element entity
            // assignment.
            if (String.IsNullOrEmpty(fromPath))
            {
                assignEntity(mappingContext, toEntity, toPath, fromEntity);
                return;
            }

            // A path wrapped in braces is an expression; it is parsed and evaluated against the
            // source entity, and the resulting string becomes the real path.
            if (fromPath.StartsWith("{") && fromPath.EndsWith("}"))
            {
                fromPath = ExpressionParser.Parse(fromPath, null).EvaluateToString(mappingContext, fromEntity);
            }

            // A missing or empty source attribute empties the target attribute instead of copying,
            // whether or not the assignment is an initial value.
            if (!fromEntity.HasAttribute(fromPath, true) || fromEntity.IsEmpty(fromPath))
            {
                toEntity.Empty(toPath);
                return;
            }

            // The source attribute's type selects the setter; a type not listed below leaves the
            // target unchanged.
            AttributeType type = fromEntity.AttributeType(fromPath);

            switch (type)
            {
                case AttributeType.Boolean:
                    {
                        if (_resolve.IsInitialValue())
                        {
                            // Each typed value is cast to its nullable form before being written.
                            toEntity.SetInitialExplicit(i => i.Boolean(toPath, (bool?)fromEntity.Boolean(fromPath)));
                        }
                        else
                        {
                            toEntity.Boolean(toPath, (bool?)fromEntity.Boolean(fromPath));
                        }
                        break;
                    }
                case AttributeType.Integer:
                    {
                        if (_resolve.IsInitialValue())
                        {
                            toEntity.SetInitialExplicit(i => i.Integer(toPath, (long?)fromEntity.Integer(fromPath)));
                        }
                        else
                        {
                            toEntity.Integer(toPath, (long?)fromEntity.Integer(fromPath));
                        }
                        break;
                    }
                case AttributeType.Date:
                    {
                        if (_resolve.IsInitialValue())
                        {
                            toEntity.SetInitialExplicit(i => i.Date(toPath, (DateTime?)fromEntity.Date(fromPath)));
                        }
                        else
                        {
                            toEntity.Date(toPath, (DateTime?)fromEntity.Date(fromPath));
                        }
                        break;
                    }
                case AttributeType.Time:
                    {
                        if (_resolve.IsInitialValue())
                        {
                            toEntity.SetInitialExplicit(i => i.Time(toPath, (DateTime?)fromEntity.Time(fromPath)));
                        }
                        else
                        {
                            toEntity.Time(toPath, (DateTime?)fromEntity.Time(fromPath));
                        }
                        break;
                    }
                case AttributeType.DateTime:
                    {
                        if (_resolve.IsInitialValue())
                        {
                            toEntity.SetInitialExplicit(i => i.DateTime(toPath, (DateTime?)fromEntity.DateTime(fromPath)));
                        }
                        else
                        {
                            toEntity.DateTime(toPath, (DateTime?)fromEntity.DateTime(fromPath));
                        }
                        break;
                    }
                case AttributeType.Decimal:
                    {
                        if (_resolve.IsInitialValue())
                        {
                            toEntity.SetInitialExplicit(i => i.Decimal(toPath, (decimal?)fromEntity.Decimal(fromPath)));
                        }
                        else
                        {
                            toEntity.Decimal(toPath, (decimal?)fromEntity.Decimal(fromPath));
                        }
                        break;
                    }
                case AttributeType.String:
                    {
                        if (_resolve.IsInitialValue())
                        {
                            toEntity.SetInitialExplicit(i => i.String(toPath, fromEntity.String(fromPath)));
                        }
                        else
                        {
                            toEntity.String(toPath, fromEntity.String(fromPath));
                        }
                        break;
                    }
                // Entity-valued sources are materialized to an array and go through the same path
                // as a whole-entity assignment.
                case AttributeType.Entity:
                    {
                        IEnumerable<EntityData> resolvedEntities = fromEntity.Entities(fromPath);

                        assignEntities(mappingContext, toEntity, toPath, resolvedEntities.ToArray());
                        break;
                    }
            }
        }

        /// <summary>
        /// Wraps a single source entity so it follows the same rules as an entity list.
        /// </summary>
        private void assignEntity(IRuntimeMappingContext mappingContext, EntityData toEntity, String toPath, EntityData fromEntity)
        {
            assignEntities(mappingContext, toEntity, toPath, new EntityData[] { fromEntity });
        }

        /// <summary>
        /// Fills each source entity, then either maps the entities to text or replaces the target's
        /// entity list with them.
        /// </summary>
        private void assignEntities(IRuntimeMappingContext mappingContext, EntityData toEntity, String toPath, EntityData[] fromEntities)
        {
            foreach (EntityData fromEntity in fromEntities)
            {
                // Fill runs before mapping or replacement on every source entity.
                fromEntity.Fill();
            }

            AttributeType toType = AttributeType.Entity;

            // A target attribute that does not exist is treated as entity-typed, so it gets a
            // Replace unless a ToText definition is set.
            if (!toEntity.HasAttribute(toPath, true))
            {
                toType = AttributeType.Entity;
            }
            else
            {
                toType = toEntity.AttributeType(toPath);
            }

            // Check to see if it's a ToText request or if we should do an Entity assignment
            if (toType == AttributeType.String || _toText != null)
            {
                // ToText Mapper Mapping
                string appName = mappingContext.HubPathInfo.AppName();
                // The ToText mapper writes the text for fromEntities into toPath, using the app
                // name from the hub path.
                mappingContext.ToTextMapperMap(toEntity, toPath, fromEntities, "", _toText, appName);
            }
            else
            {
                // Replace puts exactly the resolved entities into the target attribute.
                toEntity.Replace(toPath, fromEntities);
            }
        }
    }

    /// <summary>
    /// Handler for SmartString assignments; reaching onAssign always throws, so a chain holding one
    /// fails unless Assign skips it by name or by its applies-when condition.
    /// </summary>
    public class SmartStringHandler : AssignmentHandler
    {
        private readonly SmartString _smartString;
        public SmartStringHandler(IAssignmentHandler next, EntityDefAttribute toAttribute, SmartString assignment, IRuntimeMappingContext mappingContext)
            : base(next, toAttribute, assignment, mappingContext)
        {
            _smartString = assignment;
        }

        protected override void onAssign(IRuntimeMappingContext mappingContext)
        {
            throw new NotSupportedException("SmartString assignment is not supported");
        }
    }

    /// <summary>
    /// Writes a string to the target attribute, tokenized or culturized first when an app name can
    /// be found.
    /// </summary>
    public class TextHandler : VariableAssignmentHandler
    {
        private Text _text;

        public TextHandler(IAssignmentHandler next, EntityDefAttribute toAttribute, Text text, IRuntimeMappingContext mappingContext)
            : base(next, toAttribute, text, mappingContext)
        {
            _text = text;
        }

        protected override void onPrepareForAssignment(IRuntimeMappingContext mappingContext)
        {
            base.onPrepareForAssignment(mappingContext);

            if (_assignment is VariableAssignment va)
            {
                if (va.Variable() != null && va.Variable().Count() > 0)
                {
                    string value = ThreadContext<VariableContext>.Current?.ResolveToString(va.Variable());
                    va.OverrideValueWithVariable(value);
                }
            }
        }

        /// <summary>
        /// Null or empty text is written unchanged; otherwise the app name decides whether
        /// tokenizing or culturizing is possible.
        /// </summary>
        protected override void onAssign(IRuntimeMappingContext mappingContext)
        {
            string value = _text.Value();

			if (!string.IsNullOrEmpty(value))
			{
				// The app name comes from HubPathInfo and falls back to the one taken from the
				// target's EntityDef reference.
				string appName = mappingContext.HubPathInfo?.AppName();
				if (appName == null && !string.IsNullOrEmpty(mappingContext.To.EntityDef())) appName = ObjectNameHelper.GetAppNameFromRefValue(mappingContext.To.EntityDef());
				// Tokens are read from TokenSource when the context has one, otherwise from the
				// target entity itself.
				EntityData entityDataForTokens = mappingContext.TokenSource != null ? mappingContext.TokenSource : mappingContext.To;

				// With tokenization suppressed the text is only culturized; otherwise it is
				// tokenized only when an app name is known, and left unchanged if none is found.
				if (_text.SuppressTokenization() == true)
					value = mappingContext.Culturize(appName, value);
				else
					value = string.IsNullOrEmpty(appName) ? value : mappingContext.Tokenize(value, appName, mappingContext.To, entityDataForTokens);
			}

			if (_text.IsInitialValue())
            {
                mappingContext.To.SetInitialExplicit(i => i.String(To.Name, value));
            }
            else
            {
                mappingContext.To.String(To.Name, value);
            }
        }
    }

    /// <summary>
    /// Writes a fixed or variable-supplied time value to the target attribute.
    /// </summary>
    public class TimeHandler : VariableAssignmentHandler
    {
        private alnevan.galnelio.hub.definition.assignment.Time _time;
        public TimeHandler(IAssignmentHandler next, EntityDefAttribute toAttribute, alnevan.galnelio.hub.definition.assignment.Time time, IRuntimeMappingContext mappingContext)
            : base(next, toAttribute, time, mappingContext)
        {
            _time = time;
        }

        protected override void onPrepareForAssignment(IRuntimeMappingContext mappingContext)
        {
            base.onPrepareForAssignment(mappingContext);

            if (_assignment is VariableAssignment va)
            {
                if (va.Variable() != null && va.Variable().Count() > 0)
                {
                    DateTime? value = null;
                    // The variable is resolved as a DateTime; a failed resolve leaves value null
                    // before the override.
                    _ = ThreadContext<VariableContext>.Current?.TryResolveToDateTime(va.Variable(), out value);

                    va.OverrideValueWithVariable(value);
                }
            }
        }

        protected override void onAssign(IRuntimeMappingContext mappingContext)
        {
            if (_time.IsInitialValue())
            {
                mappingContext.To.SetInitialExplicit(i => i.Time(To.Name, _time.Value()));
            }
            else
            {
                mappingContext.To.Time(To.Name, _time.Value());
            }
        }
    }
}

/*
 * Defines cost operations and asserts that store their settings in property collections, plus an
 * evaluator for cost-unit conditions. CostSetStatus and the generic CostStatusOperation<T>
 * describe a status update by path, status path, entity type, entity definition and status. The
 * generic one adds an optional UpdateIntermediateStatuses flag and returns T from each setter.
 * CostUnitConditionAssert keeps a comma-joined list of cost units, a comparison type and a value,
 * and its generic subclass re-exposes those setters for the concrete asserts.
 * CostUnitConditionEvaluator turns one such comparison into a DataCondition and runs it against
 * entity data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.utility;
using EntityData = alnevan.galnelio.hub.entity.EntityData;

namespace alnevan.galnelio.hub.definition.directive.cost
{
    [Bindable( true )]
    public class CostSegmentsTotalAssert : CostUnitConditionAssert<CostSegmentsTotalAssert>
    {
        /// <summary>
        /// Takes its node name from the SegmentTotal member of CostOperationName, converted to text
        /// by EnumHelper.
        /// </summary>
        public CostSegmentsTotalAssert()
            : base( EnumHelper<CostOperationName>.ToString( CostOperationName.SegmentTotal ) )
        {

        }

        public CostSegmentsTotalAssert( PropertyCollection properties )
            : base( properties )
        {

        }
    }

    /// <summary>
    /// Holds the same five status settings as CostStatusOperation&lt;T&gt;, but derives from
    /// CostOperation directly and has no UpdateIntermediateStatuses flag.
    /// </summary>
    [Bindable( true )]
    public class CostSetStatus : CostOperation
    {
        #region Path

        [Bindable( true )]
        [PathEditor]
        public String Path()
        {
            return Properties.String( Names.Path );
        }

        public CostSetStatus Path( String value )
        {
            Properties.String( Names.Path, value );
            return this;
        }

        #endregion

        #region Status Path

        [Bindable( true )]
        [PathEditor]
        public String StatusPath()
        {
            return Properties.String( Names.StatusPath );
        }

        public CostSetStatus StatusPath( String value )
        {
            Properties.String( Names.StatusPath, value );
            return this;
        }

        #endregion

        #region Status Entity Type

        [Bindable( true )]
        public EntityType StatusEntityType()
        {
            // Falls back to EntityType.Document when no entity type is stored.
            return Properties.EnumOrDefault( Names.StatusEntityType, EntityType.Document );
        }

        public CostSetStatus StatusEntityType( EntityType entityType )
        {
            Properties.Enum( Names.StatusEntityType, entityType );
            return this;
        }

        #endregion

        #region Entity Def

        [Bindable( true )]
        [EntityDefEditor( true, true )]
        public String EntityDef()
        {
            return Properties.String( Names.EntityDef );
        }

        public CostSetStatus EntityDef( String value )
        {
            Properties.Enum( Names.EntityDef, value );
            return this;
        }

        #endregion

        #region Status

        [Bindable( true )]
        public String Status()
        {
            return Properties.String( Names.Status );
        }

        public CostSetStatus Status( String value )
        {
            Properties.String( Names.Status, value );
            return this;
        }

        #endregion

        public CostSetStatus()
            : base( Names.SetStatus )
        {
        }

        public CostSetStatus( PropertyCollection properties )
            : base( properties )
        {
        }

        /// <summary>
        /// These keys match those of CostStatusOperation&lt;T&gt;, so both classes store their
        /// shared settings under the same names.
        /// </summary>
        protected static class Names
        {
            public const String SetStatus = "SetStatus";
            public const String Path = "Path";
            public const String Status = "Status";
            public const String StatusPath = "StatusPath";
            public const String StatusEntityType = "StatusEntityType";
            public const String EntityDef = "EntityDef";
        }
    }

    /// <summary>
    /// T must be the deriving class itself, so that the as casts in the setters return the instance
    /// rather than null.
    /// </summary>
    public class CostStatusOperation<T> : CostOperation
        where T : CostStatusOperation<T>
    {
        #region Path

        [Bindable( true )]
        [PathEditor]
        public String Path()
        {
            return Properties.String( Names.Path );
        }

        /// <summary>
        /// Writes the key and returns this as T, so chained calls keep the concrete operation type.
        /// </summary>
        public T Path( String value )
        {
            Properties.String( Names.Path, value );
            return this as T;
        }

        #endregion

        #region Status Path

        [Bindable( true )]
        [PathEditor]
        public String StatusPath()
        {
            return Properties.String( Names.StatusPath );
        }

        public T StatusPath( String value )
        {
            Properties.String( Names.StatusPath, value );
            return this as T;
        }

        #endregion

        #region Status Entity Type

        [Bindable( true )]
        public EntityType StatusEntityType()
        {
            return Properties.EnumOrDefault( Names.StatusEntityType, EntityType.Document );
        }

        public T StatusEntityType( EntityType entityType )
        {
            Properties.Enum( Names.StatusEntityType, entityType );
            return this as T;
        }

        #endregion

        #region Entity Def

        [Bindable( true )]
        [EntityDefEditor( true, true )]
        public String EntityDef()
        {
            return Properties.String( Names.EntityDef );
        }

        public T EntityDef( String value )
        {
            Properties.Enum( Names.EntityDef, value );
            return this as T;
        }

        #endregion

        #region Status

        [Bindable( true )]
        public String Status()
        {
            return Properties.String( Names.Status );
        }

        public T Status( String value )
        {
            Properties.String( Names.Status, value );
            return this as T;
        }

        #endregion

        #region Update Intermediate Statuses

        [Bindable( true )]
        public Boolean? UpdateIntermediateStatuses()
        {
            // Uses no fallback, so an unset flag reads as null and callers can tell unset apart
            // from false.
            return Properties.BoolOrDefault( Names.UpdateIntermediateStatuses );
        }

        public T UpdateIntermediateStatuses( Boolean? value )
        {
            // A null argument is passed through as it is, since the setter accepts Boolean?.
            Properties.Bool( Names.UpdateIntermediateStatuses, value );
            return this as T;
        }

        #endregion


        public CostStatusOperation( String name )
            : base( name )
        {
        }

        public CostStatusOperation( PropertyCollection properties )
            : base( properties )
        {
        }

        protected static class Names
        {
            public const String Path = "Path";

            public const String Status = "Status";
            public const String StatusPath = "StatusPath";
            public const String StatusEntityType = "StatusEntityType";
            public const String EntityDef = "EntityDef";
            public const String UpdateIntermediateStatuses = "UpdateIntermediateStatuses";
        }

    }

    /// <summary>
    /// Passes itself as CostAssert's type argument; the concrete asserts derive through
    /// CostUnitConditionAssert&lt;T&gt; to get setters that return their own type.
    /// </summary>
    public abstract class CostUnitConditionAssert : CostAssert<CostUnitConditionAssert>
    {
        #region Cost Units (path)

        [Bindable( true )]
        public IEnumerable<String> CostUnits()
        {
            // Stores the units as one comma-joined string and splits it on read, dropping empty
            // entries: "A,,B" reads as A and B, and an unset key yields null rather than an empty
            // list. A unit that itself contains a comma comes back as two units.
            return Properties.String( Names.CostUnits )?.Split( new[] { ',' }, StringSplitOptions.RemoveEmptyEntries );
        }

        public CostUnitConditionAssert CostUnits( IEnumerable<String> costUnits )
        {
            // String.Join throws ArgumentNullException when costUnits is null; an empty sequence
            // stores an empty string, which reads back as no units.
            Properties.String( Names.CostUnits, String.Join( ",", costUnits ) );
            return this;
        }

        #endregion

        #region Type

        [Bindable( true )]
        public CostUnitConditionType Type()
        {
            // Falls back to EqualTo when no comparison type is stored.
            return Properties.EnumOrDefault( Names.Type, CostUnitConditionType.EqualTo );
        }

        public CostUnitConditionAssert Type( CostUnitConditionType type )
        {
            Properties.Enum( Names.Type, type );
            return this;
        }

        #endregion

        #region Value

        [Bindable( true )]
        public String Value()
        {
            return Properties.String( Names.Value );
        }

        public CostUnitConditionAssert Value( String value )
        {
            Properties.String( Names.Value, value );
            return this;
        }

        #endregion

        public CostUnitConditionAssert( String assertName )
            : base( assertName )
        {
        }

        public CostUnitConditionAssert( PropertyCollection properties )
            : base( properties )
        {
        }

        protected static class Names
        {
            public const String CostUnits = "CostUnits";
            public const String Type = "Type";
            public const String Value = "Value";
        }
    }

    public abstract class CostUnitConditionAssert<T> : CostUnitConditionAssert
        where T : CostUnitConditionAssert
    {
        /// <summary>
        /// Hides the base setters with new and calls them, so the stored keys are shared and only
        /// the return type changes to T.
        /// </summary>
        public new T CostUnits( IEnumerable<string> costUnits )
        {
            base.CostUnits( costUnits );
            return this as T;
        }

        public new T Type( CostUnitConditionType type )
        {
            base.Type( type );
            return this as T;
        }

        public new T Value( string value )
        {
            base.Value( value );
            return this as T;
        }

        /// <summary>
        /// Passes the assert name straight up; the concrete asserts supply it from
        /// CostOperationName.
        /// </summary>
        public CostUnitConditionAssert( String assertName ) : base( assertName )
        {
        }

        public CostUnitConditionAssert( PropertyCollection properties ) : base( properties )
        {
        }
    }

    public static class CostUnitConditionEvaluator
    {
        public static Boolean Evaluate( String costUnitPath, CostUnitConditionType conditionType, String value, EntityData entityData )
        {
            // Maps the condition type by member name: EnumHelper turns the value into text, which
            // is then parsed as a DataConditionType. So EqualTo becomes DataConditionType.EqualTo,
            // and each CostUnitConditionType member needs a DataConditionType member of the same
            // name.
            var dataConditionType = EnumHelper<DataConditionType>.Parse(
                EnumHelper<CostUnitConditionType>.ToString( conditionType ) );

            // Builds a one-off DataCondition from the path and value, and evaluates it with the
            // same entity data in both data arguments.
            return ConditionEvaluator.Evaluate(
                new DataCondition()
                    .ConditionType( dataConditionType )
                    .Path( costUnitPath )
                    .Value( value ), entityData, entityData );
        }
    }

    [Bindable( true )]
    public class CostWorkBreakdownTotalAssert : CostUnitConditionAssert<CostWorkBreakdownTotalAssert>
    {
        /// <summary>
        /// Follows the same pattern as CostSegmentsTotalAssert, but takes its name from
        /// CostOperationName.WorkBreakdownTotal.
        /// </summary>
        public CostWorkBreakdownTotalAssert()
            : base( EnumHelper<CostOperationName>.ToString( CostOperationName.WorkBreakdownTotal ) )
        {

        }

        public CostWorkBreakdownTotalAssert( PropertyCollection properties )
            : base( properties )
        {

        }
    }
}

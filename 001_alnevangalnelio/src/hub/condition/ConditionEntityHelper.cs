/*
 * Converts condition trees to and from EntityData records of the definitions
 * "alnevan_Core.alnevan_Condition" and "alnevan_Core.alnevan_DateOffset". Both directions recurse
 * through child conditions, and a child that converts to null is left out. Only the AllOf, AnyOf
 * and Data kinds are mapped.
 */
using System.Linq;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub.condition
{
    public static class ConditionEntityHelper
    {
        private static class Names
        {
            public const string Conditions = "Conditions";
            public const string DataConditionType = "DataConditionType";
            
            public const string DateOffset = "DateOffset";
            public const string Days = "Days";
            public const string Months = "Months";
            public const string Path = "Path";
            public const string Type = "Type";
            public const string Value = "Value";
            public const string Weeks = "Weeks";
            public const string Years = "Years";
        }
        
        /// <summary>
        /// Returns null for null input, for another entity definition, and for a Type other than
        /// AllOf, AnyOf or Data; a missing Type becomes "" so it matches no case. Group types
        /// rebuild each child recursively and drop children that come back null. The Data case
        /// parses DataConditionType through EnumHelper and reads DateOffset, Path and Value.
        /// </summary>
        public static Condition ToCondition(EntityData entityData)
        {
            if (entityData?.EntityDef() != "alnevan_Core.alnevan_Condition")
                return null;

            Condition condition = null;
            
            switch (entityData.String(Names.Type) ?? "")
            {
                case "AllOf":
                    condition = new AllOfCondition();
                    condition.AddRange(entityData.Entities(Names.Conditions).Select(ToCondition).WhereNotNull());
                    break;
                
                case "AnyOf":
                    condition = new AnyOfCondition();
                    condition.AddRange(entityData.Entities(Names.Conditions).Select(ToCondition).WhereNotNull());
                    break;
                
                case "Data":
                    var dataCondition = new DataCondition()
                        .ConditionType(EnumHelper<DataConditionType>.Parse(entityData.String(Names.DataConditionType)))
                        .DateOffset(ToDateOffset(entityData.Entity(Names.DateOffset)))
                        .Path(entityData.String(Names.Path))
                        .Value(entityData.String(Names.Value));

                    condition = dataCondition;

                    // Stored child conditions are read only for Link and RecursiveLink data
                    // conditions; for any other type they are ignored.
                    if (dataCondition.ConditionType() == DataConditionType.Link || dataCondition.ConditionType() == DataConditionType.RecursiveLink)
                        condition.AddRange(entityData.Entities(Names.Conditions).Select(ToCondition).WhereNotNull());

                    break;
            }
            
            return condition;
        }

        /// <summary>
        /// Each unit that is empty in the entity becomes null, and any other unit is cast to int.
        /// For example, Days = 3 with Months empty gives Days(3) and Months(null). Returns null
        /// unless the record is a DateOffset entity.
        /// </summary>
        public static DateOffset ToDateOffset(EntityData entityData)
        {
            if (entityData?.EntityDef() != "alnevan_Core.alnevan_DateOffset")
                return null;

            return new DateOffset()
                .Days(entityData.IsEmpty(Names.Days) ? (int?) null : (int) entityData.Integer(Names.Days))
                .Months(entityData.IsEmpty(Names.Months) ? (int?) null : (int) entityData.Integer(Names.Months))
                .Weeks(entityData.IsEmpty(Names.Weeks) ? (int?) null : (int) entityData.Integer(Names.Weeks))
                .Years(entityData.IsEmpty(Names.Years) ? (int?) null : (int) entityData.Integer(Names.Years));
        }
        
        /// <summary>
        /// Chooses the mapping by Properties.PropertyName, not by CLR type. AllOf and AnyOf share
        /// one path and store that name as Type. Any other name gives null, so such a condition
        /// nested in a group is left out of the saved children. A "Data" name on an object that is
        /// not a DataCondition also gives null.
        /// </summary>
        public static EntityData ToEntityData(Condition condition)
        {
            if (condition == null)
                return null;

            EntityData entityData = null;
            
            switch (condition.Properties.PropertyName)
            {
                case "AllOf":
                case "AnyOf":
                    var entityConditions = condition
                        .Select(ToEntityData)
                        .WhereNotNull()
                        .ToArray();

                    entityData = new EntityData("alnevan_Core.alnevan_Condition")
                        .String(Names.Type, condition.Properties.PropertyName)
                        .Add(Names.Conditions, entityConditions);
                    
                    break;
                
                case "Data":
                    if (!(condition is DataCondition dataCondition))
                        return null;
                    
                    entityData = new EntityData("alnevan_Core.alnevan_Condition")
                        .String(Names.Type, condition.Properties.PropertyName)
                        .String(Names.DataConditionType, dataCondition.ConditionType().ToString())
                        .String(Names.Path, dataCondition.Path())
                        .String(Names.Value, dataCondition.Value());
                    
                    // The DateOffset child is added only when the condition has one.
                    var dateOffsetEntity = ToEntityData(dataCondition.DateOffset());
                    
                    if (dateOffsetEntity != null)
                        entityData.Add(Names.DateOffset, dateOffsetEntity);

                    // Matches ToCondition: children are saved only for Link and RecursiveLink
                    // types.
                    if (dataCondition.ConditionType() == DataConditionType.Link || dataCondition.ConditionType() == DataConditionType.RecursiveLink)
                    {
                        var childConditions = dataCondition
                            .Select(ToEntityData)
                            .WhereNotNull()
                            .ToArray();

                        entityData.Add(Names.Conditions, childConditions);
                    }

                    break;
            }
            
            return entityData;
        }

        /// <summary>
        /// Writes all four units as they stand, nulls included; ToDateOffset reads each empty unit
        /// back as null.
        /// </summary>
        public static EntityData ToEntityData(DateOffset dateOffset)
        {
            if (dateOffset == null)
                return null;
            
            return new EntityData("alnevan_Core.alnevan_DateOffset")
                .Integer(Names.Days, dateOffset.Days())
                .Integer(Names.Months, dateOffset.Months())
                .Integer(Names.Weeks, dateOffset.Weeks())
                .Integer(Names.Years, dateOffset.Years());
        }
    }
}

/*
 * Names the xml elements that GuardLoader reads and writes for a Guard: Guard and Guards for a
 * single resource and its list, plus child names for the entity definition, operation, condition
 * list and error caption and detail.
 */
namespace alnevan.galnelio.guard
{
    /// <summary>
    /// Defines the xml structure for Guard.
    /// </summary>
    public class GuardXml
    {
        public const string Guard = "Guard";
        public const string Guards = "Guards";
        public const string EntityDef = "EntityDef";
        public const string Operation = "Operation";
        public const string Update = "Update";
        public const string Save = "Save";
        public const string Where = "Where";
        public const string Error = "Error";
        public const string Caption = "Caption";
        public const string Detail = "Detail";
    }
}

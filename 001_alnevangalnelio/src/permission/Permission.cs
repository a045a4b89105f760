/*
 * Holds one permission rule as a mutable data object: a name, an operation, a type and a mode,
 * plus an optional second permission joined to it by an And or Or operator, so rules can form a
 * chain. The Loader attribute ties the class to PermissionLoader, which fills these fields from
 * XML and writes them back.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.permission.loader;

namespace alnevan.galnelio.permission
{
    [Loader(typeof(PermissionLoader))]
    public class Permission
    {
        private string _name;
        private PermissionOperation _operation;
        private PermissionOperator _operator;
        /// <summary>
        /// Next link in the chain, combined with this rule according to _operator; null when the
        /// rule stands alone.
        /// </summary>
        private Permission _operatorPermission;
        private PermissionType _type;
        private PermissionMode _mode;

        public Permission()
        {
        }

        /// <summary>
        /// Value fields are assigned directly, while OperatorPermission is copied through this same
        /// constructor, so the whole chain is duplicated and the copy shares no Permission instance
        /// with the source; a null chain stays null.
        /// </summary>
        public Permission(Permission permission) : this()
        {
            Name = permission.Name;
            Operation = permission.Operation;
            Operator = permission.Operator;

            if (permission.OperatorPermission != null)
            {
                OperatorPermission = new Permission(permission.OperatorPermission);
            }

            Type = permission.Type;
            Mode = permission.Mode;
        }

        public string Name
        {
            get => _name;
            set => _name = value;
        }

        public PermissionOperation Operation
        {
            get => _operation;
            set => _operation = value;
        }

        public PermissionOperator Operator
        {
            get => _operator;
            set => _operator = value;
        }

        public Permission OperatorPermission
        {
            get => _operatorPermission;
            set => _operatorPermission = value;
        }

        public PermissionType Type
        {
            get => _type;
            set => _type = value;
        }

        public PermissionMode Mode
        {
            get => _mode;
            set => _mode = value;
        }
    }

}

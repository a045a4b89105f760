/*
 * Declares approval directives as thin wrappers over a property collection, each fixing its node
 * name in the parameterless constructor. ApprovalMaintenanceRecallDirective adds four boolean
 * switches that read as true until they are set. ApproveDirective stores an approval path, two
 * event names and a part reference, which it also caches as an object. BaseApprovalTaskDirective
 * supplies a TaskAction setting that ApprovalPINDirective and ApprovalTaskDirective re-expose with
 * their own return type.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.app.parts;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive.approval
{
    /// <summary>
    /// Marked not bindable, unlike ApproveDirective, and adds no settings beyond its node name.
    /// </summary>
    [Bindable( false )]
    public class ApprovalDeleteDirective : Directive
    {
        /// <summary>
        /// Names a new node "ApprovalDelete"; the other constructor instead wraps a node that
        /// already carries its name.
        /// </summary>
        public ApprovalDeleteDirective()
            : base( Names.ApprovalDelete )
        {
        }

        public ApprovalDeleteDirective( PropertyCollection properties )
            : base( properties )
        {
        }

        /// <summary>
        /// Private nested key holder; the name it carries is what the parameterless constructor
        /// stores.
        /// </summary>
        static class Names
        {
            public const String ApprovalDelete = "ApprovalDelete";
        }
    }

    [Bindable( false )]
    public class ApprovalEnterDirective : Directive
    {
        public ApprovalEnterDirective()
            : base( Names.ApprovalEnter )
        {
        }

        public ApprovalEnterDirective( PropertyCollection properties )
            : base( properties )
        {
        }

        static class Names
        {
            public const String ApprovalEnter = "ApprovalEnter";
        }
    }
    
    [Bindable( false )]
    public class ApprovalMaintenanceRecallDirective : Directive
    {
        public ApprovalMaintenanceRecallDirective()
            : base( Names.ApprovalMaintenanceRecall )
        {
        }

        public ApprovalMaintenanceRecallDirective( PropertyCollection properties )
            : base( properties )
        {
        }

        #region Suppress Pending Approval Error

        /// <summary>
        /// Passes true as the fallback, so an unset flag reads as true; the three flags below
        /// follow the same rule, and only an explicit false turns one off.
        /// </summary>
        public Boolean SuppressPendingInstanceError()
        {
            return Properties.BoolOrDefault( "SuppressPendingInstanceError", true ).Value;
        }

        /// <summary>
        /// Writes the flag explicitly, so a false is stored and later read back instead of the true
        /// fallback.
        /// </summary>
        public ApprovalMaintenanceRecallDirective SuppressPendingInstanceError( Boolean value )
        {
            Properties.Bool( "SuppressPendingInstanceError", value );
            return this;
        }

        #endregion

        #region Void Docusign envelopes 

        public Boolean VoidDocusignRequest()
        {
            return Properties.BoolOrDefault( "VoidDocusignRequest", true ).Value;
        }

        public ApprovalMaintenanceRecallDirective VoidDocusignRequest( Boolean value )
        {
            Properties.Bool( "VoidDocusignRequest", value );
            return this;
        }

        #endregion

        #region Close Tasks 

        public Boolean CloseTasks()
        {
            return Properties.BoolOrDefault( "CloseTasks", true ).Value;
        }

        public ApprovalMaintenanceRecallDirective CloseTasks( Boolean value )
        {
            Properties.Bool( "CloseTasks", value );
            return this;
        }

        #endregion
        
        #region Execute Recall Directives

        public Boolean ExecuteRecallDirectives()
        {
            return Properties.BoolOrDefault( "ExecuteRecallDirectives", true ).Value;
        }

        public ApprovalMaintenanceRecallDirective ExecuteRecallDirectives( Boolean value )
        {
            Properties.Bool( "ExecuteRecallDirectives", value );
            return this;
        }

        #endregion

        public static class Names
        {
            public const String ApprovalMaintenanceRecall = "ApprovalMaintenanceRecall";
        }
    }

    [Bindable( false )]
    public class ApprovalPINDirective : BaseApprovalTaskDirective
    {
        /// <summary>
        /// Hides the base setter with new rather than overriding it, so chaining returns
        /// ApprovalPINDirective. It writes the same Action key as the base, taken from the base
        /// Names because this class's own Names holds only the node name.
        /// </summary>
        public new ApprovalPINDirective Action( TaskAction taskAction )
        {
            Properties.Enum( BaseApprovalTaskDirective.Names.Action, taskAction );
            return this;
        }

        public ApprovalPINDirective()
            : base( Names.ApprovalPIN )
        {

        }

        public ApprovalPINDirective( PropertyCollection properties )
            : base( properties )
        {
        }

        static class Names
        {
            public const String ApprovalPIN = "ApprovalPIN";
        }
    }

    [Bindable( false )]
    public class ApprovalRecallDirective : Directive
    {
        public ApprovalRecallDirective()
            : base( Names.ApprovalRecall )
        {
        }

        public ApprovalRecallDirective( PropertyCollection properties )
            : base( properties )
        {
        }

        static class Names
        {
            public const String ApprovalRecall = "ApprovalRecall";
        }
    }

    [Bindable( false )]
    public class ApprovalTaskDirective : BaseApprovalTaskDirective
    {
        /// <summary>
        /// Uses the same hiding as ApprovalPINDirective: through a base-typed reference the base
        /// setter runs instead, and it stores the same key, so the stored value matches either way.
        /// </summary>
        public new ApprovalTaskDirective Action( TaskAction taskAction )
        {
            Properties.Enum( BaseApprovalTaskDirective.Names.Action, taskAction );
            return this;
        }

        public ApprovalTaskDirective()
            : base( Names.ApprovalTask )
        {
        }

        public ApprovalTaskDirective( PropertyCollection properties )
            : base( properties )
        {
        }

        static class Names
        {
            public const String ApprovalTask = "ApprovalTask";
        }
    }

    [Bindable( true )]
    public class ApproveDirective : Directive, IAppPartReference
    {
        /// <summary>
        /// Object form of the "PartReference" child node; the setter and onPropertiesSet keep the
        /// two in step.
        /// </summary>
        private PartsReference _partReference;

        #region Approval

        [Bindable( true )]
        [ApprovalEditor]
        public String Approval()
        {
            return Properties.String( Names.Approval );
        }

        public ApproveDirective Approval( String approval )
        {
            Properties.String( Names.Approval, approval );
            return this;
        }

        #endregion

        #region Approved Event

        [Bindable( true )]
        public String ApprovedEvent()
        {
            return Properties.String( Names.ApprovedEvent );
        }

        public ApproveDirective ApprovedEvent( String approvedEvent )
        {
            Properties.String( Names.ApprovedEvent, approvedEvent );
            return this;
        }

        #endregion

        #region Rejected Event

        [Bindable( true )]
        public String RejectedEvent()
        {
            return Properties.String( Names.RejectedEvent );
        }

        public ApproveDirective RejectedEvent( String rejectedEvent )
        {
            Properties.String( Names.RejectedEvent, rejectedEvent );
            return this;
        }

        #endregion

        #region Part Reference

        public PartsReference PartReference()
        {
            return _partReference;
        }

        public ApproveDirective PartReference( PartsReference partReference )
        {
            // Stores the child node first, then caches the object; passing null hands null
            // properties to the key and clears the cache.
            Properties.Properties( "PartReference", partReference?.Properties );
            _partReference = partReference;
            return this;
        }

        #endregion

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Rebuilds the cached object from loaded data only when the child node exists;
            // otherwise the field keeps its current value.
            var partReferenceProperties = Properties.Properties( "PartReference" );
            if( partReferenceProperties != null )
                _partReference = new PartsReference( partReferenceProperties );
        }

        public ApproveDirective()
            : base( Names.Approve )
        {

        }

        public ApproveDirective( PropertyCollection properties )
            : base( properties )
        {
        }

        /// <summary>
        /// Internal so that other code in the assembly can use these keys, unlike the private key
        /// holders of the other directives.
        /// </summary>
        internal static class Names
        {
            public const String Approve = "Approve";
            public const String Approval = "Approval";
            public const String ApprovedEvent = "ApprovedEvent";
            public const String RejectedEvent = "RejectedEvent";
        }
    }

    public abstract class BaseApprovalTaskDirective : Directive
    {
        #region Action

        public TaskAction Action()
        {
            // Falls back to TaskAction.Approve when no Action is stored.
            return Properties.EnumOrDefault( Names.Action, TaskAction.Approve );
        }

        public virtual BaseApprovalTaskDirective Action( TaskAction taskAction )
        {
            Properties.Enum( Names.Action, taskAction );
            return this;
        }
        #endregion

        /// <summary>
        /// Public even though the class is abstract, so only subclasses can call it; each subclass
        /// passes its own node name.
        /// </summary>
        public BaseApprovalTaskDirective( String name )
            : base( name )
        {
        }

        public BaseApprovalTaskDirective( PropertyCollection properties )
            : base( properties )
        {

        }

        public static class Names
        {
            public const String Action = "Action";
        }
    }
}

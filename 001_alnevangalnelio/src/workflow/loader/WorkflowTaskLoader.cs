/*
 * Maps a WorkflowTask to an Entity and back, and wraps that entity in XML through EntityLoader.
 * The task's labels and serialised form are stored as entity attributes. The attribute names are
 * either the plain names or, when the loader was built with a qualifier, composite names made from
 * it by ObjectNameHelper. CreateFromEntity and CreateEntity do the mapping, and both XML overrides
 * go through them, so an attribute added to one side needs the same resolved name on the other.
 */
using System.Xml.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.workflow.loader
{
    /// <summary>
    /// WorkflowTask Loader.
    /// </summary>
    public class WorkflowTaskLoader : LoaderBase<WorkflowTask>
    {
        #region Fields
        /// <summary>
        /// Set together by the qualifier constructor; resolveEntityAttributeName reads them to
        /// choose between plain and qualified attribute names.
        /// </summary>
        protected bool _useFullyQualifiedReferencing = false;
        protected string _qualifierReference = string.Empty;
        #endregion //Fields


        #region Constructors

        public WorkflowTaskLoader( SessionInstance session )
            : base( "WorkflowTask", "WorkflowTasks", session )
        {
        }

        /// <summary>
        /// Chains to the session constructor first, then switches on qualified naming with the
        /// given qualifier.
        /// </summary>
        public WorkflowTaskLoader( SessionInstance session, string qualifierReference ) : this( session )
        {
            _useFullyQualifiedReferencing = true;
            _qualifierReference = qualifierReference;
        }

        #endregion // Constructors

        #region Methods
        /// <summary>
        /// Builds a WorkflowTask from the entity's key, its first workflow context and the
        /// attributes found under resolved names; any attribute that is absent leaves its property
        /// unset.
        /// </summary>
        public WorkflowTask CreateFromEntity( Entity entity )
        {
            var workflowTask = new WorkflowTask( entity.Key );

            // Only the first workflow context is taken; an entity with none leaves WorkflowContext
            // unassigned.
            if ( entity.WorkflowContexts.Count > 0)
            {
                workflowTask.WorkflowContext = entity.WorkflowContexts[ 0 ];
            }

            var workflowFormAttribute = entity.GetAttribute( this.resolveEntityAttributeName( "WorkflowForm" ) );
            if ( workflowFormAttribute != null )
            {
                // The attribute value is cast straight to XElement, so a non-XElement value throws
                // InvalidCastException here.
                var workflowFormXml = (XElement) workflowFormAttribute.Value;
                workflowTask.WorkflowForm = new WorkflowFormLoader( Session ).CreateFromXml( workflowFormXml );
            }

            var shortLabelAttribute = entity.GetAttribute( this.resolveEntityAttributeName( "ShortLabel" ) );
            if ( shortLabelAttribute != null )
            {
                // The as cast yields null when the attribute value is not a string, rather than
                // throwing.
                workflowTask.ShortLabel = shortLabelAttribute.Value as string;
            }

            var longLabelAttribute = entity.GetAttribute( this.resolveEntityAttributeName( "LongLabel" ) );
            if ( longLabelAttribute != null )
            {
                workflowTask.LongLabel = longLabelAttribute.Value as string;
            }

            var detailLabelAttribute = entity.GetAttribute( this.resolveEntityAttributeName( "DetailLabel" ) );
            if ( detailLabelAttribute != null )
            {
                workflowTask.DetailLabel = detailLabelAttribute.Value as string;
            }

            return workflowTask;
        }

        /// <summary>
        /// Builds an Entity of the fixed type name below, keyed by the task's key. It holds the
        /// three labels and, when present, the form as XML.
        /// </summary>
        public Entity CreateEntity( WorkflowTask workflowTask )
        {
            var entity = new Entity( "alnevan_Workflow.alnevan_TaskWorkflow", workflowTask.Key );

            // The labels are added unconditionally, even when null, whereas the form attribute is
            // added only when a form exists.
            entity.AddAttribute( this.resolveEntityAttributeName( "ShortLabel" ), EntityAttributeDataType.NVarChar, workflowTask.ShortLabel );
            entity.AddAttribute( this.resolveEntityAttributeName( "LongLabel" ), EntityAttributeDataType.NVarChar, workflowTask.LongLabel );
            entity.AddAttribute( this.resolveEntityAttributeName( "DetailLabel" ), EntityAttributeDataType.NVarChar, workflowTask.DetailLabel );

            if ( workflowTask.WorkflowForm != null )
            {
                // The form is stored as an Xml attribute holding the element WorkflowFormLoader
                // produces, which is what CreateFromEntity casts back to XElement.
                var formXml = new WorkflowFormLoader( Session ).CreateXml( workflowTask.WorkflowForm );
                entity.AddAttribute( this.resolveEntityAttributeName( "WorkflowForm" ), EntityAttributeDataType.Xml, formXml );
            }

            return entity;
        }

        /// <summary>
        /// The task is carried as its entity, one Entity child element, read and written through
        /// CreateFromEntity and CreateEntity.
        /// </summary>
        protected override void createFromXml( XElement workflowTaskXml, WorkflowTask workflowTask )
        {
            var entityXml = workflowTaskXml.Element( "Entity" );
            if ( entityXml == null )
            {
                return;
            }

            // The loaded values are copied onto the instance passed in, because the caller
            // supplies the object to fill rather than taking the one CreateFromEntity returns.
            var loaded = CreateFromEntity( new EntityLoader( Session ).CreateFromXml( entityXml ) );
            workflowTask.Key = loaded.Key;
            workflowTask.WorkflowContext = loaded.WorkflowContext;
            workflowTask.WorkflowForm = loaded.WorkflowForm;
            workflowTask.ShortLabel = loaded.ShortLabel;
            workflowTask.LongLabel = loaded.LongLabel;
            workflowTask.DetailLabel = loaded.DetailLabel;
        }

        protected override void createXml( WorkflowTask workflowTask, XElement workflowTaskXml )
        {
            // Writes the Entity element that createFromXml looks for, wrapping the entity built by
            // CreateEntity.
            workflowTaskXml.Add( new EntityLoader( Session ).CreateXml( CreateEntity( workflowTask ) ) );
        }

        /// <summary>
        /// Returns the name unchanged when no qualifier was given; otherwise it combines the
        /// qualifier and the name through ObjectNameHelper.CreateCompositeObjectName.
        /// </summary>
        private string resolveEntityAttributeName( string attributeName )
        {
            if ( !_useFullyQualifiedReferencing )
            {
                return attributeName;
            }

            return ObjectNameHelper.CreateCompositeObjectName( _qualifierReference, attributeName );

        }
#endregion // Methods
    }
}

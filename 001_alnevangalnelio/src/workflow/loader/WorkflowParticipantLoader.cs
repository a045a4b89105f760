/*
 * Maps a WorkflowParticipant to a Participant element and back. The domain key, name and person id
 * are plain child elements. Each is read only when present and written only when it holds a
 * non-empty value, so an empty string or Guid.Empty leaves no element and the property is not set
 * on read. The community contact key is handed to a new EntityKeyLoader in both directions. The
 * action name and time go through the GetString, GetDateTime and SetValue helpers without any
 * presence check.
 */
using System;
using System.Xml.Linq;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.workflow.loader
{
    /// <summary>
    /// WorkflowParticipant Loader.
    /// </summary>
    public class WorkflowParticipantLoader : LoaderBase<WorkflowParticipant>
    {
        #region Constructors

        public WorkflowParticipantLoader( )
            : base( "Participant", "Participants" )
        {
        }

        #endregion // Constructors


        #region Methods

        protected override void createFromXml( XElement workflowParticipantXml, WorkflowParticipant workflowParticipant )
        {
            var participantDomainKeyXml = workflowParticipantXml.Element( "DomainKey" );
            if ( participantDomainKeyXml != null )
            {
                workflowParticipant.ParticipantDomainKey = participantDomainKeyXml.Value;
            }

            var participantNameXml = workflowParticipantXml.Element( "Name" );
            if ( participantNameXml != null )
            {
                workflowParticipant.ParticipantName = participantNameXml.Value;
            }

            var participantPersonIdXml = workflowParticipantXml.Element( "PersonId" );
            if ( participantPersonIdXml != null )
            {
                // Guid.Parse throws FormatException when the text is not a GUID, so a malformed
                // PersonId makes the whole load fail rather than being skipped.
                workflowParticipant.ParticipantPersonId = Guid.Parse( participantPersonIdXml.Value );
            }

            var participantCommunityContactKeyXml = workflowParticipantXml.Element( "CommunityContactKey" );
            if ( participantCommunityContactKeyXml != null )
            {
                // The element given to the key loader is the CommunityContactKey child itself, not
                // the participant element.
                var communityContactKeyLoader = new EntityKeyLoader();

                workflowParticipant.CommunityContactKey = communityContactKeyLoader.CreateFromXml( participantCommunityContactKeyXml );
            }

            workflowParticipant.ActionName = workflowParticipantXml.GetString( "ActionName" );

            workflowParticipant.ActionDateTime = workflowParticipantXml.GetDateTime( "ActionDateTime" );
        }

        protected override void createXml( WorkflowParticipant workflowParticipant, XElement workflowParticipantXml )
        {
            // IsNullOrEmpty rather than a null check, so an empty value is dropped as well: a
            // ParticipantName of "" writes no Name element.
            if ( !string.IsNullOrEmpty( workflowParticipant.ParticipantDomainKey ) )
            {
                var participantDomainKeyXml = new XElement( "DomainKey" )
                {
                    Value = workflowParticipant.ParticipantDomainKey
                };
                workflowParticipantXml.Add( participantDomainKeyXml );
            }

            if ( !string.IsNullOrEmpty( workflowParticipant.ParticipantName ) )
            {
                var participantNameXml = new XElement( "Name" )
                {
                    Value = workflowParticipant.ParticipantName
                };
                workflowParticipantXml.Add( participantNameXml );
            }

            // Guid.Empty is treated as no person and writes no PersonId element. Other values are
            // written in Guid.ToString's default hyphenated form, which Guid.Parse accepts on
            // read.
            if ( workflowParticipant.ParticipantPersonId != Guid.Empty )
            {
                var participantPersonIdXml = new XElement( "PersonId" )
                {
                    Value = workflowParticipant.ParticipantPersonId.ToString()
                };
                workflowParticipantXml.Add( participantPersonIdXml );
            }

            if ( workflowParticipant.CommunityContactKey != null )
            {
                var communityContactKeyLoader = new EntityKeyLoader();

                workflowParticipantXml.Add( communityContactKeyLoader.CreateXml( workflowParticipant.CommunityContactKey ) );
            }

            // ActionName and ActionDateTime are always passed to SetValue, unlike the optional
            // fields above; the read side uses the same two names with GetString and GetDateTime.
            workflowParticipantXml.SetValue( "ActionName", workflowParticipant.ActionName );

            workflowParticipantXml.SetValue( "ActionDateTime", workflowParticipant.ActionDateTime );
        }

        #endregion // Methods
    }
}

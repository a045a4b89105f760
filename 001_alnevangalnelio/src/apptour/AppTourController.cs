/*
 * Fetches one app tour topic by its fully qualified name, using the AppTour GetDomainAppTours
 * command. The reply's "Topic" element is parsed into a Topic and passed to the caller's handler
 * in a DataResult.
 */
using System;
using alnevan.galnelio.apptour.loader;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.service.execute;

namespace alnevan.galnelio.apptour
{
    public class AppTourController : ControllerBase
    {
        public AppTourController( ControllerSettings settings,
            ControllerState controllerState )
            : base( settings, controllerState )
        {
        }

        public void GetDomainAppTopic( string fullyQualifiedTopic, Action<DataResult<Topic>> resultHandler )
        {
            Command command = new Command( PlatformFeature.AppTour, AppTourCommand.GetDomainAppTours );
            command.AddParameter("Topic", fullyQualifiedTopic);

            // A new TopicLoader is created for each request; it is captured by the callback below.
            TopicLoader topicLoader = new TopicLoader();
            
            CommandController commandController = new CommandController( this.Settings, this.State );
            commandController.ExecuteCommand( command,
                commandResult =>
                {
                    if ( commandResult.HasErrors )
                    {
                        // On errors the handler gets a DataResult that carries the command's
                        // errors and no Topic.
                        resultHandler.Invoke( new DataResult<Topic>( commandResult ) );
                    }
                    else
                    {
                        DataResult<Topic> dataResult = new DataResult<Topic>( commandResult  );

                        // The topic is read from the "Topic" child of the result XML.
                        var topicXml = commandResult.ResultXml.Element( "Topic" );

                        var topic = topicLoader.CreateFromXml( topicXml );
                        dataResult.Result = topic;
                        resultHandler.Invoke( dataResult );
                    }
                } );
        }
    }
}

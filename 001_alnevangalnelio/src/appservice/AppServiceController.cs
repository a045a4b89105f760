/*
 * Sends AppService feature commands through a CommandController and turns the XML replies into
 * results for asynchronous handlers. The query methods parse lists with loaders that are created
 * once and shared by every controller instance. The update methods send an XML-encoded
 * AppServiceItem and report only success or errors. AppServiceItem is a plain data holder for an
 * app service plus an authentication user and token.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using alnevan.galnelio.appservice.loader;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;

using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.session;



namespace alnevan.galnelio.appservice
{
    public class AppServiceController : ControllerBase
    {
        #region Private Vars

        /// <summary>
        /// Created once in the static constructor and reused by every call and every controller
        /// instance.
        /// </summary>
        private static AppServiceItemLoader _appServiceItemLoader;
        private static EntityLoader         _entityLoader;

        #endregion

        #region Static Ctors

        static AppServiceController()
        {
            _appServiceItemLoader = new AppServiceItemLoader();
            _entityLoader         = new EntityLoader( null );
        }

        #endregion

        public AppServiceController( ControllerSettings settings, ControllerState state) : base(settings, state)
        { 
        }
        
        #region Public Api	
		
        public void GetAllItems( DataResultHandler<List<AppServiceItem>> dataResultHandler )
        {
            Command command = new Command( PlatformFeature.AppService, AppServiceCommand.GetAllItems );
            // A new CommandController is built for each call from this controller's settings and
            // state.
            CommandController commandController = new CommandController( this.Settings, this.State );

            commandController.ExecuteCommand( command, (executeResult) =>
            {
                // The DataResult is built from executeResult, so its error state carries over
                // before any parsing.
                DataResult<List<AppServiceItem>> dataResult = new DataResult<List<AppServiceItem>>( executeResult );
                if ( dataResult.CompletedWithoutErrors )
                {
                    // When the reply has no "AppServiceItems" element, Result is never assigned
                    // and the handler still receives the result.
                    XElement filtersXml = executeResult.ResultXml.Element( "AppServiceItems" );
                    if ( filtersXml != null )
                    {
                        dataResult.Result =_appServiceItemLoader.CreateListFromXml( filtersXml ).ToList();
                    }
                }

                // Runs on both the success path and the error path, so the handler is always
                // called once the command completes.
                processDataResult<List<AppServiceItem>>( dataResult, dataResultHandler );
            } );
        }

        public void GetUsers( DataResultHandler<List<Entity>> dataResultHandler )
        {
            Command command = new Command( PlatformFeature.AppService, AppServiceCommand.GetUsers);

            CommandController commandController = new CommandController(this.Settings, this.State);

            commandController.ExecuteCommand( command, (executeResult) =>
            {
                DataResult<List<Entity>> dataResult = new DataResult<List<Entity>>( executeResult );
                if (dataResult.CompletedWithoutErrors)
                {
                    // Users arrive under "Entities" and are parsed by the shared EntityLoader; if
                    // that element is missing, Result stays unset.
                    XElement entitiesXml = executeResult.ResultXml.Element("Entities");
                    if (entitiesXml != null)
                    {
                        var users = _entityLoader.CreateListFromXml( entitiesXml ).ToList();            

                        dataResult.Result = users;
                    }
                }

                processDataResult<List<Entity>>( dataResult, dataResultHandler );
            });
        }

        public void SetUser( AppServiceItem appServiceItem, long domainUserId , ResultHandler resultHandler )
        {
            Command command = new Command( PlatformFeature.AppService, AppServiceCommand.SetUser );

            XElement itemXml = _appServiceItemLoader.CreateXml( appServiceItem );
            // The item is serialized to XML and then XML-encoded, so it travels as a single string
            // parameter.
            command.AddParameter( "AppServiceItem", StringHelper.XmlEncode( itemXml.ToString() ) );
            command.AddParameter( "DomainUserId", domainUserId );

            CommandController commandController = new CommandController( this.Settings, this.State );
            commandController.ExecuteCommand( command, (executeresult) =>
            {
                // No reply data is parsed; only the outcome goes to the handler.
                processResult( executeresult, resultHandler );
            } );
        }

        public void RemoveUser( AppServiceItem appServiceItem, ResultHandler resultHandler )
        {
            Command command = new Command( PlatformFeature.AppService, AppServiceCommand.RemoveUser );

            XElement itemXml = _appServiceItemLoader.CreateXml( appServiceItem );

            // Unlike SetUser, this call sends only the item, with no domain user id.
            command.AddParameter( "AppServiceItem", StringHelper.XmlEncode( itemXml.ToString() ) );
           
            CommandController commandController = new CommandController( this.Settings, this.State );
            commandController.ExecuteCommand( command, (executeresult) =>
            {
                processResult( executeresult, resultHandler );
            } );
        }
        
        #endregion
    }

    /// <summary>
    /// Pairs an app service with the authentication user and token for it. AppServiceItemLoader
    /// converts it to and from XML.
    /// </summary>
    public class AppServiceItem
    {
        private AppService  _appService;
        private string      _authenticationUser;
        private string      _authenticationToken;

        #region Properties

        public AppService AppService 
        {
            get { return this._appService; }
            set{ this._appService = value; }
        }

        public string AuthenticationUser
        {
            get{ return this._authenticationUser; }
            set{ this._authenticationUser = value; }
        }

        public string AuthenticationToken
        {
            get{ return this._authenticationToken; }
            set{ this._authenticationToken = value; }
        }

        #endregion		

        public AppServiceItem()
        {			
        }
    }
}

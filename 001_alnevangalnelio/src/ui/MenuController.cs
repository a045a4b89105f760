/*
 * Sends menu commands to the server through CommandController and turns the XML replies into typed
 * results. Each method builds a named Command with parameters and runs it with a callback. The
 * callback wraps the raw result in a DataResult and parses the payload only when the command
 * completed without errors. It then hands the DataResult and the caller's handler to
 * processDataResult, so the handler is reached on failure too, with Result not assigned by these
 * methods.
 */
namespace alnevan.galnelio.ui
{
	using alnevan.galnelio.command;
	using alnevan.galnelio.common;
	using alnevan.galnelio.controller;
	using alnevan.galnelio.service.execute;
	using alnevan.galnelio.ui.loader;
	using alnevan.galnelio.utility;

	using System.Collections.Generic;
	using System.Linq;

    /// <summary>
    /// Settings and State come from the base controller and are passed to each new
    /// CommandController.
    /// </summary>
    public class MenuController : ControllerBase
	{
		public MenuController( ControllerSettings settings, ControllerState controllerState )
			: base( settings, controllerState )
		{
		}

		/// <summary>
		/// Batches many menu requests into one Menu.GetAll call. The requests are gathered into a
		/// MenuRequests collection, serialized to XML, XML-encoded and sent as a single string
		/// parameter.
		/// </summary>
		public void GetMenus( IEnumerable<MenuRequest> menuRequests, DataResultHandler<IEnumerable<MenuResult>> dataResultHandler )
		{
			MenuRequests requests = new MenuRequests( "MenuRequests" );

			foreach( MenuRequest request in menuRequests )
			{
				requests.Add( request );
			}

			Command command = new Command( "Menu.GetAll" );
			command.AddParameter( "MenuRequests", StringHelper.XmlEncode( requests.Properties.CreateXml().ToString() ) );

			CommandController commandController = new CommandController( Settings, State );
			commandController.ExecuteCommand( command, result =>
			{
				DataResult<IEnumerable<MenuResult>> dataResult = new DataResult<IEnumerable<MenuResult>>( result );

				// On success Result is always a list, possibly empty. A missing MenuResults
				// element yields zero entries rather than null.
				if( result.CompletedWithoutErrors )
				{
					List<MenuResult> menuResults = new List<MenuResult>();

					var menuResultsXml = result.ResultXml?.Element( "MenuResults" );
					if( menuResultsXml != null )
					{
						MenuResultLoader loader = new MenuResultLoader();

						// Each MenuResult child element is parsed by the same loader and appended
						// in document order.
						foreach( var xml in menuResultsXml.Elements( "MenuResult" ) )
						{
							MenuResult menuResult = loader.CreateFromXml( xml );
							menuResults.Add( menuResult );
						}
					}

					dataResult.Result = menuResults;
				}

				processDataResult( dataResult, dataResultHandler );
			} );
		}

        /// <summary>
        /// Get an initialized MenuResult object from the server
        /// </summary>
        /// <param name="menuRequest">The required properties for Menu.Get: MenuName, EntityActionListName, EntityId, EntityDefName, PartitionId, WorkflowName, DomainKey </param>
        /// <param name="dataResultHandler">The handler for the DataResult of the command</param>
        public void GetMenu( MenuRequest menuRequest, DataResultHandler<MenuResult> dataResultHandler )
		{
			// Unlike GetMenus, each request field is sent as its own command parameter rather than
			// as serialized XML.
			Command command = new Command( "Menu.Get" );
			command.AddParameter( "MenuName", menuRequest.MenuName );
			command.AddParameter( "EntityActionListName", menuRequest.EntityActionListName );
			command.AddParameter( "EntityId", menuRequest.EntityId );
			command.AddParameter( "EntityDefName", menuRequest.EntityDefName );
			command.AddParameter( "PartitionId", menuRequest.PartitionId );
			command.AddParameter( "WorkflowName", menuRequest.WorkflowName );
			command.AddParameter( "DomainKey", menuRequest.DomainKey );

            CommandController commandController = new CommandController( Settings, State );
            commandController.ExecuteCommand(command, result =>
            {
                DataResult<MenuResult> dataResult = new DataResult<MenuResult>(result);

                if (dataResult.CompletedWithoutErrors)
                {
                    // A successful reply must contain a MenuResult element, which is read and
                    // handed straight to the loader.
                    var resultXml = result.ResultXml.Element("MenuResult");

                    MenuResultLoader loader = new MenuResultLoader();

                    MenuResult menuResult = loader.CreateFromXml(resultXml);

                    dataResult.Result = menuResult;
                }

                processDataResult( dataResult, dataResultHandler );
            } );
		}

        /// <summary>
        /// Get a list of the MenuItems for a specific EntityActionListName
        /// </summary>
		public void GetEntityActionListMenuItems( EntityActionListMenuItemRequest entityActionListMenuItemRequest, DataResultHandler<List<MenuItem>> dataResultHandler )
		{
			// The entity key is sent in its string form.
			string entityKeyString = entityActionListMenuItemRequest.EntityKey.ToString();

			Command command = new Command("Menu.GetEntityActionListMenuItems");
			command.AddParameter("EntityActionListName", entityActionListMenuItemRequest.EntityActionListName);
			command.AddParameter("EntityKey", entityKeyString);
			command.AddParameter("EntityDefName", entityActionListMenuItemRequest.EntityDefName);
			command.AddParameter("PartitionId", entityActionListMenuItemRequest.PartitionId);
			command.AddParameter("AppName", entityActionListMenuItemRequest.AppName);
          
			CommandController commandController = new CommandController( Settings, State );
			commandController.ExecuteCommand( command, result =>
			{
				DataResult<List<MenuItem>> dataResult = new DataResult<List<MenuItem>>( result );

				if( dataResult.CompletedWithoutErrors )
				{
					var resultXml = result.ResultXml.Element( "MenuItems" );

					// If the reply has no MenuItems element, Result is left unassigned rather than
					// set to an empty list, unlike in GetMenus.
					if( resultXml != null )
					{
						MenuItemLoader menuItemLoader = new MenuItemLoader();
                        // CreateListFromXml yields an enumerable. ToList turns it into the List
                        // that the handler type requires.
                        List<MenuItem> menuItems = menuItemLoader.CreateListFromXml( resultXml ).ToList();

                        dataResult.Result = menuItems;
                    }
				}

				processDataResult( dataResult, dataResultHandler );
			} );
		}
	}
}

/*
 * Fetches the theme text by running a "Theme.Get" command through a CommandController built from
 * this controller's Settings and State. The theme reaches the caller only through
 * dataResultHandler, never as a return value.
 */
#region Imported Types

using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.command;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;
using System.Linq;

#endregion

namespace alnevan.galnelio.ui
{
    public class ThemeController : ControllerBase
    {
        public ThemeController( ControllerSettings settings, ControllerState controllerState )
            : base( settings, controllerState )
        {
        }

        public void GetTheme( DataResultHandler<string> dataResultHandler )
        {
            Command command = new Command( "Theme.Get" );
            CommandController commandController = new CommandController( Settings, State );
            commandController.ExecuteCommand( command, delegate( ExecuteResult executeResult )
            {
                DataResult<string> kResult = new DataResult<string>( executeResult );
                if( kResult.CompletedWithoutErrors )
                {
                    // First throws InvalidOperationException when the result XML has no Theme
                    // element. Only the first Theme element is used, and its value is XML-decoded
                    // before it is stored.
                    System.Xml.Linq.XElement rElm = executeResult.ResultXml.Descendants( "Theme" ).First();
                    kResult.Result = StringHelper.XmlDecode( rElm.Value );
                }
                // This call runs on both paths, so the handler also receives results that had
                // errors, with Result left unset.
                processDataResult( kResult, dataResultHandler );
            } );
        }
    }
}

using alnevan.galnelio.common;
using alnevan.galnelio.command;
using alnevan.galnelio.controller;
using alnevan.galnelio.property;
using alnevan.galnelio.service.execute;

namespace alnevan.galnelio.font
{
	/// <summary>
	/// Provides methods for retrieving information related to fonts.
	/// </summary>
	public class FontController : ControllerBase
	{
		/// <summary>
		/// Constructs a controller instance for performing actions in a server process context.
		/// </summary>
		/// <param name="settings">Server configuration settings.</param>
		/// <param name="controllerState">State information shared by all controllers in the server process context.</param>
		public FontController( ControllerSettings settings, ControllerState controllerState ) : base( settings, controllerState )
		{
		}

		/// <summary>
		/// Retrieves a list of font family names and their localized names.
		/// </summary>
		/// <param name="cultureCode">The Culture Code used to determine the appropriate localized font family names.</param>
		/// <param name="dataResultHandler">A handler for receiving the <see cref="DataResult{T}.Result"/> from the <see cref="FontController.GetFontFamilyList(string, DataResultHandler{FontFamilyInfoCollection})"/> <see cref="DataResult{T}"/>.</param>
		public void GetFontFamilyList( string cultureCode, DataResultHandler<FontFamilyInfoCollection> dataResultHandler )
		{
			Command command = new Command( PlatformFeature.Font, FontCommand.GetFontFamilyList );
			command.AddParameter( "CultureCode", cultureCode );

			// A new command controller is built for each call from the settings and state this
			// controller shares.
			CommandController commandController = new CommandController( Settings, State );
			commandController.ExecuteCommand( command, ( ExecuteResult executeResult ) =>
			{
				// The result wraps the execute result before the error check so the handler still
				// receives error details when Result stays unset.
				DataResult<FontFamilyInfoCollection> result = new DataResult<FontFamilyInfoCollection>( executeResult );
				if(executeResult.CompletedWithoutErrors)
				{
					PropertyCollection properties;
					// "FontFamilies" must match the element the server returns; XElement.Element
					// returns null when no such child exists.
					properties = new PropertyCollection( executeResult.ResultXml.Element( "FontFamilies" ), "" );
					result.Result = new FontFamilyInfoCollection( properties );
				}

				// Reached on both the success and the failure path, so a failed request still goes
				// through processDataResult.
				processDataResult(result, dataResultHandler);
			});
		}

		/// <summary>
		/// Retrieves a list of available font sizes.
		/// </summary>
		/// <param name="cultureCode">The Culture Code used to determine the appropriate localized size names (if applicable, currently unused).</param>
		/// <param name="dataResultHandler">A handler for receiving the <see cref="DataResult{T}.Result"/> from the <see cref="FontController.GetFontSizeList(string, DataResultHandler{FontSizeInfoCollection})"/> <see cref="DataResult{T}"/>.</param>
		public void GetFontSizeList( string cultureCode, DataResultHandler<FontSizeInfoCollection> dataResultHandler )
		{
			Command command = new Command( PlatformFeature.Font, FontCommand.GetFontSizeList );
			command.AddParameter( "CultureCode", cultureCode );

			CommandController commandController = new CommandController( Settings, State );
			commandController.ExecuteCommand( command, ( ExecuteResult executeResult ) =>
			{
				DataResult<FontSizeInfoCollection> result = new DataResult<FontSizeInfoCollection>( executeResult );
				if(executeResult.CompletedWithoutErrors)
				{
					PropertyCollection properties;
					// Same pattern as the family list, reading the "FontSizes" element instead.
					properties = new PropertyCollection( executeResult.ResultXml.Element( "FontSizes" ), "" );
					result.Result = new FontSizeInfoCollection( properties );
				}

				processDataResult(result, dataResultHandler);
			});
		}
	}
}

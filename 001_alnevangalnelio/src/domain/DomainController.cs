/*
 * Fetches and saves domain-level data (domain users, domain settings, authentication settings,
 * password defaults, domain lists, profile info) through asynchronous server calls. Each public
 * method builds either a DataSource query run by DataSourceController.Get or a named Command run
 * by CommandController.ExecuteCommand, both created fresh from the inherited Settings and State.
 * It then supplies a callback that wraps the raw result in DataResult<T> or Result. The callback
 * decodes the payload only when the call completed without errors and passes the wrapper to
 * processDataResult or processResult to reach the caller's handler. Entity results are decoded by
 * static helpers that read the first entity's attributes by name, and command results are read
 * from ResultXml with XElement queries and loader classes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.data;
using alnevan.galnelio.entity;
using alnevan.galnelio.group;
using alnevan.galnelio.service;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.session;
using alnevan.galnelio.service.get;
using alnevan.galnelio.utility;
using alnevan.galnelio.account;
using alnevan.galnelio.property;
using alnevan.galnelio.timezone.loader;
using alnevan.galnelio.accessLevel;
using alnevan.galnelio.session.loader;
using alnevan.galnelio.host;
using alnevan.galnelio.authentication;
namespace alnevan.galnelio.domain
{
    /// <summary>
    /// Declares no fields, so every request gets its context only from the Settings and State
    /// handed to the base constructor, and calls share no state through this class.
    /// </summary>
    public class DomainController : ControllerBase
    {
        /// <summary>
        /// Passes both arguments to the base unchanged; the body adds nothing.
        /// </summary>
        public DomainController(ControllerSettings settings, ControllerState controllerState) : base(settings, controllerState)
        {
        }

        /// <summary>
        /// Queries the domain user data source for one id and maps the first returned entity with
        /// createDomainUser. When the call has errors no Result is assigned, but the wrapper still
        /// goes to processDataResult.
        /// </summary>
        public void GetDomainUser(long domainUserId, DataResultHandler<DomainUser> dataResultHandler)
        {
            var dataSource = new DataSource("alnevan_UserManagement.alnevan_DomainUserData");
            var dsCriteria = new DataSourceCriteria(dataSource);
            // Parameter values are set as strings, so the id is converted first; for example 42 is
            // sent as "42".
            dsCriteria.Parameters.SetParameterValue("Id", domainUserId.ToString());
			// bool.ToString() yields "True", so this parameter is sent as the text "True".
			// createDomainUser has cases for the AuthenticationDomainId and
			// AuthenticationDomainKey attributes.
			dsCriteria.Parameters.SetParameterValue("IncludeAuthenticationDomainId", true.ToString());
            DataSourceController dsController = new DataSourceController(Settings, State);
            // The lambda runs when Get completes, not before this method returns.
            // processDataResult is reached on both the success and the failure path.
            dsController.Get(dataSource, dsCriteria, (result) =>
            {
                var dataResult = new DataResult<DomainUser>(result);
                if (dataResult.CompletedWithoutErrors)
                {
                    dataResult.Result = createDomainUser(result);
                }

                processDataResult(dataResult, dataResultHandler);
            });
        }
        /// <summary>
        /// Runs the Domain-service command for authentication settings and builds an
        /// AuthenticationSettingsData from child elements of ResultXml. Decoding happens only when
        /// the wrapped result completed without errors.
        /// </summary>
        public void GetAuthenticationSettings(DataResultHandler<AuthenticationSettingsData> dataResultHandler)
		{
            var command = new Command("Domain.GetAuthenticationSettings"){ServiceType = ServiceType.Domain};
            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (executeResult) =>
            {
                var dataResult = new DataResult<AuthenticationSettingsData>(executeResult);
                if (dataResult.CompletedWithoutErrors)
                {
                    var result = new AuthenticationSettingsData();
                    
                    // Boolean.Parse accepts only "true" or "false" text, ignoring case and
                    // surrounding whitespace, so this element's text must be one of those.
                    result.SsoEnabled = Boolean.Parse(executeResult.ResultXml.GetElementString("SsoEnabled"));
                    result.SsoConnectionName = executeResult.ResultXml.GetElementString("SsoConnectionName");
                    // Kept as the raw element instead of a string so that a missing element can be
                    // told apart from a present one. It is parsed further down.
                    var UseSsoEmbeddedBrowserValue = executeResult.ResultXml.Element("UseSsoEmbeddedBrowser");
                    result.ExternalAuthenticationEnabled = executeResult.ResultXml.GetElementBool("ExternalAuthenticationEnabled");
                    var extAuthType = executeResult.ResultXml.GetElementString("ExternalAuthenticationType");
                    // A missing or empty type maps to ExternalAuthenticationType.None. Any other
                    // text goes through EnumHelper.Parse; for example "None" gives the same value
                    // by parsing.
                    ExternalAuthenticationType externalAuthenticationType = string.IsNullOrEmpty(extAuthType) ? ExternalAuthenticationType.None : EnumHelper<ExternalAuthenticationType>.Parse(extAuthType);

                    // The flag is set only when the element exists and its text parses as a bool.
                    // Otherwise UseSsoEmbeddedBrowser keeps whatever a new
                    // AuthenticationSettingsData holds, and SaveAuthenticationSettings later omits
                    // it if it has no value.
                    if (UseSsoEmbeddedBrowserValue != null && Boolean.TryParse(UseSsoEmbeddedBrowserValue.Value, out var UseSsoEmbeddedBrowser))
                    {
                        result.UseSsoEmbeddedBrowser = UseSsoEmbeddedBrowser;
                    }
                    result.ExternalAuthenticationType = externalAuthenticationType;
                    result.ExternalAuthenticationSsoConnectionName = executeResult.ResultXml.GetElementString("ExternalAuthenticationSsoConnectionName"); 
                    dataResult.Result = result;
                }
                processDataResult(dataResult, dataResultHandler);
            });
		}
        
       

        /// <summary>
        /// Sends every field of data as a parameter of the Domain-service save command. No payload
        /// is read back; the outcome is wrapped in Result and passed to processResult.
        /// </summary>
        public void SaveAuthenticationSettings(AuthenticationSettingsData data, ResultHandler resultHandler)
        {
            var command    = new Command("Domain.SaveAuthenticationSettings" );
            command.ServiceType = ServiceType.Domain;
            command.AddParameter("SsoEnabled", data.SsoEnabled);
            command.AddParameter("SsoConnectionName", data.SsoConnectionName);
            command.AddParameter("ExternalAuthenticationEnabled", data.ExternalAuthenticationEnabled);
            // Sent as the enum value. GetAuthenticationSettings reads the returned text back with
            // EnumHelper.Parse.
            command.AddParameter("ExternalAuthenticationType", data.ExternalAuthenticationType);
            command.AddParameter("ExternalAuthenticationSsoConnectionName", data.ExternalAuthenticationSsoConnectionName);
            
            // UseSsoEmbeddedBrowser is nullable, as the HasValue check shows. An unset value omits
            // the parameter entirely instead of sending an empty one.
            if (data.UseSsoEmbeddedBrowser.HasValue)
            {
                command.AddParameter("UseSsoEmbeddedBrowser", data.UseSsoEmbeddedBrowser);
            }


            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (executeResult) =>
            {
                // Wraps the raw ExecuteResult so processResult gets the same Result type that
                // other save-style calls build.
                var result = new Result(executeResult); 

                processResult(result, resultHandler);
            });

        }

        

        /// <summary>
        /// Runs the general domain settings data source with no parameters.
        /// GetDomainTimeZoneSettings and GetDomainAccessLevelSettings use the same decoder,
        /// createDomainSettingsData, so each fills only the attributes its own data source returns.
        /// </summary>
        public void GetDomainSettingsData(DataResultHandler<DomainSettingsData> dataResultHandler)
        {
            var dataSource = new DataSource("alnevan_DomainSettings.alnevan_DomainSettingsData");
            var dsCriteria = new DataSourceCriteria(dataSource);

            DataSourceController dsController = new DataSourceController(Settings, State);
            dsController.Get(dataSource, dsCriteria, (result) =>
            {
                var dataResult = new DataResult<DomainSettingsData>(result);
                if (dataResult.CompletedWithoutErrors)
                {
                    // createDomainSettingsData always returns an object, even for an empty entity
                    // set, so on success the handler never receives a null Result from this path.
                    dataResult.Result = createDomainSettingsData(result);
                }

                processDataResult(dataResult, dataResultHandler);
            });
        }

        /// <summary>
        /// Same flow as GetDomainSettingsData but against the time-zone data source. Any settings
        /// not returned keep defaults, and once an entity exists InactivityLockEnabled is set to
        /// true when no explicit value came back.
        /// </summary>
        public void GetDomainTimeZoneSettings(DataResultHandler<DomainSettingsData> dataResultHandler)
        {
            
            var dataSource = new DataSource("alnevan_DomainTimeZone.alnevan_DomainTimeZoneSettingsData");
            var dsCriteria = new DataSourceCriteria(dataSource);

            DataSourceController dsController = new DataSourceController(Settings, State);
            dsController.Get(dataSource, dsCriteria, (result) =>
            {
                var dataResult = new DataResult<DomainSettingsData>(result);
                if (dataResult.CompletedWithoutErrors)
                {
                    dataResult.Result = createDomainSettingsData(result);
                }

                processDataResult(dataResult, dataResultHandler);
            });
        }

        /// <summary>
        /// Same flow against the access-level settings data source. Its DomainAccessLevelSettings
        /// attribute, if present, is decoded into an AccessLevelDomainInfo.
        /// </summary>
        public void GetDomainAccessLevelSettings(DataResultHandler<DomainSettingsData> dataResultHandler)
        {
            
            var dataSource = new DataSource("alnevan_DomainSettings.alnevan_DomainAccessLevelSettingsData");
            var dsCriteria = new DataSourceCriteria(dataSource);
			
            DataSourceController dsController = new DataSourceController(Settings, State);
            dsController.Get(dataSource, dsCriteria, (result) =>
            {
                var dataResult = new DataResult<DomainSettingsData>(result);
                if (dataResult.CompletedWithoutErrors)
                {
                    dataResult.Result = createDomainSettingsData(result);
                }

                processDataResult(dataResult, dataResultHandler);
            });
        }

        /// <summary>
        /// Asks the Gateway service, not the Domain service, for default password settings and
        /// decodes them with PasswordSettingDataLoader.
        /// </summary>
        public void GetPasswordSettingDefaults(DataResultHandler<PasswordSettingData> dataResultHandler)
        {
            var command = new Command("Domain.GetPasswordSettingDefaults" );
            command.ServiceType = ServiceType.Gateway;
            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (executeResult) =>
            {
                var dataResult = new DataResult<PasswordSettingData>(executeResult);
                if (dataResult.CompletedWithoutErrors)
                {
                    // Element looks only at direct children of ResultXml. If no PasswordSetting
                    // child exists, the call still counts as completed without errors but no
                    // Result is assigned.
                    var passwordSettingElement = executeResult.ResultXml.Element("PasswordSetting");
                    if (passwordSettingElement != null)
                    {
                        var passwordSettingData = new PasswordSettingDataLoader().CreateFromXml(passwordSettingElement);
                        dataResult.Result = passwordSettingData;
                    }
                }

                processDataResult(dataResult, dataResultHandler);
            });
        }

        /// <summary>
        /// Runs the user-removal command with the id under DomainUserId. No ServiceType is set
        /// here, so the command keeps whatever default Command gives it.
        /// </summary>
        public void RemoveUser(long userId, ResultHandler resultHandler)
        {
            var command = new Command("DomainUser.RemoveUser");
            command.AddParameter("DomainUserId", userId);
            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (executeResult) =>
            {
                // The raw ExecuteResult goes straight to processResult here, whereas
                // SaveAuthenticationSettings wraps it in Result first.
                processResult(executeResult, resultHandler);
            });
        }

        /// <summary>
        /// Requests the domain list from the Gateway service. The decoding is shared with
        /// GetLicenseAdminDomains through getDomainsComplete.
        /// </summary>
        public void GetDomains(DataResultHandler<List<Domain>> dataResultHandler)
        {
            var command = new Command("Domain.GetDomains"){ServiceType = ServiceType.Gateway};
            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (executeResult) =>
            {
                getDomainsComplete(executeResult, dataResultHandler);
            });
        }

        /// <summary>
        /// Runs the command for the development group and returns the Name value of the DevGroup
        /// child element as a string.
        /// </summary>
        public void GetDevGroup(string devGroupName, DataResultHandler<string> resultHandler)
        {
            Command command = new Command("Domain.GetDevGroup");
            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, executeResult =>
            {
                var dataResult = new DataResult<string>(executeResult);
                // The success test here reads executeResult directly, while the other methods test
                // the DataResult that wraps it.
                if (executeResult.CompletedWithoutErrors)
                {
                    // Element finds only a direct child of ResultXml named DevGroup. GetString
                    // then reads Name from that element.
                    dataResult.Result = executeResult.ResultXml.Element("DevGroup").GetString("Name");
                }

                processDataResult(dataResult, resultHandler);
            });
        }
        /// <summary>
        /// Sends the group name under the DevGroup parameter. The callback only forwards the
        /// outcome, since no payload is expected back.
        /// </summary>
        public void SetDevGroup(string devGroupName, ResultHandler resultHandler)
        {
            var command = new Command("Domain.SetDevGroup");
            command.AddParameter("DevGroup", devGroupName);

            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (executeResult) => processResult(executeResult, resultHandler));
        }

        /// <summary>
        /// Sends the new label under the Label parameter and forwards only the outcome.
        /// </summary>
        public void UpdateCurrentDomainLabel(string label, ResultHandler resultHandler)
        {
            Command command = new Command("Domain.UpdateCurrentDomainLabel");
            command.AddParameter("Label", label);
            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (executeResult) => processResult(executeResult, resultHandler));
            
        }

        /// <summary>
        /// Sends the same Domain.GetDomains command as GetDomains plus a LicenseAdmin parameter
        /// with the text "True". The reply is decoded identically.
        /// </summary>
        public void GetLicenseAdminDomains(DataResultHandler<List<Domain>> dataResultHandler)
        {
            var command = new Command("Domain.GetDomains"){ServiceType = ServiceType.Gateway};
            command.AddParameter("LicenseAdmin",true.ToString());
            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (executeResult) =>
            {
                getDomainsComplete(executeResult, dataResultHandler);
            });
        }

        /// <summary>
        /// Runs the Domain-service profile command and decodes a SessionInfo with
        /// SessionInfoLoader.
        /// </summary>
        public void GetProfileInfo(DataResultHandler<SessionInfo> dataResultHandler)
        {
             var command = new Command("Domain.GetProfileInfo"){ServiceType = ServiceType.Domain};
            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, result =>
            {
                var dataResult = new DataResult<SessionInfo>(result);
                if (dataResult.CompletedWithoutErrors)
                {
                    // Descendants searches the whole result tree, so the first Session element at
                    // any depth is used and later ones are ignored.
                    var sessionInfoElement = result.ResultXml.Descendants("Session")
                        .FirstOrDefault();
                    // A reply without any Session element leaves Result unassigned even though the
                    // call succeeded.
                    if (sessionInfoElement != null)
                    {
                        dataResult.Result = new SessionInfoLoader().CreateFromXml(sessionInfoElement);
                    }
                }
                processDataResult(dataResult, dataResultHandler);
            });
        }

        #region "Helper Methods"

        /// <summary>
        /// Maps the first entity's attributes, matched by full name, onto a new DomainUser. An
        /// empty entity set or a null first entity returns a blank DomainUser rather than null.
        /// Attributes with null values are skipped, and names with no case here are ignored.
        /// </summary>
        private static DomainUser createDomainUser(GetResult result)
        {
            DomainUser domainUser = new DomainUser();
			if (result.EntitySet.Entities.Count == 0)
			{
				return domainUser;
			}
			Entity entity = result.EntitySet.Entities[0];
			if (entity == null)
			{
				return domainUser;
			}

            foreach (EntityAttribute att in entity.Attributes)
            {
                if (att.Value == null)
                {
                    continue;
                }
                switch (att.Name)
                {
                    case "alnevan_DomainUser.Id":
                        // Parsed from the value's string form, so it works whether the attribute
                        // is boxed as a number or as text; for example 42 or "42" both give 42.
                        domainUser.Id = long.Parse(att.Value.ToString());
                        break;
                    case "alnevan_DomainUser.IsActive":
                        // These flags use a direct cast, so the attribute must hold a boxed bool.
                        // A string such as "true" would make the cast throw InvalidCastException.
                        domainUser.IsActive = (bool)att.Value;
                        break;
                    case "alnevan_DomainUser.IsEmployee":
                        domainUser.IsEmployee = (bool)att.Value;
                        break;
                    case "alnevan_DomainUser.IsPending":
                        domainUser.IsPending = (bool)att.Value;
                        break;
                    case "alnevan_DomainUser.HasLicense":
                        domainUser.HasLicense = (bool)att.Value;
                        break;
                    case "alnevan_DomainUser.IsDomainLicense":
                        domainUser.IsDomainLicense = (bool) att.Value;
                        break;
                    case "alnevan_DomainUser.EmailAddress":
                        domainUser.EmailAddress = att.Value.ToString();
                        break;
                    case "alnevan_DomainUser.FirstName":
                        domainUser.FirstName = att.Value.ToString();
                        break;
                    case "alnevan_DomainUser.LastName":
                        domainUser.LastName = att.Value.ToString();
                        break;
                    case "alnevan_DomainUser.CompanyName":
                        domainUser.CompanyName = att.Value.ToString();
                        break;
                    case "alnevan_DomainUser.LicenseState":
                        domainUser.LicenseState = att.Value.ToString();
                        break;
                    case "alnevan_DomainUser.Status":
                        domainUser.Status = att.Value.ToString();
                        break;
                    case "alnevan_DomainUser.SubscriptionId":
                        // An empty SubscriptionId leaves the property untouched. Non-empty text
                        // must parse as a 64-bit integer.
                        if (String.IsNullOrEmpty(att.Value.ToString()))
                        {
                            break;
                        }
                        domainUser.SubscriptionId = Int64.Parse(att.Value.ToString());
                        break;
                    case "alnevan_DomainUser.LastLoginDate":
                        DateTime lastLoginDate;
                        // Text that does not parse as a date is skipped, and LastLoginDate keeps
                        // its prior value. DateTime.TryParse uses the current culture's formats.
                        if (!DateTime.TryParse(att.Value.ToString(), out lastLoginDate))
                        {
                            break;
                        }

                        domainUser.LastLoginDate = lastLoginDate;
                        break;
                    case "alnevan_DomainUser.Groups":
                        // The attribute carries an XML string. Each direct child named row under
                        // its root element becomes one Group, and the root's own name is not
                        // checked.
                        string groupsXml = att.Value.ToString();
                        if (String.IsNullOrEmpty(groupsXml))
                        {
                            break;
                        }

                        XElement root = XElement.Parse(groupsXml);
                        foreach (XElement groupElement in root.Elements("row"))
                        {
                            // Appends rather than replaces, so groups follow the order of the row
                            // elements. The key is built from the row's Id and Partition_Entity_Id
                            // values.
                            domainUser.Groups.Add(new Group()
                            {
                                Key = new EntityKey()
                                {
                                    Id = groupElement.GetLong("Id"),
                                    PartitionId = groupElement.GetLong("Partition_Entity_Id")
                                },
                                PartitionPath = groupElement.GetString("Path"),
                                Name = groupElement.GetString("Name"),
                                Label = groupElement.GetString("Label"),
                                SourceAppName = groupElement.GetString("SourceAppName"),

                            });
                        }
                        break;
					case "alnevan_DomainUser.AuthenticationDomainId":
                        // Parsed from string form like Id, so a numeric or text value both work.
                        domainUser.AuthenticationDomainId = long.Parse(att.Value.ToString());
                        break;
					case "alnevan_DomainUser.AuthenticationDomainKey":
                        domainUser.AuthenticationDomainKey = att.Value.ToString();
                        break;
                }
            }
            return domainUser;

        }
        private static AuthenticationSettingsData createAuthenticationSettingsData(GetResult result)
        {
            AuthenticationSettingsData authenticationSettingsData = new AuthenticationSettingsData();
            if (result.EntitySet.Entities.Count == 0)
            {
                return authenticationSettingsData;
            }
            Entity entity = result.EntitySet.Entities[0];
            if (entity == null)
            {
                return authenticationSettingsData;
            }

            foreach (EntityAttribute att in entity.Attributes)
            {
                if (att.Value == null)
                {
                    continue;
                }

                switch (att.Name)
                {
                    case "SsoEnabled":
                        authenticationSettingsData.SsoEnabled = bool.Parse(att.Value.ToString());
                        break;
                    case "SsoConnectionName":
                        authenticationSettingsData.SsoConnectionName = att.Value.ToString();
                        break;
                }
            }
            return authenticationSettingsData;
        }
        
        /// <summary>
        /// Maps the first entity's attributes onto a new DomainSettingsData, applying per-setting
        /// fallbacks for empty or unparseable text. Attribute order does not matter, because the
        /// defaults that depend on other settings are applied after the loop.
        /// </summary>
        private static DomainSettingsData createDomainSettingsData(GetResult result)
        {
            DomainSettingsData domainSettingsData = new DomainSettingsData();
            // These three flags record whether an explicit boolean was parsed for inactivity lock,
            // absolute expiry and inactivity expiry. The adjustments after the loop apply only
            // when it was not.
            bool inactivityLockFound = false;
            bool absoluteExpireFound = false;
            bool inactivityExpireFound = false;
            if (result.EntitySet.Entities.Count == 0)
            {
                // The early returns skip the post-loop defaults, so an empty result keeps every
                // property at the value a new DomainSettingsData has.
                return domainSettingsData;
            }

            Entity entity = result.EntitySet.Entities[0];
            if (entity == null)
            {
                return domainSettingsData;
            }
            foreach (EntityAttribute att in entity.Attributes)
            {
                if (att.Value == null)
                {
                    continue;
                }
                switch (att.Name)
                {
                    case "UserManagerToNotify":
                        // Uses Add rather than assignment, so every attribute carrying this name
                        // adds one manager id to the list.
                        domainSettingsData.UserManagerIDsToNotifyList.Add(long.Parse(att.Value.ToString()));
                        break;
                    case "AllowAutoApproval":
                        // getDomainAttributeBool turns empty or non-boolean text into false here,
                        // because no other default is passed.
                        domainSettingsData.AllowAutoApproval = getDomainAttributeBool(att.Value);
                        break;
                    case "ApprovedDomainsList":
                        domainSettingsData.ApprovedDomainsList.Add(att.Value.ToString());
                        break;
                    case "ReminderInterval":
                        domainSettingsData.ReminderInterval = long.Parse(att.Value.ToString());
                        break;
                    case "UserManagers":
                        string rootEl = att.Value.ToString();
                        if (String.IsNullOrEmpty(rootEl))
                        {
                            break;
                        }

                        // Descendants finds UserManager elements at any depth. Each one yields a
                        // DomainUser holding only Id, FirstName and LastName.
                        XElement root = XElement.Parse(rootEl);
                        foreach (XElement userMgrEl in root.Descendants("UserManager"))
                        {
                            
                            domainSettingsData.UserManagerList.Add(new DomainUser()
                            {
                                Id = userMgrEl.GetLong("Id"),
                                FirstName = userMgrEl.GetString("FirstName"),
                                LastName = userMgrEl.GetString("LastName")
                            });
                        }
                        break;
                    case "PasswordSettings":
                        string passwordSettingsXml = att.Value.ToString();
                        if (String.IsNullOrEmpty(passwordSettingsXml))
                        {
                            break;
                        }
                        var passwordSettingsNode =  XElement.Parse(passwordSettingsXml);
                        var loader = new PasswordSettingDataLoader();
                        // Replaces PasswordSettings with a fresh object built by the loader from
                        // the parsed XML.
                        domainSettingsData.PasswordSettings = loader.CreateFromXml(passwordSettingsNode);
                        break;
                    case "DomainAccessLevelSettings":
                        string domainAccessLevelSettingsXml = att.Value.ToString();
                        if (string.IsNullOrEmpty(domainAccessLevelSettingsXml))
                        {
                            break;
                        }
                        var domainAccessLevelSettingsNode = XElement.Parse(domainAccessLevelSettingsXml);
                        // The parsed XML is wrapped in a PropertyCollection, which
                        // AccessLevelDomainInfo is then built from.
                        var strPropsColl = new PropertyCollection(domainAccessLevelSettingsNode);
                        domainSettingsData.DomainAccessLevelSettings = new AccessLevelDomainInfo(strPropsColl);
                        break;
                    case "DomainTimeZoneSettings":
                        string domainTimeZoneSettingsXml = att.Value.ToString();
                        if (String.IsNullOrEmpty(domainTimeZoneSettingsXml))
                        {
                            break;
                        }
                        var domainTimeZoneSettingsNode = XElement.Parse(domainTimeZoneSettingsXml);
                        var timeZoneLoader = new TimeZoneLoader();
                        domainSettingsData.DomainTimeZone = timeZoneLoader.CreateFromXml(domainTimeZoneSettingsNode);
                        break;
                    case "DomainDefaultFontName":
                        // Font name and size are kept as plain strings. An empty value leaves the
                        // property as it was.
                        string domainDefaultFontNameXml = att.Value.ToString();
                        if (string.IsNullOrEmpty(domainDefaultFontNameXml))
                        {
                            break;
                        }
                        domainSettingsData.DomainDefaultFontName = domainDefaultFontNameXml;
                        break;
                    case "DomainDefaultFontSize":
                        string domainDefaultFontSizeXml = att.Value.ToString();
                        if (string.IsNullOrEmpty(domainDefaultFontSizeXml))
                        {
                            break;
                        }
                        domainSettingsData.DomainDefaultFontSize = domainDefaultFontSizeXml;
                        break;
                    case "DomainInactivityLockEnabled":
                        // For example "False" sets the flag false and marks it found. "abc" sets
                        // it true without marking it found, and the post-loop step then sets true
                        // again, with the same outcome.
                        if (bool.TryParse(att.Value.ToString(), out bool val))
                        {
                            inactivityLockFound = true;
                            domainSettingsData.InactivityLockEnabled = val;
                        }
                        else
                        {
                            domainSettingsData.InactivityLockEnabled = true;
                        }
                        break;
                    case "DomainInactivityLockMinutes":
                        string inactivityMinString = att.Value.ToString();
                        // Empty or non-integer text falls back to
                        // DomainSettingsData.DefaultInactivityLockMinutes; for example "15" gives
                        // 15.
                        if (!string.IsNullOrEmpty(inactivityMinString) && int.TryParse(inactivityMinString, out int minutes))
                        {
                            domainSettingsData.InactivityLockMinutes = minutes;
                        }
                        else
                        {
                            domainSettingsData.InactivityLockMinutes = DomainSettingsData.DefaultInactivityLockMinutes;
                        }
                        break;
                    case "DomainAbsoluteExpireEnabled":
                        // Unparseable text leaves AbsoluteExpireEnabled untouched and the found
                        // flag false, so the value can still be inferred from the minutes after
                        // the loop.
                        if (!bool.TryParse(att.Value.ToString(), out bool abVal))
                        {
                            break;
                        }
                        absoluteExpireFound = true;
                        domainSettingsData.AbsoluteExpireEnabled = abVal;
                        break;
                    case "DomainAbsoluteExpireMinutes":
                        // Empty or non-numeric text yields 0. A value of 0 keeps the post-loop
                        // step from turning absolute expiry on.
                        if (!string.IsNullOrEmpty(att.Value.ToString()))
                        {
                            int absMinutes = 0;
                            if (int.TryParse(att.Value.ToString(), out absMinutes))
                            {
                                domainSettingsData.AbsoluteExpireMinutes = absMinutes;
                            }
                            else
                            {
                                domainSettingsData.AbsoluteExpireMinutes = 0;
                            }
                        }
                        else
                        {
                            domainSettingsData.AbsoluteExpireMinutes = 0;
                        }
                        break;
                    case "DomainInactivityExpireEnabled":
                        // Same pattern as absolute expiry: only a parseable bool marks the setting
                        // as found.
                        if (!bool.TryParse(att.Value.ToString(), out bool inVal))
                        {
                            break;
                        }
                        inactivityExpireFound = true;
                        domainSettingsData.InactivityExpireEnabled = inVal;
                        break;
                    case "DomainInactivityExpireMinutes":
                        // Empty or non-numeric text yields 0, which likewise blocks the post-loop
                        // inference.
                        if (!string.IsNullOrEmpty(att.Value.ToString()))
                        {
                            int inactiveMinutes = 0;
                            if (int.TryParse(att.Value.ToString(), out inactiveMinutes))
                            {
                                domainSettingsData.InactivityExpireMinutes = inactiveMinutes;
                            }
                            else
                            {
                                domainSettingsData.InactivityExpireMinutes = 0;
                            }
                        }
                        else
                        {
                            domainSettingsData.InactivityExpireMinutes = 0;
                        }
                        break;
                    case "DomainAllowAnonymousFileAccess":
                        // Unlike the other permission flags, a missing or unparseable value here
                        // defaults to true.
                        domainSettingsData.AllowAnonymousFileAccess = getDomainAttributeBool(att.Value, true);
                        break;
                    case "DomainAllowDocumentPinning":
                        domainSettingsData.AllowDocumentPinning = getDomainAttributeBool(att.Value);
                        break;
                    case "DomainAllowAlnevanLinksGeneration":
                        domainSettingsData.AllowAlnevanLinkGeneration = getDomainAttributeBool(att.Value);
                        break;
                    case "DomainAllowCostConfiguration":
                        domainSettingsData.AllowCostConfiguration = getDomainAttributeBool(att.Value);
                        break;
                    case "DomainAllowApprovalTaskDelegation":
                        domainSettingsData.AllowApprovalTaskDelegation = getDomainAttributeBool(att.Value);
                        break;
                    case "DomainAllowTitleBlockExtraction":
                        domainSettingsData.AllowTitleBlockExtraction = getDomainAttributeBool(att.Value);
                        break;
                    case "DomainAllowPermissionFilters":
                        var permFilterAllowed = att.Value.ToString();
                        // This and the following flags use Boolean.Parse, so non-empty text must
                        // be "true" or "false" in any case. Empty text gives false.
                        if (!String.IsNullOrEmpty(permFilterAllowed))
                        {
                            domainSettingsData.AllowPermissionFilters = Boolean.Parse(permFilterAllowed);
                        }
                        else
                        {
                            domainSettingsData.AllowPermissionFilters = false;
                        }
                        break;
                    case "DomainAllowOffline":
                        var offlineAllowed = att.Value.ToString();
                        if (!String.IsNullOrEmpty(offlineAllowed))
                        {
                            domainSettingsData.AllowOffline = Boolean.Parse(offlineAllowed);
                        }
                        else
                        {
                            domainSettingsData.AllowOffline = false;
                        }
                        break;
                    case "DomainExcludeNewUserFromDomainUserGroup":
                        var ExcludeFromDomainUserGroup = att.Value.ToString();
                        if (!String.IsNullOrEmpty(ExcludeFromDomainUserGroup))
                        {
                            domainSettingsData.ExcludeNewUserFromDomainUserGroup = Boolean.Parse(ExcludeFromDomainUserGroup);
                        }
                        else
                        {
                            domainSettingsData.ExcludeNewUserFromDomainUserGroup = false;
                        }
                        break;
                    case "DomainAllowFileSync":
                        var FileSyncAllowed = att.Value.ToString();
                        if (!String.IsNullOrEmpty(FileSyncAllowed))
                        {
                            domainSettingsData.AllowFileSync = Boolean.Parse(FileSyncAllowed);
                        }
                        else
                        {
                            domainSettingsData.AllowFileSync = false;
                        }
                        break;

                    case "DomainAllowWebDAV":
                        var webDAVAllowed = att.Value.ToString();
                        if (!String.IsNullOrEmpty(webDAVAllowed))
                        {
                            domainSettingsData.AllowWebDAV = Boolean.Parse(webDAVAllowed);
                        }
                        else
                        {
                            domainSettingsData.AllowWebDAV = false;
                        }
                        break;
                    case "DomainAllowAccessBanner":
                        var allowAccessBanner = att.Value.ToString();
                        if (!string.IsNullOrEmpty(allowAccessBanner))
                        {
                            domainSettingsData.AllowAccessBanner = bool.Parse(allowAccessBanner);
                        }
                        else
                        {
                            domainSettingsData.AllowAccessBanner = false;
                        }
                        break;
					
					case "DomainAccessBanner":
						var accessBanner = att.Value.ToString();
						// Banner text is stored as-is, including an empty string. Whether it is
						// shown depends on AllowAccessBanner.
						domainSettingsData.AccessBanner = accessBanner;
						break;

					case "DomainAllowSupportUrl":
						var allowSupportUrl = att.Value.ToString();
						if (!string.IsNullOrEmpty(allowSupportUrl))
						{
							domainSettingsData.AllowSupportUrl = bool.Parse(allowSupportUrl);
						}
						else
						{
							domainSettingsData.AllowSupportUrl = false;
						}
						break;

					case "DomainSupportUrl":
						var supportUrl = att.Value.ToString();
						// Support URL text is stored unchanged. AllowSupportUrl is decoded
						// separately.
						domainSettingsData.SupportUrl = supportUrl;
						break;
					case "DomainAllowCustomSupportButtonLabel":
						var allowCustomSupportButtonLabel = att.Value.ToString();
						if (!string.IsNullOrEmpty(allowCustomSupportButtonLabel))
						{
							domainSettingsData.AllowCustomSupportButtonLabel = bool.Parse(allowCustomSupportButtonLabel);
						}
						else
						{
							domainSettingsData.AllowCustomSupportButtonLabel = false;
						}
						break;
					case "DomainCustomSupportButtonLabel":
						var customSupportButtonLabel = att.Value.ToString();
						// Stored unchanged. AllowCustomSupportButtonLabel is decoded separately
						// above.
						domainSettingsData.CustomSupportButtonLabel = customSupportButtonLabel;
						break;
					case "DomainIncludeVendorNumberInCompanySelect":
						// TryParse sets its out value to false on failure, so unparseable text
						// yields false without any explicit fallback.
						Boolean.TryParse(att.Value.ToString(), out var IncludeVendorNumberInCompanySelect);
						domainSettingsData.IncludeVendorNumberInCompanySelect = IncludeVendorNumberInCompanySelect;
						break;
					case "DomainAllowClientConfiguration":
						Boolean.TryParse(att.Value.ToString(), out var allowClientConfiguration);
						domainSettingsData.AllowClientConfiguration = allowClientConfiguration;
						break;
                    case "GmailPluginLoginLifespanMinutes":
                        att.Value.ToString();
                        // Non-integer text falls back to
                        // DomainSettingsData.GmailPluginLoginLifespanMinutesDefault; for example
                        // "60" gives 60.
                        if (int.TryParse(att.Value.ToString(), out int gmailLifespanMinutes))
                        {
                            domainSettingsData.GmailPluginLoginLifespanMinutes = gmailLifespanMinutes;
                        }
                        else
                        {
                            domainSettingsData.GmailPluginLoginLifespanMinutes = DomainSettingsData.GmailPluginLoginLifespanMinutesDefault;
                        }
                        break;
                    case "GmailPluginAllowOtherAddresses":
                        if (bool.TryParse(att.Value.ToString(), out bool allowOtherAddresses))
                        {
                            domainSettingsData.GmailPluginAllowOtherAddresses = allowOtherAddresses;
                        }
                        else
                        {
                            domainSettingsData.GmailPluginAllowOtherAddresses = false;
                        }
                        break;
                    case "EnableDesktopDownload":
                        // Unparseable text defaults this flag to true, as it does for
                        // SplitViewEnabled below.
                        if (bool.TryParse(att.Value.ToString(), out bool enableDesktopDownload))
                        {
                            domainSettingsData.EnableDesktopDownload = enableDesktopDownload;
                        }
                        else
                        {
                            domainSettingsData.EnableDesktopDownload = true;
                        }
                        break;
                    case "HostType":
						// Enum.TryParse is case-sensitive in this overload and also accepts
						// numeric text. Anything it rejects falls back to HostType.WPF.
						if(Enum.TryParse(att.Value.ToString(), out HostType hostType))
						{
							domainSettingsData.HostType = hostType;
						}
						else
						{
							domainSettingsData.HostType = HostType.WPF;
						}
						                        break;
                    case "SplitViewEnabled":
                        if (bool.TryParse(att.Value.ToString(), out bool splitViewEnabled))
                        {
                            domainSettingsData.SplitViewEnabled = splitViewEnabled;
                        }
                        else
                        {
                            domainSettingsData.SplitViewEnabled = true;
                        }
                        break;
                    case "SendAlnevanMessageForDocuSign":
                        // Unparseable text defaults to false.
                        if (bool.TryParse(att.Value.ToString(), out bool sendAlnevanMessageForDocuSign))
                        {
                            domainSettingsData.SendAlnevanMessageForDocuSign = sendAlnevanMessageForDocuSign;
                        }
                        else
                        {
                            domainSettingsData.SendAlnevanMessageForDocuSign = false;
                        }
                        break;
                    case "InactiveAccountRemovalAllowed":
                        // TryParse leaves false on failure, so these removal and warning flags
                        // become false for unparseable text.
                        Boolean.TryParse(att.Value.ToString(), out Boolean inactiveAcctRemovalAllowed);
                        domainSettingsData.InactiveAccountRemovalAllowed = inactiveAcctRemovalAllowed;
                        break;
                    case "InactiveAccountRemovalEnabled":
                        Boolean.TryParse(att.Value.ToString(), out Boolean inactiveAcctRemovalEnabled);
                        domainSettingsData.InactiveAccountRemovalEnabled = inactiveAcctRemovalEnabled;
                        break;
                    case "InactiveAccountRemovalDays":
                        // Non-integer text leaves InactiveAccountRemovalDays unchanged instead of
                        // resetting it.
                        if(Int32.TryParse(att.Value.ToString(), out Int32 inactiveAcctRemovalDays))
                        {
                            domainSettingsData.InactiveAccountRemovalDays = inactiveAcctRemovalDays;
                        }
                        break;
                    case "InactiveAccountWarningEnabled":
                        Boolean.TryParse(att.Value.ToString(), out Boolean inactiveAcctWarningEnabled);
                        domainSettingsData.InactiveAccountWarningEnabled = inactiveAcctWarningEnabled;
                        break;
                    case "InactiveAccountWarningDays":
                        // Non-integer text leaves InactiveAccountWarningDays unchanged.
                        if(Int32.TryParse(att.Value.ToString(), out Int32 inactiveAcctWarningDays))
                        {
                            domainSettingsData.InactiveAccountWarningDays = inactiveAcctWarningDays;
                        }
                        break;
                }
            }

            // The inactivity lock is on unless an explicit boolean was read; for example, a result
            // without DomainInactivityLockEnabled ends with the lock enabled.
            if (!inactivityLockFound)
            {
                domainSettingsData.InactivityLockEnabled = true;
            }

            // Infers absolute expiry from the minutes when no explicit flag was parsed. For
            // example, "30" minutes with no enabled attribute gives enabled true, while an
            // explicit "false" with 30 minutes stays false.
            if (!absoluteExpireFound && domainSettingsData.AbsoluteExpireMinutes > 0)
            {
                domainSettingsData.AbsoluteExpireEnabled = true;
            }
            // Same inference for inactivity expiry: positive minutes without a parsed flag turn
            // the setting on.
            if (!inactivityExpireFound && domainSettingsData.InactivityExpireMinutes > 0)
            {
                domainSettingsData.InactivityExpireEnabled = true;
            }
            return domainSettingsData;
        }

        /// <summary>
        /// Converts an attribute value to bool with a fallback; the ?. lets a null value through
        /// without throwing. For example, null or "" gives defaultValue, "True" gives true, and
        /// "yes" gives defaultValue.
        /// </summary>
        private static bool getDomainAttributeBool(object attributeValue, bool defaultValue = false)
        {
            string attVal = attributeValue?.ToString();
            if (String.IsNullOrEmpty(attVal))
            {
                return defaultValue;
            }

            if (Boolean.TryParse(attVal, out var val))
            {
                return val;
            }

            return defaultValue;
        }

        /// <summary>
        /// Shared completion for GetDomains and GetLicenseAdminDomains. It reads the first Domains
        /// element at any depth and decodes each direct Domain child with DomainLoader.
        /// </summary>
        private void getDomainsComplete(ExecuteResult executeResult, DataResultHandler<List<Domain>> dataResultHandler)
        {
            var dataResult = new DataResult<List<Domain>>(executeResult);
            if (dataResult.CompletedWithoutErrors)
            {
                var domainsElement = executeResult.ResultXml.Descendants("Domains").FirstOrDefault();
                // A reply without a Domains element leaves Result unassigned. An empty Domains
                // element yields an empty list.
                if (domainsElement != null)
                {
                	var loader = new DomainLoader();
                    // ToList runs the loader on every element now, so the handler receives a
                    // finished list rather than a deferred query.
                    List<Domain> domains = domainsElement.Elements("Domain").Select(loader.CreateFromXml).ToList();
                    dataResult.Result = domains;
                }
            }

            processDataResult(dataResult, dataResultHandler);
        }

        #endregion
    }
}

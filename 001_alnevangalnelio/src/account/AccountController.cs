/*
 * Client-side operations for account passwords and per-account preference data. Each one builds a
 * Command for the Account or AccountData feature and runs it through a new CommandController that
 * shares this controller's Settings and State. The password changes first encrypt with the
 * session's RSA public key when one is present and flag the command as encrypted. Reads turn the
 * result XML into objects with AccountDataLoader, PasswordSettingDataLoader or
 * ActionFlyoutSettingLoader, wrap them in a DataResult and pass it to processDataResult. Writes
 * serialize lists to XML as one parameter and report through processResult. Callback methods
 * deliver results to a handler, while async methods return them to the caller.
 */
using alnevan.galnelio.address;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.crypto;
using alnevan.galnelio.property;
using alnevan.galnelio.account.preferences;
using alnevan.galnelio.account.preferences.loader;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace alnevan.galnelio.account
{
    public class AccountController : ControllerBase
    {
        /// <summary>
        /// Preference key under which the startup-app list is stored; GetStartupAppsAsync requests
        /// it by this key.
        /// </summary>
        public const string StartupAppsKey = "StartupApps";

        public AccountController(ControllerSettings controllerSettings, ControllerState state) : base(controllerSettings, state)
        {
        }

        /// <summary>
        /// The handler receives the raw ExecuteResult unchanged; unlike the save methods, nothing
        /// here goes through processResult.
        /// </summary>
        public void ChangeAccountPassword(string originalPassword, string password, string appHostKey, common.ResultHandler resultHandler)
        {
            Command command = new Command(PlatformFeature.Account, AccountCommand.ChangeAccountPassword);

            // Null-conditional chain: a missing Settings, Session or inner Session yields null,
            // and then the passwords are sent unencrypted and without the IsEncrypted flag.
            string rsaPublicKey = this.Settings?.Session?.Session?.UserAuthenticationPublicKey;

            if (!string.IsNullOrEmpty(rsaPublicKey))
            {
                // The key is held as base64, so a malformed value makes Convert.FromBase64String
                // throw FormatException before any command is sent.
                byte[] publicKeyBytes = Convert.FromBase64String(rsaPublicKey);
                string thumbprint;
                originalPassword = CryptoHelper.EncryptWithCert(publicKeyBytes, originalPassword, out thumbprint);
                // Uses the same key as the line above, so the thumbprint captured there describes
                // both encrypted values and only one thumbprint parameter is sent.
                password = CryptoHelper.EncryptWithCert(publicKeyBytes, password);

                command.AddParameter("IsEncrypted", true);
                command.AddParameter("CertificateThumbprint", thumbprint);
            }

            command.AddParameter("AppHostKey", appHostKey);
            // Encoding happens after encryption, so when a key is present it wraps the ciphertext
            // rather than the plain password.
            command.AddParameter("OriginalPassword", StringHelper.XmlEncode(originalPassword));
            command.AddParameter("Password", StringHelper.XmlEncode(password));

            CommandController commandController = new CommandController(this.Settings, State);
            commandController.ExecuteCommand(command, (executeResult) =>
            {
                resultHandler(executeResult);
            });
        }

        /// <summary>
        /// Same encryption flow as ChangeAccountPassword but for a single password; with no session
        /// public key the password is added in its plain form.
        /// </summary>
        public void ChangeWebDavSSOPassword(string password, common.ResultHandler resultHandler)
        {
            Command command = new Command(PlatformFeature.Account, AccountCommand.ChangeWebDavSSOPassword);

            string rsaPublicKey = this.Settings?.Session?.Session?.UserAuthenticationPublicKey;

            if (!string.IsNullOrEmpty(rsaPublicKey))
            {
                byte[] publicKeyBytes = Convert.FromBase64String(rsaPublicKey);
                string thumbprint;
                password = CryptoHelper.EncryptWithCert(publicKeyBytes, password, out thumbprint);

                command.AddParameter("IsEncrypted", true);
                command.AddParameter("CertificateThumbprint", thumbprint);
            }

            command.AddParameter("Password", StringHelper.XmlEncode(password));

            CommandController commandController = new CommandController(this.Settings, State);
            commandController.ExecuteCommand(command, (executeResult) =>
            {
                resultHandler(executeResult);
            });
        }

        /// <summary>
        /// Returns the DataResult instead of calling a handler, and processDataResult still runs
        /// with a null handler. On success, Result is the list parsed from the AccountDatas
        /// element; otherwise it is left unset.
        /// </summary>
        public async Task<DataResult<List<AccountData>>> GetAccountPreferencesAsync(string appName)
        {
            Command command = new Command(PlatformFeature.AccountData, AccountDataCommand.GetAccountPreferenceData);
            command.AddParameter("AppName", appName);

            CommandController commandController = new CommandController(this.Settings, State);
            ExecuteResult executeResult = await commandController.ExecuteCommandAsync(command).ConfigureAwait(false);

            DataResult<List<AccountData>> dataResult = new DataResult<List<AccountData>>(executeResult);

            if (executeResult.CompletedWithoutErrors)
            {
                XElement resultElement = executeResult.ResultXml.Element("AccountDatas");
                AccountDataLoader loader = new AccountDataLoader();

                dataResult.Result = loader.CreateListFromXml(resultElement);
            }

            this.processDataResult(dataResult, null);

            return dataResult;
        }

        /// <summary>
        /// Callback form of the lookup by key. The partition id is sent only when supplied, as its
        /// decimal string; for example, 42 becomes "42".
        /// </summary>
        public void GetAccountPreferencesByKey(string key, long? currentPartitionId, DataResultHandler<List<AccountData>> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.AccountData, AccountDataCommand.GetAccountPreferenceDataByKey);
            command.AddParameter("Key", key);
            if (currentPartitionId != null)
            {
                command.AddParameter("CurrentPartitionId", currentPartitionId.Value.ToString());
            }

            CommandController commandController = new CommandController(this.Settings, State);
            // Runs when the command finishes; the DataResult and dataResultHandler are then handed
            // together to processDataResult.
            commandController.ExecuteCommand(command, (ExecuteResult result) =>
            {
                DataResult<List<AccountData>> dataResult = new DataResult<List<AccountData>>(result);

                if (result.CompletedWithoutErrors)
                {
                    XElement resultElement = result.ResultXml.Element("AccountDatas");
                    AccountDataLoader loader = new AccountDataLoader();

                    dataResult.Result = loader.CreateListFromXml(resultElement);
                }

                this.processDataResult(dataResult, dataResultHandler);
            });
        }

        /// <summary>
        /// Result stays unset unless the command succeeded and its XML contains a PasswordSetting
        /// element; processDataResult receives the DataResult in every case.
        /// </summary>
        public void GetPasswordRequirements(DataResultHandler<PasswordSettingData> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.Account, AccountCommand.GetPasswordPolicy);

            CommandController commandController = new CommandController(this.Settings, State);
            commandController.ExecuteCommand(command, (ExecuteResult result) =>
            {
                DataResult<PasswordSettingData> dataResult = new DataResult<PasswordSettingData>(result);

                if (result.CompletedWithoutErrors)
                {
                    PasswordSettingDataLoader loader = new PasswordSettingDataLoader();
                    if (result.ResultXml != null)
                    {
                        XElement passwordSettingsXml = result.ResultXml.Element("PasswordSetting");

                        if (passwordSettingsXml != null)
                        {
                            PasswordSettingData passwordSetting = loader.CreateFromXml(passwordSettingsXml);

                            dataResult.Result = passwordSetting;
                        }
                    }
                }

                this.processDataResult(dataResult, dataResultHandler);
            });
        }

        /// <summary>
        /// Reads the StartupApps preference and exposes its XML value as a PropertiedCollection of
        /// StartupApp. IncludeLaunchTargetInfos is added only when true, and bool.ToString sends it
        /// as "True".
        /// </summary>
        public async Task<DataResult<PropertiedCollection<StartupApp>>> GetStartupAppsAsync(
            long? currentPartitionId,
            bool includeLaunchTargetInfos)
        {
            Command command = new Command(PlatformFeature.AccountData, AccountDataCommand.GetAccountPreferenceDataByKey);
            command.AddParameter("Key", StartupAppsKey);
            if (currentPartitionId != null)
            {
                command.AddParameter("CurrentPartitionId", currentPartitionId.Value.ToString());
            }

            if (includeLaunchTargetInfos)
            {
                command.AddParameter("IncludeLaunchTargetInfos", includeLaunchTargetInfos.ToString());
            }

            CommandController commandController = new CommandController(this.Settings, State);
            ExecuteResult executeResult = await commandController.ExecuteCommandAsync(command).ConfigureAwait(false);

            var dataResult = new DataResult<PropertiedCollection<StartupApp>>(executeResult);

            if (executeResult.CompletedWithoutErrors)
            {
                XElement resultElement = executeResult.ResultXml.Element("AccountDatas");
                AccountDataLoader loader = new AccountDataLoader();

                var accountDatas = loader.CreateListFromXml(resultElement);
                // Only the first AccountData is used; with a null or empty list, Result is left
                // unset.
                AccountData accountData = accountDatas?.FirstOrDefault();

                if (accountData != null)
                {
                    // ValueXml must hold one well-formed element. A null value makes
                    // XElement.Parse throw ArgumentNullException and malformed text makes it throw
                    // XmlException, either one escaping this method before processDataResult runs.
                    var propertiedCollection = new PropertiedCollection<StartupApp>(new PropertyCollection(XElement.Parse(accountData.ValueXml), StartupAppsKey));

                    dataResult.Result = propertiedCollection;
                }
            }

            this.processDataResult(dataResult, null);

            return dataResult;
        }

        /// <summary>
        /// Replaces the preferences stored for appName with the given list, which AccountDataLoader
        /// serializes into one encoded XML parameter.
        /// </summary>
        public void SaveAccountPreferences(string appName, List<AccountData> accountDatas, common.ResultHandler resultHandler)
        {
            Command command = new Command(PlatformFeature.AccountData, AccountDataCommand.ReplaceAccountPreferenceData);
            command.AddParameter("AppName", appName);

            AccountDataLoader loader = new AccountDataLoader();
            XElement xml = loader.CreateListXml(accountDatas);

            command.AddParameter("AccountDatas", StringHelper.XmlEncode(xml.ToString()));

            CommandController commandController = new CommandController(this.Settings, State);
            commandController.ExecuteCommand(command, (executeResult) =>
            {
                processResult(executeResult, resultHandler);
            });
        }

        /// <summary>
        /// Saves under the fixed "alnevan_AccountSettings" app name and asks the server to keep
        /// startup apps, which are stored under their own key and would otherwise be lost in the
        /// replace.
        /// </summary>
        public async Task<ExecuteResult> SaveAccountSettingsPreferencesAsync(List<AccountData> accountDatas)
        {
            Command command = new Command(PlatformFeature.AccountData, AccountDataCommand.ReplaceAccountPreferenceData);
            command.AddParameter("AppName", "alnevan_AccountSettings");
            command.AddParameter("PreserveStartupApps", true.ToString());

            AccountDataLoader loader = new AccountDataLoader();
            XElement xml = loader.CreateListXml(accountDatas);

            command.AddParameter("AccountDatas", StringHelper.XmlEncode(xml.ToString()));

            CommandController commandController = new CommandController(this.Settings, State);
            // Awaited without ConfigureAwait(false), unlike the other async methods here, so the
            // continuation resumes on the caller's captured context when there is one.
            ExecuteResult executeResult = await commandController.ExecuteCommandAsync(command);
            processResult(executeResult, null);
            return executeResult;
        }

        /// <summary>
        /// Same as SaveAccountPreferences, but the replace is scoped by preference key instead of
        /// by app name.
        /// </summary>
        public void SaveAccountPreferencesByKey(string key, List<AccountData> accountDatas, common.ResultHandler resultHandler)
        {
            Command command = new Command(PlatformFeature.AccountData, AccountDataCommand.ReplaceAccountPreferenceDataByKey);
            command.AddParameter("Key", key);

            AccountDataLoader loader = new AccountDataLoader();
            XElement xml = loader.CreateListXml(accountDatas);

            command.AddParameter("AccountDatas", StringHelper.XmlEncode(xml.ToString()));

            CommandController commandController = new CommandController(this.Settings, State);
            commandController.ExecuteCommand(command, (executeResult) =>
            {
                processResult(executeResult, resultHandler);
            });
        }

        #region ActionFlyoutSetting Methods

        /// <summary>
        /// Parses the ActionFlyoutSettings element only on success; the result is returned, and
        /// processDataResult gets no handler.
        /// </summary>
        public async Task<DataResult<List<ActionFlyoutSetting>>> GetActionFlyoutPreferenceDataAsync()
        {
            Command command = new Command(PlatformFeature.AccountData, AccountDataCommand.GetActionFlyoutPreferenceData);
            CommandController commandController = new CommandController(this.Settings, State);
            ExecuteResult executeResult = await commandController.ExecuteCommandAsync(command).ConfigureAwait(false);

            DataResult<List<ActionFlyoutSetting>> dataResult = new DataResult<List<ActionFlyoutSetting>>(executeResult);

            if (dataResult.CompletedWithoutErrors)
            {
                XElement resultElement = executeResult.ResultXml.Element("ActionFlyoutSettings");
                ActionFlyoutSettingLoader loader = new ActionFlyoutSettingLoader();

                dataResult.Result = loader.CreateListFromXml(resultElement);
            }

            this.processDataResult(dataResult, null);

            return dataResult;
        }

        /// <summary>
        /// Wraps the single setting in a one-item list so that CreateListXml can write it into the
        /// ActionFlyoutSettings parameter.
        /// </summary>
        public void SaveActionFlyoutPreferenceData(ActionFlyoutSetting actionFlyoutSetting, common.ResultHandler resultHandler)
        {
            Command command = new Command(PlatformFeature.AccountData, AccountDataCommand.ReplaceActionFlyoutPreferenceDataByKey);
            ActionFlyoutSettingLoader loader = new ActionFlyoutSettingLoader();

            var settingsList = new List<ActionFlyoutSetting>();
            settingsList.Add(actionFlyoutSetting);

            XElement xml = loader.CreateListXml(settingsList);

            command.AddParameter("ActionFlyoutSettings", StringHelper.XmlEncode(xml.ToString()));

            CommandController commandController = new CommandController(this.Settings, State);
            commandController.ExecuteCommand(command, (executeResult) =>
            {
                processResult(executeResult, resultHandler);
            });
        }

        #endregion ActionFlyoutSetting Methods
    }
}

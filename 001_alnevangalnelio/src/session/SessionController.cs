/*
 * Builds named service commands for sign-in, auth tokens, profile and password lookups, password
 * changes and session upkeep, sends them, and turns the XML replies into typed results for
 * callbacks or tasks. The static request builders need no existing session: each packs request
 * fields into one ExecuteRequest, wraps it in an ApiServiceRequest and sends it through a service
 * that AuthenticationServiceFactory makes for the request's AuthServer. Their callbacks find the
 * matching execute result by id, parse its XML, and pass the result on through
 * ServiceBase.DefaultHandler when one is set. The Async variants wrap those callbacks in a
 * TaskCompletionSource, and SignIn chains session creation into a domain lookup. The instance
 * methods run commands through CommandController, using the controller's own Settings and State.
 */
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.domain;
using alnevan.galnelio.entity;
using alnevan.galnelio.service;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.session.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.account;
using alnevan.galnelio.crypto;
using System.Linq;
using Newtonsoft.Json;
using System.Xml.Linq;
using System.Threading.Tasks;

namespace alnevan.galnelio.session
{
    /// <summary>
    /// Instance methods need a controller built with a live session's settings and state; the
    /// static methods build their own service from each request and can run before any session
    /// exists.
    /// </summary>
    public class SessionController : ControllerBase
    {
        /// <summary>
        /// Process-wide switch: when true, every CreateSession call sends the password exactly as
        /// supplied and skips client-side hashing.
        /// </summary>
        public static bool DisablePasswordHashing { get; set; }

        public SessionController(ControllerSettings settings, ControllerState controllerState)
            : base(settings, controllerState)
        { }

        /// <summary>
        /// Builds one Session.Create execute from the request, hashing the password first when the
        /// rules below allow, and delivers a DataResult&lt;Session&gt; to the handler once the
        /// service replies; nothing is returned directly.
        /// </summary>
        public static void CreateSession(CreateSessionRequest createSessionRequest, DataResultHandler<Session> dataResultHandler)
        {
            var executeRequest = new ExecuteRequest
            {
                CommandName = "Session.Create"
            };

            executeRequest.Parameters.SetParameterValue("AppHostKey", createSessionRequest.AppHostKey);
            executeRequest.Parameters.SetParameterValue("AppHostVersion", createSessionRequest.AppHostVersion);

            // Properties travel as a single JSON string parameter; when they are null, the
            // parameter is left out rather than sent empty.
            if (createSessionRequest.Properties != null)
            {
                var propertiesJson = JsonConvert.SerializeObject(createSessionRequest.Properties);
                executeRequest.Parameters.SetParameterValue("Properties", propertiesJson);
            }
            executeRequest.Parameters.SetParameterValue("AuthToken", createSessionRequest.AuthToken);
            executeRequest.Parameters.SetParameterValue("Auth0Token", createSessionRequest.Auth0Token);

            executeRequest.Parameters.SetParameterValue("UserName", createSessionRequest.Username);
            // security holds the value that will be sent as Password; it starts as the caller's
            // input and is replaced by a hash when the block below runs.
            var security = createSessionRequest.Password;
            var isHashed = createSessionRequest.IsPasswordHashed;

            // Client-side hashing runs only when it is not disabled, the password is neither
            // encrypted nor already hashed, a nonzero algorithm was given and a password exists;
            // otherwise Password and IsPasswordHashed go out as supplied.
            if (!DisablePasswordHashing
                && !createSessionRequest.IsPasswordEncrypted
                && !createSessionRequest.IsPasswordHashed
                && createSessionRequest.PasswordHashAlgorithm != 0
                && security != null)
            {
                var algorithm = (HashAlgorithm)createSessionRequest.PasswordHashAlgorithm;

                // Example: SHA256 with salt "s" skips this block and only the login hash is built;
                // SHA256 with no salt, or any other algorithm value, also gets a freshly salted
                // SHA256 pair sent alongside.
                if (algorithm != HashAlgorithm.SHA256
                    || string.IsNullOrEmpty(createSessionRequest.PasswordSalt))
                {
                    // we're trying to create a new hashed password and salt
                    var passwordSalt = HashHelper.NewPasswordSalt();
                    // Salt is appended after the password text, not before it; the salted login
                    // hash below uses the same order.
                    var passwordHash = HashHelper.GetSecureHash(security + passwordSalt, HashAlgorithm.SHA256);
                    // tell the api service about the update so it can update the stored values
                    executeRequest.Parameters.SetParameterValue("PasswordNewHash", passwordHash);
                    executeRequest.Parameters.SetParameterValue("PasswordNewSalt", passwordSalt);
                }

                // The login hash still uses the current algorithm and current salt, not the new
                // pair, so it stays comparable to what the service holds now; the new pair is only
                // an extra parameter.
                if (string.IsNullOrEmpty(createSessionRequest.PasswordSalt))
                {
                    // legacy unsalted password
                    security = HashHelper.GetSecureHash(security, algorithm);
                }
                else
                {
                    // either converting a legacy password to a salted password (and just updated above)
                    // or creating a new hash from the given password and given salt
                    security = HashHelper.GetSecureHash(security + createSessionRequest.PasswordSalt, algorithm);
                }
                // Marks the outgoing password as hashed, so IsPasswordHashed below reports true
                // even when the caller passed false.
                isHashed = true;
            }

            executeRequest.Parameters.SetParameterValue("Password", security);
            // Boolean and numeric fields are sent as their ToString text; for example, a bool
            // becomes "True" or "False".
            executeRequest.Parameters.SetParameterValue("IsPasswordEncrypted", createSessionRequest.IsPasswordEncrypted.ToString());
            executeRequest.Parameters.SetParameterValue("MfaPasscode", createSessionRequest.MfaPasscode);
            executeRequest.Parameters.SetParameterValue("MfaProviderId", createSessionRequest.MfaProviderId.ToString());
            executeRequest.Parameters.SetParameterValue("CertificateThumbprint", createSessionRequest.CertificateThumbprint);
            executeRequest.Parameters.SetParameterValue("IsPasswordHashed", isHashed.ToString());
            executeRequest.Parameters.SetParameterValue("CultureCode", createSessionRequest.CultureCode);
            executeRequest.Parameters.SetParameterValue("EnableOperationTracking", createSessionRequest.EnableOperationTracking.ToString());

            // The EULA fields are sent only when acceptance is set; a false AcceptEula sends none
            // of them, not a "False" flag.
            if(createSessionRequest.AcceptEula)
            {
                executeRequest.Parameters.SetParameterValue("AcceptEula", createSessionRequest.AcceptEula.ToString());
                executeRequest.Parameters.SetParameterValue("EulaEmail", createSessionRequest.EulaEmail);
                executeRequest.Parameters.SetParameterValue("EulaName", createSessionRequest.EulaName);
                executeRequest.Parameters.SetParameterValue("EulaVersion", createSessionRequest.EulaVersion.ToString());
            }

            if (!string.IsNullOrEmpty(createSessionRequest.TimeZoneKey))
            {
                executeRequest.Parameters.SetParameterValue("TimeZoneKey", createSessionRequest.TimeZoneKey);
            }

            // The request body carries only the service version, while the transport settings
            // below add threading and timeout; both read the same ServiceVersion.
            var apiServiceRequest = new ApiServiceRequest(new ServiceSettings(null, createSessionRequest.ServiceVersion));
            apiServiceRequest.AddExecute(executeRequest);

            var settings = new ServiceSettings(createSessionRequest.ServiceVersion
                , createSessionRequest.Threading
                , timeout: createSessionRequest.Timeout);

            // The reply arrives in this callback, not as a return value, so the caller learns the
            // outcome only through dataResultHandler.
            AuthenticationServiceFactory.Create(createSessionRequest.AuthServer, settings)
                .ExecuteRequest(apiServiceRequest, result =>
            {
                // Starts from the transport-level result so that transport failures reach the
                // handler; once the transport succeeds, it is replaced by the execute-level
                // result.
                var dataResult = new DataResult<Session>(result);

                if (result.CompletedWithoutErrors)
                {
                    // The reply can hold several executes; the one sent here is found by the Id of
                    // the request built above.
                    var executeResult = result.FindExecuteById(executeRequest.Id);

                    dataResult = new DataResult<Session>(executeResult);

                    if (executeResult.CompletedWithoutErrors)
                    {
                        // The session is expected as a Session child of the execute's result XML,
                        // and SessionLoader turns it into the Session object.
                        var xml = executeResult.ResultXml.Element("Session");

                        var sessionLoader = new SessionLoader();

                        var session = sessionLoader.CreateFromXml(xml);

                        dataResult.Result = session;
                    }
                }

                // When a default handler is registered, the caller's handler runs only through it
                // as a delegate; otherwise it is invoked directly inside this callback.
                if (ServiceBase.DefaultHandler != null)
                {
                    ServiceBase.DefaultHandler(() => dataResultHandler(dataResult));
                }
                else
                {
                    dataResultHandler(dataResult);
                }

            });
        }

        /// <summary>
        /// Adapts the callback to a task whose only outcome is a DataResult, so errors show up
        /// through CompletedWithoutErrors rather than as a faulted task; TrySetResult ignores any
        /// second callback.
        /// </summary>
        public static Task<DataResult<Session>> CreateSessionAsync(CreateSessionRequest request)
        {
            TaskCompletionSource<DataResult<Session>> taskResult = new TaskCompletionSource<DataResult<Session>>();
            CreateSession(request, result => taskResult.TrySetResult(result));
            return taskResult.Task;
        }

        /// <summary>
        /// Follows the same request and reply flow as CreateSession, but adds DomainKey and asks
        /// for a token; the password goes out as supplied with the caller's IsPasswordHashed, with
        /// no client-side hashing.
        /// </summary>
        public static void CreateAuthToken(CreateAuthTokenRequest createRequest, DataResultHandler<string> dataResultHandler)
        {
            var executeRequest = new ExecuteRequest
            {
                CommandName = "AuthToken.Create"
            };

            executeRequest.Parameters.SetParameterValue("DomainKey", createRequest.DomainKey);
            executeRequest.Parameters.SetParameterValue("AppHostKey", createRequest.AppHostKey);
            executeRequest.Parameters.SetParameterValue("AppHostVersion", createRequest.AppHostVersion);

            if (createRequest.Properties != null)
            {
                var propertiesJson = JsonConvert.SerializeObject(createRequest.Properties);
                executeRequest.Parameters.SetParameterValue("Properties", propertiesJson);
            }

            executeRequest.Parameters.SetParameterValue("UserName", createRequest.Username);
            executeRequest.Parameters.SetParameterValue("Password", createRequest.Password);
            executeRequest.Parameters.SetParameterValue("IsPasswordHashed", createRequest.IsPasswordHashed.ToString());
            executeRequest.Parameters.SetParameterValue("CultureCode", createRequest.CultureCode);
            executeRequest.Parameters.SetParameterValue("EnableOperationTracking", createRequest.EnableOperationTracking.ToString());

            if (createRequest.AcceptEula)
            {
                executeRequest.Parameters.SetParameterValue("AcceptEula", createRequest.AcceptEula.ToString());
                executeRequest.Parameters.SetParameterValue("EulaEmail", createRequest.EulaEmail);
                executeRequest.Parameters.SetParameterValue("EulaName", createRequest.EulaName);
                executeRequest.Parameters.SetParameterValue("EulaVersion", createRequest.EulaVersion.ToString());
            }

            if (!string.IsNullOrEmpty(createRequest.TimeZoneKey))
            {
                executeRequest.Parameters.SetParameterValue("TimeZoneKey", createRequest.TimeZoneKey);
            }

            // Unlike the session calls, neither settings object here carries a service version;
            // the request uses defaults and the transport gets only threading and timeout.
            var apiServiceRequest = new ApiServiceRequest(new ServiceSettings());
            apiServiceRequest.AddExecute(executeRequest);

            var settings = new ServiceSettings(threading: createRequest.Threading
                , timeout: createRequest.Timeout);

            AuthenticationServiceFactory.Create(createRequest.AuthServer, settings)
                .ExecuteRequest(apiServiceRequest, result =>
            {
                var dataResult = new DataResult<string>(result);

                if (result.CompletedWithoutErrors)
                {
                    var executeResult = result.FindExecuteById(executeRequest.Id);

                    dataResult = new DataResult<string>(executeResult);

                    if (executeResult.CompletedWithoutErrors)
                    {
                        // Value joins all text inside the result element, so the token is read as
                        // the element's plain text content.
                        var token = executeResult.ResultXml.Value;

                        dataResult.Result = token;
                    }
                }

                if (ServiceBase.DefaultHandler != null)
                {
                    ServiceBase.DefaultHandler(() => dataResultHandler(dataResult));
                }
                else
                {
                    dataResultHandler(dataResult);
                }
            });
        }


        /// <summary>
        /// The SignInRequest is passed straight to CreateSession, so it must be usable as a
        /// CreateSessionRequest; once a session exists, its domains are fetched and both are
        /// returned together in one SignInResult.
        /// </summary>
        public static void SignIn(SignInRequest signInRequest, DataResultHandler<SignInResult> dataResultHandler)
        {
            CreateSession(signInRequest, r =>
            {
                if (r.CompletedWithoutErrors)
                {
                    // The domain lookup runs under the newly created session; the SessionInstance
                    // wraps only that Session, and its other two arguments are null.
                    var domainController = new DomainController(new ControllerSettings(new SessionInstance(r.Result, null, null)), new ControllerState());

                    domainController.GetDomains(result =>
                    {
                        // If the domain lookup fails, its errors become the result and the session
                        // is not returned either; Result stays unset.
                        var signInResult = new DataResult<SignInResult>(result);
                        if (result.CompletedWithoutErrors)
                        {
                            var si = new SignInResult { Session = r.Result, Domains = result.Result };
                            signInResult.Result = si;
                        }
                        // This final handler call goes out directly, not through
                        // ServiceBase.DefaultHandler.
                        dataResultHandler(signInResult);
                    });
                }
                else
                {
                    // A failed session creation passes its errors on as a SignInResult without any
                    // domain lookup.
                    var dataResult = new DataResult<SignInResult>(r);

                    dataResultHandler(dataResult);
                }
            });
        }

        /// <summary>
        /// Maps the auth-information reply from the root of the result XML; Environment is the only
        /// field read with GetString, every other field uses a GetElement reader, and AccountType
        /// passes Associated as its default.
        /// </summary>
        private static AuthInformationResult createFromXml(System.Xml.Linq.XElement resultXml)
        {
            return new AuthInformationResult
            {
                Environment = resultXml.GetString("Environment"),
                ProfileImageUrl = resultXml.GetElementString("ProfilePictureUrl"),
                UserFullName = resultXml.GetElementString("UserFullName"),
                AccountType = resultXml.GetElementEnum<AccountType>("AccountType", AccountType.Associated),
                SsoEnabled = resultXml.GetElementBool("SsoEnabled"),
                SsoConnectionName = resultXml.GetElementString("SsoConnectionName"),
                SsoIsAlnevanSp = resultXml.GetElementBool("SsoIsAlnevanSp"),
                SsoAlnevanSpUrl = resultXml.GetElementString("SsoAlnevanSpUrl"),
                PasswordHashAlgorithm = resultXml.GetElementInteger("PasswordHashAlgorithm"),
                PasswordSalt = resultXml.GetElementString("PasswordSalt"),
                HasProfilePicture = resultXml.GetElementBool("HasProfilePicture"),
                UserAuthenticationPublicKey = resultXml.GetElementString("UserAuthenticationPublicKey"),
                UseEmbeddedWebSSO = resultXml.GetElementBool("UseEmbeddedWebSSO"),
                UseMfa = resultXml.GetElementBool("UseMfa"),
                MfaType = resultXml.GetElementString("MfaType"),
                MfaFactor = resultXml.GetElementString("MfaFactor"),
                MfaEnroll = resultXml.GetElementBool("MfaEnroll"),
                ServiceOverrideUrl = resultXml.GetElementString("ServiceOverrideUrl"),
                LaunchOverrideUrl = resultXml.GetElementString("LaunchOverrideUrl"),
                AlternateAuthenticationEnvironments = resultXml.GetElementString("AlternateAuthenticationEnvironments"),
                IsSystemAdministrator = resultXml.GetElementBool("IsSystemAdministrator")
    };
        }

        /// <summary>
        /// Looks up sign-in details for a user name before any session exists, using the same send,
        /// match-by-id and dispatch steps as CreateSession.
        /// </summary>
        public static void GetUserProfileInformation(GetAuthInformationRequest request, bool skipAlternateEnvironments,
            DataResultHandler<AuthInformationResult> dataResultHandler)
        {
            var executeRequest = new ExecuteRequest
            {
                CommandName = "Session.GetAuthInformation"
            };

            executeRequest.Parameters.SetParameterValue("AppHostKey", request.AppHostKey);
            executeRequest.Parameters.SetParameterValue("AppHostVersion", request.AppHostVersion);
            executeRequest.Parameters.SetParameterValue("UserName", request.UserName);
            executeRequest.Parameters.SetParameterValue("CultureCode", request.CultureCode);

            var apiServiceRequest = new ApiServiceRequest(new ServiceSettings(null, request.ServiceVersion));
            apiServiceRequest.AddExecute(executeRequest);

            var settings = new ServiceSettings(request.ServiceVersion
                , request.Threading
                , timeout: request.Timeout);

            AuthenticationServiceFactory.Create(request.AuthServer, settings)
                .ExecuteRequest(apiServiceRequest, result =>
                {
                    var dataResult = new DataResult<AuthInformationResult>(result);

                    if (result.CompletedWithoutErrors)
                    {
                        var executeResult = result.FindExecuteById(executeRequest.Id);

                        dataResult = new DataResult<AuthInformationResult>(executeResult);

                        if (executeResult.CompletedWithoutErrors)
                        {
                            // The profile is parsed from the execute's result XML itself, not from
                            // a named child element as in CreateSession.
                            var profile = createFromXml(executeResult.ResultXml);
                            dataResult.Result = profile;
                        }
                    }

                    if (ServiceBase.DefaultHandler != null)
                    {
                        ServiceBase.DefaultHandler(() => dataResultHandler(dataResult));
                    }
                    else
                    {
                        dataResultHandler(dataResult);
                    }
                });
        }

        public static Task<DataResult<AuthInformationResult>> GetUserProfileInformationAsync(GetAuthInformationRequest request, bool skipAlternateEnvironments = false)
        {
            TaskCompletionSource<DataResult<AuthInformationResult>> taskResult = new TaskCompletionSource<DataResult<AuthInformationResult>>();
            GetUserProfileInformation(request, skipAlternateEnvironments, result => taskResult.TrySetResult(result));
            return taskResult.Task;
        }

        /// <summary>
        /// Fetches the password rules that apply to the given user name through the same request
        /// and reply pattern as the other static lookups.
        /// </summary>
        public static void GetPasswordSettings(GetPasswordSettingsRequest request,
            DataResultHandler<PasswordSettingData> dataResultHandler)
        {
            var executeRequest = new ExecuteRequest
            {
                CommandName = "Session.GetPasswordSettings"
            };

            executeRequest.Parameters.SetParameterValue("AppHostKey", request.AppHostKey);
            executeRequest.Parameters.SetParameterValue("AppHostVersion", request.AppHostVersion);
            executeRequest.Parameters.SetParameterValue("CultureCode", request.CultureCode);
            executeRequest.Parameters.SetParameterValue("UserName", request.UserName);

            var apiServiceRequest = new ApiServiceRequest(new ServiceSettings(null, request.ServiceVersion));
            apiServiceRequest.AddExecute(executeRequest);

            var settings = new ServiceSettings(request.ServiceVersion
                , request.Threading
                , timeout: request.Timeout);

            AuthenticationServiceFactory.Create(request.AuthServer, settings)
                .ExecuteRequest(apiServiceRequest, result =>
            {
                var dataResult = new DataResult<PasswordSettingData>(result);

                if (result.CompletedWithoutErrors)
                {
                    var executeResult = result.FindExecuteById(executeRequest.Id);

                    dataResult = new DataResult<PasswordSettingData>(executeResult);

                    if (executeResult.CompletedWithoutErrors)
                    {
                        var loader = new PasswordSettingDataLoader();

                        // When the PasswordSetting child is absent, the call still reports success
                        // but leaves Result unset, so callers must check for a missing value.
                        var xml = executeResult.ResultXml.Element("PasswordSetting");

                        if (xml != null)
                        {
                            var profile = loader.CreateFromXml(xml);
                            dataResult.Result = profile;
                        }
                    }
                }

                if (ServiceBase.DefaultHandler != null)
                {
                    ServiceBase.DefaultHandler(() => dataResultHandler(dataResult));
                }
                else
                {
                    dataResultHandler(dataResult);
                }
            });
        }

        /// <summary>
        /// Task wrapper over ChangePassword; the task completes with the Result whether the change
        /// succeeded or failed.
        /// </summary>
        public static Task<Result> ChangePasswordAsync(ChangePasswordRequest request)
        {
            TaskCompletionSource<Result> taskResult = new TaskCompletionSource<Result>();

            ChangePassword(request, result =>
                            taskResult.TrySetResult(result));

            return taskResult.Task;
        }

        /// <summary>
        /// Sends the old and new passwords in one Session.ChangePassword execute and reports only
        /// success or errors to the handler.
        /// </summary>
        public static void ChangePassword(ChangePasswordRequest request,
            ResultHandler resultHandler)
        {
            var originalPassword = request.OriginalPassword;
            var password = request.Password;

            var executeRequest = new ExecuteRequest
            {
                CommandName = "Session.ChangePassword"
            };
            // With a user public key, both passwords are encrypted with it, and IsEncrypted plus
            // the certificate thumbprint tell the service so; without one, they are sent as given.
            var userPublicKey = request.UserAuthenticationPublicKey;
            if (userPublicKey != null)
            {
                string thumbprint;

                // Only the first encryption returns the thumbprint; both calls use the same key,
                // so one thumbprint covers both values.
                originalPassword = CryptoHelper.EncryptWithCert(userPublicKey, originalPassword, out thumbprint);
                password = CryptoHelper.EncryptWithCert(userPublicKey, password);

                executeRequest.Parameters.SetParameterValue("IsEncrypted", "true");
                executeRequest.Parameters.SetParameterValue("CertificateThumbprint", thumbprint);
            }
            executeRequest.Parameters.SetParameterValue("AppHostKey", request.AppHostKey);
            executeRequest.Parameters.SetParameterValue("AppHostVersion", request.AppHostVersion);
            executeRequest.Parameters.SetParameterValue("CultureCode", request.CultureCode);
            executeRequest.Parameters.SetParameterValue("UserName", request.UserName);
            // Both values are XML-encoded after any encryption, so the service receives encoded
            // ciphertext or encoded password text.
            executeRequest.Parameters.SetParameterValue("OriginalPassword", originalPassword.XmlEncode());
            executeRequest.Parameters.SetParameterValue("Password", password.XmlEncode());

            var apiServiceRequest = new ApiServiceRequest(new ServiceSettings(null, request.ServiceVersion));
            apiServiceRequest.AddExecute(executeRequest);

            var settings = new ServiceSettings(request.ServiceVersion
                , request.Threading
                , timeout: request.Timeout);

            AuthenticationServiceFactory.Create(request.AuthServer, settings)
                .ExecuteRequest(apiServiceRequest, apiResult => {

                    // No data is read from the reply; the Result carries only the outcome and any
                    // errors of the transport or the execute.
                    var result = new Result(apiResult);

                    if (apiResult.CompletedWithoutErrors)
                    {
                        var executeResult = apiResult.FindExecuteById(executeRequest.Id);

                        result = new Result(executeResult);
                    }

                    if (ServiceBase.DefaultHandler != null)
                    {
                        ServiceBase.DefaultHandler(() => resultHandler(result));
                    }
                    else
                    {
                        resultHandler(result);
                    }
                });
        }

        public static Task<DataResult<PasswordSettingData>> GetPasswordSettingsAsync(GetPasswordSettingsRequest request)
        {
            TaskCompletionSource<DataResult<PasswordSettingData>> taskResult = new TaskCompletionSource<DataResult<PasswordSettingData>>();
            GetPasswordSettings(request, result => taskResult.TrySetResult(result));
            return taskResult.Task;
        }

        /// <summary>
        /// Ends the session this controller is bound to through the gateway service; the result
        /// goes through the base processResult before it is returned.
        /// </summary>
        public async Task<Result> EndSessionAsync()
        {
            var command = new Command("Session.End");

            command.ServiceType = ServiceType.Gateway;

            var commandController = new CommandController(Settings, State);

            // ConfigureAwait(false) lets the remaining steps run without returning to the caller's
            // synchronization context.
            var result = await commandController.ExecuteCommandAsync(command).ConfigureAwait(false);

            processResult(result);

            return result;
        }

        /// <summary>
        /// Asks the gateway for details of the current session and passes a
        /// DataResult&lt;SessionInfo&gt; to the handler through the base processDataResult.
        /// </summary>
        public void GetSessionInfo(DataResultHandler<SessionInfo> dataResultHandler)
        {
            var command = new Command("Session.GetInfo");

            command.ServiceType = ServiceType.Gateway;

            var commandController = new CommandController(Settings, State);

            commandController.ExecuteCommand(command, result =>
            {
                var dataResult = new DataResult<SessionInfo>(result);

                if (dataResult.CompletedWithoutErrors)
                {
                    // Descendants takes the first Session element found at any depth; if there is
                    // none, Result stays unset while the call still reports success.
                    var element = result.ResultXml.Descendants("Session").FirstOrDefault();

                    if (element != null)
                    {
                        dataResult.Result = new SessionInfoLoader().CreateFromXml(element);
                    }
                }

                processDataResult(dataResult, dataResultHandler);
            });
        }

        /// <summary>
        /// Publishes the user's profile to the given community; the command comes from feature and
        /// command values rather than a string name, and ServiceType is left as the Command
        /// constructor sets it.
        /// </summary>
        public void PublishProfile(alnevan.galnelio.entity.EntityKey communityEntityKey, ResultHandler resultHandler)
        {
            var command = new Command(PlatformFeature.Session, SessionCommand.PublishProfile);

            // The community key travels as its ToString text.
            command.AddParameter("CommunityEntityKey", communityEntityKey.ToString());

            var commandController = new CommandController(Settings, State);

            commandController.ExecuteCommand(command, executeResult =>
            {
                processResult(executeResult, resultHandler);
            });
        }

        /// <summary>
        /// Mirror of PublishProfile using the unpublish command, with the same key format and
        /// result handling.
        /// </summary>
        public void UnpublishProfile(alnevan.galnelio.entity.EntityKey communityEntityKey, ResultHandler resultHandler)
        {
            var command = new Command(PlatformFeature.Session, SessionCommand.UnpublishProfile);

            command.AddParameter("CommunityEntityKey", communityEntityKey.ToString());

            var commandController = new CommandController(Settings, State);

            commandController.ExecuteCommand(command, executeResult =>
            {
                processResult(executeResult, resultHandler);
            });
        }

        /// <summary>
        /// Requests a system-administrator token from the authentication service under the current
        /// session and returns the reply's text, or null when the reply has no result XML.
        /// </summary>
        public async Task<string> GetSysAdminTokenAsync()
        {
            var command = new Command("SysAdmin.CreateToken");

            command.ServiceType = ServiceType.Authentication;

            var commandController = new CommandController(Settings, State);

            var result = await commandController.ExecuteCommandAsync(command).ConfigureAwait(false);

            processResult(result);

            return result.ResultXml?.Value;
        }
    }
}

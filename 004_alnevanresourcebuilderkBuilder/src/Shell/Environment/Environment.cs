/*
 * Holds the sign-in state for one remote environment: the current environment name, the session,
 * its sorted domains, and two install flags that the prompt view models read and write.
 * SignInAsync takes the environment and stored credentials from Settings, signs in through
 * SessionController, and on success stores the session and domains. When an error asks for MFA, it
 * fetches the account's providers through LaunchResolveAsync, lets the user pick one, asks for a
 * passcode and resends the same request. SignOut clears the session and domains.
 * GetDomainProfileForDomain answers only between a successful sign-in and sign-out.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using Caliburn.Micro;
using alnevan.environment;
using alnevan.galnelio;
using alnevan.galnelio.account;
using alnevan.galnelio.authentication;
using alnevan.galnelio.common;
using alnevan.galnelio.domain;
using alnevan.galnelio.kpi;
using alnevan.galnelio.kpi.launch;
using alnevan.galnelio.launch;
using alnevan.galnelio.session;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Services;

namespace alnevan.resourcebuilder.kBuilder.Shell.Environment
{
    [Export]
    public sealed class Environment
    {
        private static readonly SettingsService _settingsService = IoC.Get<SettingsService>();

        #region Properties

        /// <summary>
        /// Set at the start of each sign-in attempt, even one that fails, and used by SignOut in
        /// its message.
        /// </summary>
        public string CurrentEnvironment { get; private set; }

        public bool IgnoreLicensePermissions { get; set; }

        public bool RunDeployments { get; set; }

        public bool SignedIn { get; private set; }

        public Session Session { get; private set; }

        public IEnumerable<Domain> Domains { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Returns null when not signed in, or when no profile's DomainKey equals the domain's Key;
        /// domain must be non-null once signed in.
        /// </summary>
        public DomainProfile GetDomainProfileForDomain(Domain domain)
        {
            if (!SignedIn)
                return null;

            return Session.DomainProfiles.FirstOrDefault(dp => dp.Key.DomainKey == domain.Key);
        }

        public async Task SignInAsync()
        {
            var shell = IoC.Get<ShellViewModel>();

            var myAppHostKey = "00000000-0000-0000-0000-000000000000";
            var cultureCode = "en";

            // With no saved last environment the sign-in targets "SANDBOX".
            var environment = string.IsNullOrEmpty(Settings.Settings.LastEnvironment) ? "SANDBOX" : Settings.Settings.LastEnvironment;
            var username = Settings.Settings.EnvironmentUsername(Settings.Settings.LastEnvironment);
            CurrentEnvironment = environment;
            shell.Output($"Signing '{username}' into {environment}...");

            SessionController.DisablePasswordHashing = true;
            // The stored password is kept protected and is only unprotected here, when it is
            // placed into the request; the same request object is reused for the MFA retry.
            var signInRequest = new SignInRequest(EnvironmentEndPoints.ServiceUrl(environment), myAppHostKey, string.Empty,
                                                  username, CredentialManager.Unprotect(Settings.Settings.EnvironmentPassword(Settings.Settings.LastEnvironment)), cultureCode)
                                                 { ServiceVersion = 2 };
            // ProxyAsync turns the callback-based SignIn into an awaitable task that completes
            // when the callback sets the result.
            var result = await AsyncResult.ProxyAsync<SignInResult>(taskCompletion => SessionController.SignIn(signInRequest, r => taskCompletion.SetResult(r)));
            if (result.CompletedWithoutErrors)
            {
                SignedIn = true;
                this.Session = result.Result.Session;
                var domains = result.Result.Domains;
                // Each label gets its key appended before sorting, so a domain labelled "Sales"
                // with key 12 shows as "Sales (12)"; this changes the domain objects themselves.
                foreach (var domain in domains)
                    domain.Label += " (" + domain.Key + ")";
                this.Domains = domains.OrderBy(d => d.Label).ToList();
                shell.Output("Signed in successfully.");
            }
            else
            {
                SignedIn = false;
                
                shell.Output("Sign in failed.");
                // Each error is handled on its own: an MFA error runs the provider prompt and
                // retry, and any other error is just shown.
                foreach (var error in result.Errors)
                {
                    if (error.Code == AccountErrorCode.AccountErrorMfaRequired || error.Code == AccountErrorCode.AccountErrorMfaEnrollmentRequiredIfSelected)
                    {
                        var serviceUrl = EnvironmentEndPoints.ServiceUrl(environment);
                        // Returns null on any failure; with no choice list there is no method to
                        // ask for, so the error is only shown.
                        var resolveResult = await LaunchResolveAsync(username, serviceUrl, cultureCode, autoCreateCode: false, appHostKey: myAppHostKey);
                        // mfas is null when the resolve call failed or returned no auth
                        // information, and then only the original error is shown.
                        var mfas = resolveResult?.AuthInformation?.MfaProviders.Select(mfa => new MfaChoice() { Id = mfa.Id(), Name = mfa.Name(), Label = mfa.Label() }).ToList();
                        if (mfas == null)
                        {
                            shell.ShowError(error.Detail);
                            continue;
                        }
                        var choice = new MfaPromptViewModel(mfas);
                        // The first provider is preselected, and the picker only opens when there
                        // are two or more; cancelling it ends the whole sign-in with SignedIn
                        // still false.
                        if (mfas.Any())
                        {
                            mfas.First().IsSelected = true; //default select first
                            if (mfas.Count() > 1)
                            {
                                shell.ShowInput("MFA Type", "Select MFA Type", "MFA Type is required", null, choice);

                                if (!choice.Accepted)
                                    return;
                            }
                        }
                        var mfa = choice.SelectedMfa;
                        // For the "Email" provider a code is requested for the user before the
                        // passcode prompt opens.
                        if (mfa.Name == "Email")
                        {
                            var x = LaunchSendCodeAsync(username, serviceUrl);
                        }
                        var passcode = shell.ShowInput("MFA Required", "Please enter MFA Code", "MFA Code is required to connect");
                        signInRequest.MfaPasscode = passcode;
                        // A provider with no Id is sent as 0.
                        signInRequest.MfaProviderId = mfa.Id.GetValueOrDefault();
                        var mfaResult = await AsyncResult.ProxyAsync<SignInResult>(taskCompletion => SessionController.SignIn(signInRequest, r => taskCompletion.SetResult(r)));
                        // Same success handling as the first attempt: session stored, labels
                        // suffixed with keys, domains sorted.
                        if (mfaResult.CompletedWithoutErrors)
                        {
                            SignedIn = true;
                            this.Session = mfaResult.Result.Session;
                            var domains = mfaResult.Result.Domains;
                            foreach (var domain in domains)
                                domain.Label += " (" + domain.Key + ")";
                            this.Domains = domains.OrderBy(d => d.Label).ToList();
                            shell.Output("Signed in successfully.");
                        }
                        else
                        {
                            // A failed retry only shows its errors; SignedIn stays false.
                            foreach (var err in mfaResult.Errors)
                            {
                                shell.ShowError(err.Detail);
                            }
                        }                        
                    }
                    else
                    {
                        shell.ShowError(error.Detail);
                    }
                }
            }
        }

        /// <summary>
        /// Any exception while building the client or resolving yields null instead of an error, so
        /// callers must treat null as no provider list.
        /// </summary>
        public async Task<LaunchResolveResult?> LaunchResolveAsync(string username, string serviceUrl, string cultureCode, bool autoCreateCode, string? appHostKey)
        {
            try
            {
                var context = kpiClientContext.Create();
                context.ServiceUrl = serviceUrl;

                var request = new LaunchResolveRequest()
                {
                    Email = username,
                    CultureCode = cultureCode,
                    AutoCreateCode = autoCreateCode,
                    AppHostKey = appHostKey,                    
            };

                var client = new kpiLaunchClient(context);
                return await client.Resolve(request);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Unlike LaunchResolveAsync there is no catch, so failures surface through the returned
        /// task.
        /// </summary>
        public async Task<DataResult<LaunchSendCodeResult>> LaunchSendCodeAsync(string username, string serviceUrl)
        {
            var context = kpiClientContext.Create();
            context.ServiceUrl = serviceUrl;

            var request = new LaunchSendCodeRequest()
            {
                Email = username,
            };

            var client = new kpiLaunchClient(context);
            return await client.ResendCode(request);
        }

        /// <summary>
        /// The message names the username saved for LastEnvironment and the environment recorded at
        /// sign-in.
        /// </summary>
        public void SignOut()
        {
            this.Session = null;
            this.Domains = null;
            SignedIn = false;
            IoC.Get<ShellViewModel>().Output($"'{Settings.Settings.EnvironmentUsername(Settings.Settings.LastEnvironment)}' signed out of {CurrentEnvironment}.");
        }

        #endregion
    }
}

/*
 * Prompt that collects a username and a password as bytes. On OK it tries to load the user's
 * environments with them through the ApplicationService from the IoC container. An authentication
 * failure keeps the dialog open, while success marks it accepted and closes it. MEF creates a new
 * instance for each import.
 */
using AppRepository.Client;
using System.ComponentModel.Composition;
using alnevan.resourcebuilder.kBuilder.Services;
using Caliburn.Micro;

namespace alnevan.resourcebuilder.kBuilder.Shell
{
    [Export(typeof(CredentialsPromptViewModel))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CredentialsPromptViewModel : PromptViewModel
    {
        private string _username;
        private byte[] _password;

        public string Username
        {
            get => _username;
            set 
            {
                _username = value;
                // Copying the username into Input keeps the base prompt's input value in step with
                // it.
                Input = value;
            }
        }

        public byte[] Password
        {
            get => _password;
            set
            {
                // Byte arrays are compared by reference, so only assigning a different array
                // raises the notification.
                if (_password != value)
                {
                    _password = value;
                    NotifyOfPropertyChange(nameof(Password));
                }
            }
        }

        public CredentialsPromptViewModel()
        {
        }

        public override async void OK()
        {
            try
            {
                await IoC.Get<ApplicationService>()
                        .GetUserEnvironments(Username, Password, rethrowAuthenticationException: true);
            }
            catch(AuthenticationException)
            {
                // Only AuthenticationException is caught; returning leaves Accepted unset and the
                // dialog open, so the user can try again.
                return;
            }

            // The dialog closes as accepted only after environments loaded; the shell saves the
            // credentials.
            Accepted = true;
            TryClose(true);
        }
    }
}

/*
 * Backs the feedback prompt and replaces the base OK flow. It validates the input, sends an email
 * over SMTP, and closes the prompt only if the send succeeds. While the send runs, IsEnabled is
 * false so the view can block further input. SMTP failures are reported through the shell's error
 * display, and the prompt stays open.
 */
using System.Net.Mail;
using System.Text;
using System.Threading.Tasks;

using Caliburn.Micro;

namespace alnevan.resourcebuilder.kBuilder.Shell.Feedback
{
    public class ProvideFeedbackViewModel : PromptViewModel
    {
        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                if (_isEnabled != value)
                {
                    _isEnabled = value;
                    NotifyOfPropertyChange(nameof(IsEnabled));
                }
            }
        }

        bool _isEnabled = true;

        public ProvideFeedbackViewModel()
        {
        }

        /// <summary>
        /// async void: the caller cannot await this, and any exception other than SmtpException
        /// escapes from SendMessageAsync without being caught here.
        /// </summary>
        public override async void OK()
        {
            // A null Validation delegate counts as passing, since null == false is false; only an
            // empty input or an explicit false result blocks sending.
            if (IsInputVisible && (string.IsNullOrEmpty(Input) || Validation?.Invoke(Input) == false))
            {
                IoC.Get<ShellViewModel>().ShowMessage("Input Required", !string.IsNullOrEmpty(InputRequiredMessage) ? InputRequiredMessage : "An input is required.");
                return;
            }

            IsEnabled = false;
            try
            {
                if (!await SendMessageAsync())
                    return;
            }
            finally
            {
                // Runs on every path, including a failed send or an exception, so the controls
                // never stay disabled.
                IsEnabled = true;
            }

            // Reached only after a successful send; a false result already returned above with the
            // prompt still open.
            Accepted = true;
            TryClose(true);
        }

        /// <summary>
        /// Returns true once the message is handed to the server; an SmtpException is shown to the
        /// user and turned into false.
        /// </summary>
        private async Task<bool> SendMessageAsync()
        {
            try
            {
                SmtpClient client = new SmtpClient("pod51018.outlook.com");
                client.EnableSsl = true;
                // Port 587 with EnableSsl means the connection is upgraded to TLS through
                // STARTTLS.
                client.Port = 587;

                MailAddress from = new MailAddress("outboxdev@mail.example",
                   "kBuilder");
                // Set destinations for the email message.
                MailAddress to = new MailAddress("feedback@mail.example", "Feedback Recipient");

                // Specify the message content.
                MailMessage message = new MailMessage(from, to);
                message.ReplyToList.Add(new MailAddress("noreply@mail.example"));
                message.Subject = "Test message";
                message.SubjectEncoding = Encoding.UTF8;
                message.Body = "<b>Test Mail</b><br>using <b>HTML</b>.";
                message.BodyEncoding = Encoding.UTF8;
                message.IsBodyHtml = true;

                await client.SendMailAsync(message);
                return true;
            }
            catch (SmtpException x)
            {
                IoC.Get<ShellViewModel>().ShowError($"An error occurred sending message: {x.Message}.");
                return false;
            }
        }
    }
}

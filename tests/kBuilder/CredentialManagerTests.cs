using alnevan.resourcebuilder.kBuilder.Core;
using EO.WebBrowser;
using Xunit;

namespace Program.Tests.kBuilder
{
    public class CredentialManagerTests
    {
        /// <summary>
        /// A web view answers challenges only from the host of the page it opened; a challenge from
        /// any other host is cancelled unanswered.
        /// </summary>
        [Fact]
        public void AChallengeFromAnotherHostThanThePageIsCancelled()
        {
            var challenge = new NeedCredentialsEventArgs("https://other.example/login");

            CredentialManager.AnswerChallenge(challenge, "https://technicalreference.example/docs");

            Assert.True(challenge.Cancelled);
            Assert.False(challenge.Answered);
        }
    }
}

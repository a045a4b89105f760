/*
 * Checks that a service exception, whether its text is plain or HTML, becomes a Result passed to
 * the error handler held in the controller settings. The text is found in the detail of that
 * result's first error.
 */
using System.Collections.Generic;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.service;
using Xunit;

namespace Program.Tests.galnelio
{
    public class ControllerBaseTests
    {
        /// <summary>
        /// Subclass that only exposes the protected processServiceException, so the test can drive
        /// it directly.
        /// </summary>
        private class ServiceController : ControllerBase
        {
            public ServiceController(ControllerSettings settings) : base(settings, new ControllerState()) { }

            public void Fail(ServiceException exception) => processServiceException(exception);
        }

        [Fact]
        public void AServiceErrorInPlainTextOrHtmlReachesTheErrorHandlerWithItsText()
        {
            var handled = new List<Result>();
            // The handler records each Result in order and returns true. The service settings are
            // null because the test goes straight to the exception path.
            var controller = new ServiceController(new ControllerSettings((ServiceSettings)null, r => { handled.Add(r); return true; }));

            controller.Fail(new ServiceException("Service Unavailable", "Service Unavailable", "http://127.0.0.1/approvals"));
            controller.Fail(new ServiceException("<html><body>Bad Gateway</body></html>", "<html><body>Bad Gateway</body></html>", "http://127.0.0.1/approvals"));

            Assert.Equal(2, handled.Count);
            Assert.Contains("Service Unavailable", handled[0].Errors[0].Detail);
            Assert.Contains("Bad Gateway", handled[1].Errors[0].Detail);
        }
    }
}

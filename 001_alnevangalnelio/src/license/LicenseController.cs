/*
 * Sends license operations to the platform as commands and turns the replies into results for
 * callers. Each public method builds a Command under the License feature, adds named parameters,
 * and runs it on a new CommandController made from this controller's Settings and State. The reply
 * arrives in a callback. For commands that return data, the callback wraps the reply in a
 * DataResult, reads the payload from ResultXml only when it completed without errors, and passes
 * it on through processDataResult. Commands without data pass the raw reply through processResult,
 * and GetDomainProductLicenseInfoAsync adapts the callback form to a Task.
 */
using alnevan.galnelio.app;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.license.loader;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;
using System.Linq;
using System.Xml.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace alnevan.galnelio.license
{
    public class LicenseController : ControllerBase
    {
        public LicenseController(ControllerSettings settings, ControllerState controllerState) : base(settings, controllerState)
        {
        }

        /// <summary>
        /// Assigns a license from the given batch to a user. Both the flag to generate an
        /// assignment token and a token value are sent, and the handler receives the text of the
        /// reply's AssignmentToken element as its result.
        /// </summary>
        public void AssignLicense(long domainUserId, string userKey, long licenseBatchId, bool generateAssignmentToken, string assignmentToken, DataResultHandler<string> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.License, LicenseCommand.AssignLicense);
            command.AddParameter("DomainUserId", domainUserId);
            command.AddParameter("UserKey", userKey);
            command.AddParameter("LicenseBatchId", licenseBatchId);
            command.AddParameter("GenerateAssignmentToken", generateAssignmentToken);
            command.AddParameter("AssignmentToken", assignmentToken);

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (executeResult) =>
            {
                DataResult<string> dataResult = new DataResult<string>(executeResult);
                // The token is read only on success; on errors the DataResult goes to the handler
                // without a Result set here.
                if (dataResult.CompletedWithoutErrors)
                {
                    dataResult.Result = executeResult.ResultXml.Element("AssignmentToken").Value;
                }

                processDataResult(dataResult, dataResultHandler);
            });
        }

        /// <summary>
        /// Revokes a license from a user to make it available in the company pool.
        /// </summary>
        /// <param name="licenseId">The license id of the license to revoke.</param>
        /// <param name="resultHandler">A result handler.</param>
        public void RevokeLicense(string userKey, long licenseId, ResultHandler resultHandler)
        {
            Command command = new Command(PlatformFeature.License, LicenseCommand.RevokeLicense);
            command.AddParameter("UserKey", userKey);
            command.AddParameter("LicenseId", licenseId);
            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (executeResult) =>
            {
                processResult(executeResult, resultHandler);
            });
        }
        
        /// <summary>
        /// Asks the platform to resend an invite for the user, passing the company name as a
        /// parameter; only the success or error state reaches the handler.
        /// </summary>
        public void ResendInvite(long domainUserId, string companyName, ResultHandler resultHandler)
        {
            Command command = new Command(PlatformFeature.License, LicenseCommand.ResendInvite);
            command.AddParameter("DomainUserId", domainUserId);
            command.AddParameter("CompanyName", companyName);
            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (executeResult) =>
            {
                processResult(executeResult, resultHandler);
            });
        }

        /// <summary>
        /// Gets the license info for a specific user.
        /// </summary>
        public void GetUserLicenseInfo(UserLicenseInfoRequest userLicenseInfoRequest, DataResultHandler<List<UserLicenseInfo>> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.License, LicenseCommand.GetUserLicenseInfo);
            // Both request fields are added as parameters as they are, with no checks here.
            command.AddParameter("UserKey", userLicenseInfoRequest.UserKey);
            command.AddParameter("ProductName", userLicenseInfoRequest.ProductName);
            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (executeResult) =>
            {
                DataResult<List<UserLicenseInfo>> dataResult = new DataResult<List<UserLicenseInfo>>(executeResult);
                if (dataResult.CompletedWithoutErrors)
                {
                    // The list comes from the UserLicenseInfos element and is parsed by a
                    // UserLicenseInfoLoader bound to the session. ToList turns it into a concrete
                    // list for the result.
                    XElement userLicenseInfosXml = executeResult.ResultXml.Element("UserLicenseInfos");
                    UserLicenseInfoLoader userLicenseInfoLoader = new UserLicenseInfoLoader(Settings.Session);
                    dataResult.Result = userLicenseInfoLoader.CreateListFromXml(userLicenseInfosXml).ToList();
                }

                processDataResult(dataResult, dataResultHandler);
            });
        }

        /// <summary>
        /// Wraps the callback version in a Task. The TaskCompletionSource is completed with
        /// whatever DataResult the handler receives, errors included, so command errors show up in
        /// the result rather than as a faulted task. If the handler is never called, the task never
        /// completes.
        /// </summary>
        public Task<DataResult<ProductLicenseInfo>> GetDomainProductLicenseInfoAsync(ProductLicenseInfoRequest productLicenseInfoRequest)
        {
            var tcs = new TaskCompletionSource<DataResult<ProductLicenseInfo>>();
            GetDomainProductLicenseInfo(productLicenseInfoRequest, result =>
            {
                tcs.SetResult(result);
            });
            return tcs.Task;
        }

        /// <summary>
        /// Fetches license details for one product across the domain. IncludeUserInfo and
        /// IncludeExpiredBatches are forwarded as flags. The reply's ProductLicenseInfo element is
        /// parsed by ProductLicenseInfoLoader, which fills the batch and user lists only when their
        /// elements are present.
        /// </summary>
        public void GetDomainProductLicenseInfo(ProductLicenseInfoRequest productLicenseInfoRequest, DataResultHandler<ProductLicenseInfo> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.License, LicenseCommand.GetDomainProductLicenseInfo);
            command.AddParameter("ProductName", productLicenseInfoRequest.ProductName);
            command.AddParameter("IncludeUserInfo", productLicenseInfoRequest.IncludeUserInfo);
            command.AddParameter("IncludeExpiredBatches", productLicenseInfoRequest.IncludeExpiredBatches);
            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, (executeResult) =>
            {
                DataResult<ProductLicenseInfo> dataResult = new DataResult<ProductLicenseInfo>(executeResult);
                if (dataResult.CompletedWithoutErrors)
                {
                    XElement productLicenseInfoXml = executeResult.ResultXml.Element("ProductLicenseInfo");
                    ProductLicenseInfoLoader productLicenseInfoLoader = new ProductLicenseInfoLoader(Settings.Session);
                    dataResult.Result = productLicenseInfoLoader.CreateFromXml(productLicenseInfoXml);
                }

                processDataResult(dataResult, dataResultHandler);
            });
        }
    }
}

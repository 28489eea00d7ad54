/*
 * Asks a node's self-monitoring service to run a job action and returns its boolean result. Unlike
 * JobsControllerHelper, it passes the contract action type straight through. It also stamps the
 * request with UserContext.CurrentUserContext, so the call goes out under the current user's
 * context rather than a fixed system identity.
 */
using Fenlalio.CommonLibrary.Common;
using Fenlalio.CommonLibrary.MvcBase.Configuration.Models;
using Fenlalio.CommonLibrary.MvcLib.STS;
using Fenlalio.CommonLibrary.Services.Contracts.Selfmonitoring;
using System.ServiceModel;

namespace ManagementConsoleLibrary.JobController
{
    public static class JobController
    {
        /// <summary>
        /// Appended to CommonServiceBaseURL, as JobsControllerHelper does, so both classes reach
        /// the same self-monitoring service on a node.
        /// </summary>
        private static string controlService = @"Selfmonitoring/SelfmonitoringService.svc";

        public static bool PerformAction(string jobName, string hostName, NodeConfigurationModel node, JobActionDataContract jobAction)
        {
            using (SelfmonitoringServiceClient client = new SelfmonitoringServiceClient(new EndpointAddress(node.CommonServiceBaseURL + controlService)))
            {
                // The caller information is taken from the current user context at the moment of
                // the call, not captured earlier.
                JobControllerPerformActionRequestMessage request = new JobControllerPerformActionRequestMessage(UserContext.CurrentUserContext)
                {
                    ActionToPerfom = jobAction,
                    HostName = hostName,
                    JobName = jobName
                };

                JobControllerPerformActionResponseMessage response = client.JobControllerPerformAction(request);

                // The result is read before the using block ends and disposes the client.
                return response.ActionResult;
            }

        }
    }
}

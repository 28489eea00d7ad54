/*
 * Asks a node's self-monitoring service to perform a job action on a named job and host, and
 * returns the service's boolean result. The request carries the fixed system identity from
 * CommonSettings rather than the current user. The JobActionEnum is converted to the service's
 * contract type through SelfmonitoringServiceAdapter before it is sent.
 */
using Fenlalio.CommonLibrary.Common;
using Fenlalio.CommonLibrary.Entities.Selfmonitoring;
using Fenlalio.CommonLibrary.MvcBase.Configuration.Models;
using Fenlalio.CommonLibrary.MvcLib.TreeModel;
using Fenlalio.CommonLibrary.SOA;
using Fenlalio.CommonLibrary.Services.Contracts.Selfmonitoring;
using Fenlalio.CommonLibrary.Services.Implementation.Selfmonitoring;
using System.ServiceModel;

namespace ManagementConsoleLibrary.AlneDexJobs
{
    public static class JobsControllerHelper
    {
        /// <summary>
        /// Joined to CommonServiceBaseURL by plain concatenation with no separator added, so the
        /// base URL must already end with '/'.
        /// </summary>
        private static string selfmonitoringService = "Selfmonitoring/SelfmonitoringService.svc";

        public static bool PerformAction(NodeConfigurationModel targetNode, string targetJobName, string targetHostName, JobActionEnum jobAction)
        {
            // A new client is built for each call and disposed when the using block ends, so no
            // channel outlives this method.
            using (SelfmonitoringServiceClient client = new SelfmonitoringServiceClient(new EndpointAddress(targetNode.CommonServiceBaseURL + selfmonitoringService)))
            {
                JobControllerPerformActionRequestMessage request =
                    new JobControllerPerformActionRequestMessage(
                        new RequestMessageInfo()
                        {
                            ApplicationName = CommonSettings.ApplicationName,
                            CompanyCode = CommonSettings.SystemCompanyCode,
                            UserCode = CommonSettings.SystemUserCode
                        })
                    {
                        ActionToPerfom = SelfmonitoringServiceAdapter.Transform(jobAction),
                        HostName = targetHostName,
                        JobName = targetJobName
                    };

                JobControllerPerformActionResponseMessage response = client.JobControllerPerformAction(request);

                // The service's answer is returned as is; a service fault surfaces as an exception
                // from the call above rather than as false.
                return response.ActionResult;
            }
        }
    }
}

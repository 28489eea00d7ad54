/*
 * Queries a node's self-monitoring service for job reports and returns them as a display tree. A
 * client is opened on the node's common-service base URL plus the service path. The request is
 * stamped with the application, company and user codes from the shared settings, carries the
 * caller's query parameters unchanged, and its result is handed to the models adapter. The client
 * is disposed when the using block ends, after the tree has been built.
 */
using System.ServiceModel;

using Fenlalio.CommonLibrary.Common;
using Fenlalio.CommonLibrary.SOA;
using Fenlalio.CommonLibrary.MvcLib.TreeModel;
using Fenlalio.CommonLibrary.MvcBase.Configuration.Models;
using Fenlalio.CommonLibrary.Services.Contracts.Selfmonitoring;
using Fenlalio.CommonLibrary.MvcBase.Selfmonitoring.Models;

namespace ManagementConsoleLibrary.AlneDexJobs
{
    public static class SelfMonitoringModelsHelper
    {
        /// <summary>
        /// The path is appended directly to the base URL, so the base URL needs its own trailing
        /// separator.
        /// </summary>
        private static string selfmonitoringService = "Selfmonitoring/SelfmonitoringService.svc";

        public static NodeBase<JobReportModelValueNode> JobReportSearch(NodeConfigurationModel targetNode, JobReportSearchQueryQueryParametersDataContract queryParameters)
        {
            JobReportSearchQueryRequestMessage _queryRequestMessage;
            JobReportSearchQueryResponseMessage _queryResponseMessage;

            using (var _client = new SelfmonitoringServiceClient(new EndpointAddress(targetNode.CommonServiceBaseURL + selfmonitoringService)))
            {
                // The request identity comes from system-wide settings, not from the caller or the
                // target node.
                _queryRequestMessage = new JobReportSearchQueryRequestMessage(
                    new RequestMessageInfo
                    {
                        ApplicationName = CommonSettings.ApplicationName,
                        CompanyCode = CommonSettings.SystemCompanyCode,
                        UserCode = CommonSettings.SystemUserCode
                    }
                );



                _queryRequestMessage.QueryParameters = queryParameters;

                // No catch is present, so a service fault or communication error propagates to the
                // caller.
                _queryResponseMessage = _client.JobReportSearchQuery(_queryRequestMessage);

                // Passing null as the first argument builds the display tree as a root node with no
                // parent.
                return SelfmonitoringModelsAdapter.Transform(null, _queryResponseMessage.QueryResult);
            }
        }


    }
}

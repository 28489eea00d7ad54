/*
 * Fetches all job reports from a node's self-monitoring service and returns the report list,
 * sending the current BusinessTransaction context with the request.
 */
using Fenlalio.CommonLibrary.BusinessTransactions;
using Fenlalio.CommonLibrary.Collections;
using Fenlalio.CommonLibrary.MvcBase.Configuration.Models;
using Fenlalio.CommonLibrary.Services.Contracts.Selfmonitoring;
using System.ServiceModel;

namespace ManagementConsoleLibrary.JobReports
{
    public class JobReports
    {
        private static string reportService = @"Selfmonitoring/SelfmonitoringService.svc";

        public static CustomList<JobReportDataContract> GetJobReports(NodeConfigurationModel node)
        {
            using (SelfmonitoringServiceClient client = new SelfmonitoringServiceClient(new EndpointAddress(node.CommonServiceBaseURL + reportService)))
            {
                JobReportGetAllRequestMessage request = new JobReportGetAllRequestMessage(BusinessTransaction.CurrentContext);

                JobReportGetAllResponseMessage response = client.JobReportGetAll(request);

                // A missing QueryResult yields null rather than an empty list, so callers must
                // check for null before iterating.
                return response.QueryResult != null ? response.QueryResult.Items : null;
            }
        }
    }
}

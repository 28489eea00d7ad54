/*
 * Fetches job reports from a node's self-monitoring service as flat lists rather than trees. Two
 * operations share one pattern. Each opens a client on the node's base URL plus the service path
 * and builds a request stamped with the system application, company and user codes. It then
 * attaches the caller's parameters, calls the service, and passes the result to the service
 * adapter. The two differ in the service operation invoked and in the type of the parameters and
 * the results. Disposing the client ends each call.
 */
using System.ServiceModel;

using Fenlalio.CommonLibrary.Common;
using Fenlalio.CommonLibrary.SOA;

using Fenlalio.CommonLibrary.Collections;

using Fenlalio.CommonLibrary.Entities.Configuration;
using Fenlalio.CommonLibrary.Entities.Selfmonitoring;

using Fenlalio.CommonLibrary.Services.Contracts.Selfmonitoring;
using Fenlalio.CommonLibrary.Services.Implementation.Selfmonitoring;

namespace ManagementConsoleLibrary.AlneDexJobs
{
    public static class SelfMonitoringServicesHelper
    {

        /// <summary>
        /// This is concatenated with the base URL without a separator, so the base URL must end
        /// with one.
        /// </summary>
        private static string selfmonitoringService = "Selfmonitoring/SelfmonitoringService.svc";

        public static CustomList<JobReport> GetJobReports(
            NodeConfiguration targetNode,
            JobReportSearchQueryQueryParametersDataContract queryParameters )
        {
            JobReportSearchQueryRequestMessage _queryRequestMessage;
            JobReportSearchQueryResponseMessage _queryResponseMessage;

            // The client is disposed on leaving the block, even when the call throws; the
            // exception still reaches the caller.
            using (var _client = new SelfmonitoringServiceClient(new EndpointAddress(targetNode.CommonServiceBaseURL + selfmonitoringService)))
            {
                _queryRequestMessage = new JobReportSearchQueryRequestMessage(
                    new RequestMessageInfo
                    {
                        ApplicationName = CommonSettings.ApplicationName,
                        CompanyCode = CommonSettings.SystemCompanyCode,
                        UserCode = CommonSettings.SystemUserCode
                    }
                );



                _queryRequestMessage.QueryParameters = queryParameters;

                _queryResponseMessage = _client.JobReportSearchQuery(_queryRequestMessage);

                // The Transform overload is chosen by the type of QueryResult, and here it yields
                // a list of JobReport entities.
                return SelfmonitoringServiceAdapter.Transform(_queryResponseMessage.QueryResult);
            }
        }


        /// <summary>
        /// This follows the same steps as GetJobReports but calls the JobReportSearch4MVCMAN
        /// operation, so its parameter and result-set types are its own.
        /// </summary>
        public static CustomList<JobReportSearch4MVCMANQueryResultSet> GetJobReports4MVCMAN(
            NodeConfiguration targetNode,
            JobReportSearch4MVCMANQueryParametersDataContract queryParameters)
        {
            JobReportSearch4MVCMANRequestMessage _queryRequestMessage;
            JobReportSearch4MVCMANResponseMessage _queryResponseMessage;

            using (var _client = new SelfmonitoringServiceClient(new EndpointAddress(targetNode.CommonServiceBaseURL + selfmonitoringService)))
            {
                _queryRequestMessage = new JobReportSearch4MVCMANRequestMessage(
                    new RequestMessageInfo
                    {
                        ApplicationName = CommonSettings.ApplicationName,
                        CompanyCode = CommonSettings.SystemCompanyCode,
                        UserCode = CommonSettings.SystemUserCode
                    }
                );


                _queryRequestMessage.QueryParameters = queryParameters;

                _queryResponseMessage = _client.JobReportSearch4MVCMAN(_queryRequestMessage);

                // The list holds the operation's result-set rows as the adapter returns them, not
                // converted to JobReport.
                return SelfmonitoringServiceAdapter.Transform(_queryResponseMessage.QueryResult);
            }
        }
    }
}

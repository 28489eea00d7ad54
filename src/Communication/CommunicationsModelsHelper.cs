/*
 * Fetches inbox and outbox communication items from a node's communications service and turns the
 * replies into tree nodes for display. Each of the three methods opens its own client against
 * CommonServiceBaseURL plus the relative service path. Each request is stamped with the fixed
 * system identity from CommonSettings, and the reply is passed through
 * CommunicationsModelsAdapter.Transform. RetrieveNodeCommunications gets both lists in one round
 * trip, while InboxItemSearch and OutboxItemSearch each query one side.
 */
using AlneDex.ManagementConsole.Services.Contracts.Communication;
using Fenlalio.CommonLibrary.Common;
using Fenlalio.CommonLibrary.MvcBase.Communications.Models;
using Fenlalio.CommonLibrary.MvcBase.Configuration.Models;
using Fenlalio.CommonLibrary.MvcLib.TreeModel;
using Fenlalio.CommonLibrary.SOA;
using Fenlalio.CommonLibrary.Services.Contracts.Communications;
using System.ServiceModel;

namespace ManagementConsoleLibrary.Communication
{
    public static class CommunicationsModelsHelper
    {
        /// <summary>
        /// Concatenated directly after the node's base URL, so that URL must end with '/'; the
        /// verbatim string prefix has no effect here because the path holds no backslashes.
        /// </summary>
        private static string communicationsService = @"Communications/CommunicationsService.svc";

        /// <summary>
        /// Both out parameters are assigned only after the service call returns, so if the call
        /// throws neither is set and the caller gets the exception instead.
        /// </summary>
        public static void RetrieveNodeCommunications(
            NodeConfigurationModel targetNode,
            InboxItemSearchQueryParametersDataContract inboxSearchParameters,
            OutboxItemSearchQueryParametersDataContract outboxSearchParameters,
            out NodeBase<InboxItemModelValueNode> inbox,
            out NodeBase<OutboxItemModelValueNode> outbox)
        {
            using (CommunicationsServiceClient client = new CommunicationsServiceClient(new EndpointAddress(targetNode.CommonServiceBaseURL + communicationsService)))
            {
                RetrieveCommunicationInformationsRequestMessage request = new RetrieveCommunicationInformationsRequestMessage(
                    new RequestMessageInfo
                    {
                        ApplicationName = CommonSettings.ApplicationName,
                        CompanyCode = CommonSettings.SystemCompanyCode,
                        UserCode = CommonSettings.SystemUserCode
                    })
                {
                    // Both parameter sets travel in one request, and the same service call answers
                    // the inbox and outbox searches together.
                    InboxSearchParameters = inboxSearchParameters,
                    OutboxSearchParameters = outboxSearchParameters
                };

                RetrieveCommunicationInformationsResponseMessage response = client.RetrieveCommunicationInformations(request);

                // The adapter is called with null as its first argument and the reply list as its
                // second; the outbox is converted the same way on the next line.
                inbox = CommunicationsModelsAdapter.Transform(null, response.Inbox);
                outbox = CommunicationsModelsAdapter.Transform(null, response.Outbox);
            }
        }

        /// <summary>
        /// Follows the same request flow as RetrieveNodeCommunications but for the inbox only,
        /// returning the converted QueryResult instead of filling out parameters.
        /// </summary>
        public static NodeBase<InboxItemModelValueNode> InboxItemSearch(
            NodeConfigurationModel targetNode,
            InboxItemSearchQueryParametersDataContract inboxSearchParameters)
        {
            using (CommunicationsServiceClient client = new CommunicationsServiceClient(new EndpointAddress(targetNode.CommonServiceBaseURL + communicationsService)))
            {
                InboxItemSearchRequestMessage request = new InboxItemSearchRequestMessage(
                    new RequestMessageInfo
                    {
                        ApplicationName = CommonSettings.ApplicationName,
                        CompanyCode = CommonSettings.SystemCompanyCode,
                        UserCode = CommonSettings.SystemUserCode
                    })
                {
                    QueryParameters = inboxSearchParameters
                };

                InboxItemSearchResponseMessage response = client.InboxItemSearch(request);

                return CommunicationsModelsAdapter.Transform(null, response.QueryResult);
            }
        }

        /// <summary>
        /// Outbox counterpart of InboxItemSearch, differing only in its message types and the
        /// outbox parameters it sends.
        /// </summary>
        public static NodeBase<OutboxItemModelValueNode> OutboxItemSearch(
            NodeConfigurationModel targetNode,
            OutboxItemSearchQueryParametersDataContract outboxSearchParameters)
        {
            using (CommunicationsServiceClient client = new CommunicationsServiceClient(new EndpointAddress(targetNode.CommonServiceBaseURL + communicationsService)))
            {
                OutboxItemSearchRequestMessage request = new OutboxItemSearchRequestMessage(
                    new RequestMessageInfo
                    {
                        ApplicationName = CommonSettings.ApplicationName,
                        CompanyCode = CommonSettings.SystemCompanyCode,
                        UserCode = CommonSettings.SystemUserCode
                    })
                {
                    QueryParameters = outboxSearchParameters
                };

                OutboxItemSearchResponseMessage response = client.OutboxItemSearch(request);

                return CommunicationsModelsAdapter.Transform(null, response.QueryResult);
            }
        }
    }
}

/*
 * Reads communication items from a node's communications service and returns them as entity
 * objects (InboxItem, OutboxItem, CustomList) through CommunicationsServiceAdapter, rather than as
 * the tree-node models. Each method opens its own client for
 * NodeConfiguration.CommonServiceBaseURL plus the relative path, sends a request with the fixed
 * system identity from CommonSettings, and converts the reply. One method fetches both lists in a
 * single call, and the other two each fetch one item by its numeric id.
 */
using Fenlalio.CommonLibrary.Collections;
using Fenlalio.CommonLibrary.Common;
using Fenlalio.CommonLibrary.Entities.Communications;
using Fenlalio.CommonLibrary.Entities.Configuration;
using Fenlalio.CommonLibrary.Services.Contracts.Communications;
using Fenlalio.CommonLibrary.Services.Implementation.Communications;
using Fenlalio.CommonLibrary.SOA;
using System.ServiceModel;

namespace ManagementConsoleLibrary.Communication
{
    public static class CommunicationsServicesHelper
    {
        /// <summary>
        /// Appended to the base URL without a separator, so the base must end with '/'.
        /// </summary>
        private static string communicationsService = @"Communications/CommunicationsService.svc";

        /// <summary>
        /// The out lists are set only after the call succeeds; a failed call leaves them unassigned
        /// and propagates the exception.
        /// </summary>
        public static void RetrieveNodeCommunications(NodeConfiguration targetNode, InboxItemSearchQueryParametersDataContract inboxSearchParameters, OutboxItemSearchQueryParametersDataContract outboxSearchParameters, out CustomList<InboxItem> inbox, out CustomList<OutboxItem> outbox)
        {
            using (CommunicationsServiceClient client = new CommunicationsServiceClient(new EndpointAddress(targetNode.CommonServiceBaseURL + communicationsService)))
            {
                RetrieveCommunicationInformationsRequestMessage request = new RetrieveCommunicationInformationsRequestMessage(new RequestMessageInfo()
                {
                    ApplicationName = CommonSettings.ApplicationName,
                    CompanyCode = CommonSettings.SystemCompanyCode,
                    UserCode = CommonSettings.SystemUserCode
                })
                {
                    InboxSearchParameters = inboxSearchParameters,
                    OutboxSearchParameters = outboxSearchParameters
                };

                RetrieveCommunicationInformationsResponseMessage response = client.RetrieveCommunicationInformations(request);

                // CommunicationsServiceAdapter.Transform is overloaded on its argument type: here
                // it yields CustomList values, while in the methods below the same name turns a
                // single reply into one item.
                inbox = CommunicationsServiceAdapter.Transform(response.Inbox);
                outbox = CommunicationsServiceAdapter.Transform(response.Outbox);
            }
        }

         /// <summary>
         /// Looks up one outbox item by id; the service and adapter decide what an unknown id
         /// produces, and whatever they give back is returned unchanged.
         /// </summary>
         public static OutboxItem OutboxItemGetById(NodeConfiguration targetNode, long outboxItemId)
        {
            using (CommunicationsServiceClient client = new CommunicationsServiceClient(new EndpointAddress(targetNode.CommonServiceBaseURL + communicationsService)))
            {
                OutboxItemGetByIdRequestMessage request = new OutboxItemGetByIdRequestMessage(new RequestMessageInfo
                {
                    ApplicationName = CommonSettings.ApplicationName,
                    CompanyCode = CommonSettings.SystemCompanyCode,
                    UserCode = CommonSettings.SystemUserCode
                }) 
                {
                    Id = outboxItemId
                };

                OutboxItemGetByIdResponseMessage response = client.OutboxItemGetById(request);

                return CommunicationsServiceAdapter.Transform(response.QueryResult);
            }
        }

         /// <summary>
         /// Inbox mirror of OutboxItemGetById, sending the inbox id and returning the adapter's
         /// conversion of QueryResult.
         /// </summary>
         public static InboxItem InboxItemGetById(NodeConfiguration targetNode, long inboxItemId)
         {
             using (CommunicationsServiceClient client = new CommunicationsServiceClient(new EndpointAddress(targetNode.CommonServiceBaseURL + communicationsService)))
             {
                 InboxItemGetByIdRequestMessage request = new InboxItemGetByIdRequestMessage(new RequestMessageInfo
                 {
                     ApplicationName = CommonSettings.ApplicationName,
                     CompanyCode = CommonSettings.SystemCompanyCode,
                     UserCode = CommonSettings.SystemUserCode
                 })
                 {
                     Id = inboxItemId
                 };

                 InboxItemGetByIdResponseMessage response = client.InboxItemGetById(request);

                 return CommunicationsServiceAdapter.Transform(response.QueryResult);
             }
         }
    }
}

/*
 * Sends a batch of node configuration records to the configuration service at a given base URL as
 * a create request. The destination is a base URL string rather than a node entity. The client is
 * opened on that URL plus the service path. A create/update/delete request is stamped with the
 * system application, company and user codes and filled only with entities to create. The service
 * is then called once, and its response is not read.
 */
using System.ServiceModel;

using Fenlalio.CommonLibrary.Common;
using Fenlalio.CommonLibrary.SOA;
using Fenlalio.CommonLibrary.Collections;

using Fenlalio.CommonLibrary.Services.Contracts.Configuration;

namespace ManagementConsoleLibrary.NodeConfigurationLoader
{
    public static class NodeConfigurationLoader
    {

        /// <summary>
        /// Path of the configuration service, appended to the base URL without a separator.
        /// </summary>
        private static string configurationService = "Configuration/ConfigurationService.svc";

        public static void LoadNodeConfigurations(
            CustomList<NodeConfigurationCreateDataContract> nodes, string destinationsCommonServicesBaseUrl  )
        {


            CUDNodeConfigurationRequestMessage _cudMessage;

            using (var _client = new ConfigurationServiceClient(new EndpointAddress(destinationsCommonServicesBaseUrl + configurationService)))
            {
                _cudMessage = new CUDNodeConfigurationRequestMessage(
                    new RequestMessageInfo
                    {
                        ApplicationName = CommonSettings.ApplicationName,
                        CompanyCode = CommonSettings.SystemCompanyCode,
                        UserCode = CommonSettings.SystemUserCode
                    }
                );

                // Only the create collection is set here; the list is wrapped in the data-contract
                // list type the message expects.
                _cudMessage.EntitiesToCreate = new CustomListDataContract<NodeConfigurationCreateDataContract>(nodes);

                // The response is discarded, so any outcome it reports goes unchecked, while a
                // thrown fault or communication error reaches the caller.
                _client.CUDNodeConfiguration(_cudMessage);
            }
        }
    }
}

// Stand-in for the maker's common library: the node's configuration service contracts and client.
using System.Runtime.Serialization;
using System.ServiceModel;
using Fenlalio.CommonLibrary.Collections;
using Fenlalio.CommonLibrary.SOA;

namespace Fenlalio.CommonLibrary.Services.Contracts.Configuration
{
    public class NodeConfigurationCreateDataContract
    {
        public string NodeUniqueId { get; set; }

        public string CommonServiceBaseURL { get; set; }
    }

    [DataContract]
    public class CUDNodeConfigurationRequestMessage : RequestMessageBase
    {
        public CUDNodeConfigurationRequestMessage(RequestMessageInfo requestInfo) : base(requestInfo)
        {
        }

        [DataMember]
        public CustomListDataContract<NodeConfigurationCreateDataContract> EntitiesToCreate { get; set; }
    }

    [ServiceContract]
    public interface IConfigurationService
    {
        [OperationContract]
        void CUDNodeConfiguration(CUDNodeConfigurationRequestMessage request);
    }

    public class ConfigurationServiceClient : ClientBase<IConfigurationService>
    {
        public ConfigurationServiceClient(EndpointAddress address) : base(new BasicHttpBinding(), address)
        {
        }

        public void CUDNodeConfiguration(CUDNodeConfigurationRequestMessage request)
        {
            Channel.CUDNodeConfiguration(request);
        }
    }
}

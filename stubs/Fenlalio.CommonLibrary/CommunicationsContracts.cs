// Stand-in for the maker's common library: the node's communications service contracts and client.
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using Fenlalio.CommonLibrary.Collections;
using Fenlalio.CommonLibrary.SOA;

namespace Fenlalio.CommonLibrary.Services.Contracts.Communications
{
    public enum InboxStateDataContract
    {
        New,
        Processed,
        Failed
    }

    public enum OutboxStateDataContract
    {
        Pending,
        Sent,
        Failed
    }

    public class InboxItemDataContract
    {
        public long Id { get; set; }

        public InboxStateDataContract InboxState { get; set; }

        public DateTime CreationDate { get; set; }

        public string Content { get; set; }
    }

    public class OutboxItemDataContract
    {
        public long Id { get; set; }

        public OutboxStateDataContract OutboxState { get; set; }

        public DateTime CreationDate { get; set; }

        public string Content { get; set; }
    }

    public class InboxItemSearchQueryParametersDataContract
    {
        public InboxStateDataContract? InboxState { get; set; }
    }

    public class OutboxItemSearchQueryParametersDataContract
    {
        public OutboxStateDataContract? OutboxState { get; set; }
    }

    [DataContract]
    public class RetrieveCommunicationInformationsRequestMessage : RequestMessageBase
    {
        public RetrieveCommunicationInformationsRequestMessage(RequestMessageInfo requestInfo) : base(requestInfo)
        {
        }

        [DataMember]
        public InboxItemSearchQueryParametersDataContract InboxSearchParameters { get; set; }

        [DataMember]
        public OutboxItemSearchQueryParametersDataContract OutboxSearchParameters { get; set; }
    }

    public class RetrieveCommunicationInformationsResponseMessage
    {
        public CustomListDataContract<InboxItemDataContract> Inbox { get; set; }

        public CustomListDataContract<OutboxItemDataContract> Outbox { get; set; }
    }

    [DataContract]
    public class InboxItemSearchRequestMessage : RequestMessageBase
    {
        public InboxItemSearchRequestMessage(RequestMessageInfo requestInfo) : base(requestInfo)
        {
        }

        [DataMember]
        public InboxItemSearchQueryParametersDataContract QueryParameters { get; set; }
    }

    public class InboxItemSearchResponseMessage
    {
        public CustomListDataContract<InboxItemDataContract> QueryResult { get; set; }
    }

    [DataContract]
    public class OutboxItemSearchRequestMessage : RequestMessageBase
    {
        public OutboxItemSearchRequestMessage(RequestMessageInfo requestInfo) : base(requestInfo)
        {
        }

        [DataMember]
        public OutboxItemSearchQueryParametersDataContract QueryParameters { get; set; }
    }

    public class OutboxItemSearchResponseMessage
    {
        public CustomListDataContract<OutboxItemDataContract> QueryResult { get; set; }
    }

    [DataContract]
    public class InboxItemGetByIdRequestMessage : RequestMessageBase
    {
        public InboxItemGetByIdRequestMessage(RequestMessageInfo requestInfo) : base(requestInfo)
        {
        }

        [DataMember]
        public long Id { get; set; }
    }

    public class InboxItemGetByIdResponseMessage
    {
        public InboxItemDataContract QueryResult { get; set; }
    }

    [DataContract]
    public class OutboxItemGetByIdRequestMessage : RequestMessageBase
    {
        public OutboxItemGetByIdRequestMessage(RequestMessageInfo requestInfo) : base(requestInfo)
        {
        }

        [DataMember]
        public long Id { get; set; }
    }

    public class OutboxItemGetByIdResponseMessage
    {
        public OutboxItemDataContract QueryResult { get; set; }
    }

    [ServiceContract]
    public interface ICommunicationsService
    {
        [OperationContract]
        RetrieveCommunicationInformationsResponseMessage RetrieveCommunicationInformations(RetrieveCommunicationInformationsRequestMessage request);

        [OperationContract]
        InboxItemSearchResponseMessage InboxItemSearch(InboxItemSearchRequestMessage request);

        [OperationContract]
        OutboxItemSearchResponseMessage OutboxItemSearch(OutboxItemSearchRequestMessage request);

        [OperationContract]
        InboxItemGetByIdResponseMessage InboxItemGetById(InboxItemGetByIdRequestMessage request);

        [OperationContract]
        OutboxItemGetByIdResponseMessage OutboxItemGetById(OutboxItemGetByIdRequestMessage request);
    }

    public class CommunicationsServiceClient : ClientBase<ICommunicationsService>
    {
        public CommunicationsServiceClient(EndpointAddress address) : base(new BasicHttpBinding(), address)
        {
        }

        public RetrieveCommunicationInformationsResponseMessage RetrieveCommunicationInformations(RetrieveCommunicationInformationsRequestMessage request)
        {
            return Channel.RetrieveCommunicationInformations(request);
        }

        public InboxItemSearchResponseMessage InboxItemSearch(InboxItemSearchRequestMessage request)
        {
            return Channel.InboxItemSearch(request);
        }

        public OutboxItemSearchResponseMessage OutboxItemSearch(OutboxItemSearchRequestMessage request)
        {
            return Channel.OutboxItemSearch(request);
        }

        public InboxItemGetByIdResponseMessage InboxItemGetById(InboxItemGetByIdRequestMessage request)
        {
            return Channel.InboxItemGetById(request);
        }

        public OutboxItemGetByIdResponseMessage OutboxItemGetById(OutboxItemGetByIdRequestMessage request)
        {
            return Channel.OutboxItemGetById(request);
        }
    }
}

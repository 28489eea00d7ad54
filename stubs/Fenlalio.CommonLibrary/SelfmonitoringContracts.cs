// Stand-in for the maker's common library: the node's self-monitoring service contracts and client.
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using Fenlalio.CommonLibrary.Collections;
using Fenlalio.CommonLibrary.SOA;

namespace Fenlalio.CommonLibrary.Services.Contracts.Selfmonitoring
{
    public enum JobActionDataContract
    {
        Start,
        Stop
    }

    public enum JobEventDataContract
    {
        Started,
        Stopped
    }

    public enum JobReportSearchQueryOrderParamDataContract
    {
        OrderByCreationDateDesc
    }

    public class JobReportDataContract
    {
        public string JobName { get; set; }

        public string HostName { get; set; }

        public JobEventDataContract Action { get; set; }

        public string UserCode { get; set; }

        public DateTime CreationDate { get; set; }
    }

    public class JobReportSearchQueryQueryParametersDataContract
    {
        public JobEventDataContract? Action { get; set; }

        public JobReportSearchQueryOrderParamDataContract OrderParam { get; set; }
    }

    public class JobReportSearch4MVCMANQueryParametersDataContract
    {
        public string JobName { get; set; }
    }

    public class JobReportSearch4MVCMANQueryResultSet
    {
        public string JobName { get; set; }

        public string HostName { get; set; }

        public JobEventDataContract Action { get; set; }

        public DateTime CreationDate { get; set; }
    }

    [DataContract]
    public class JobControllerPerformActionRequestMessage : RequestMessageBase
    {
        public JobControllerPerformActionRequestMessage(RequestMessageInfo requestInfo) : base(requestInfo)
        {
        }

        [DataMember]
        public JobActionDataContract ActionToPerfom { get; set; }

        [DataMember]
        public string HostName { get; set; }

        [DataMember]
        public string JobName { get; set; }
    }

    public class JobControllerPerformActionResponseMessage
    {
        public bool ActionResult { get; set; }
    }

    [DataContract]
    public class JobReportSearchQueryRequestMessage : RequestMessageBase
    {
        public JobReportSearchQueryRequestMessage(RequestMessageInfo requestInfo) : base(requestInfo)
        {
        }

        [DataMember]
        public JobReportSearchQueryQueryParametersDataContract QueryParameters { get; set; }
    }

    public class JobReportSearchQueryResponseMessage
    {
        public CustomListDataContract<JobReportDataContract> QueryResult { get; set; }
    }

    [DataContract]
    public class JobReportSearch4MVCMANRequestMessage : RequestMessageBase
    {
        public JobReportSearch4MVCMANRequestMessage(RequestMessageInfo requestInfo) : base(requestInfo)
        {
        }

        [DataMember]
        public JobReportSearch4MVCMANQueryParametersDataContract QueryParameters { get; set; }
    }

    public class JobReportSearch4MVCMANResponseMessage
    {
        public CustomListDataContract<JobReportSearch4MVCMANQueryResultSet> QueryResult { get; set; }
    }

    [DataContract]
    public class JobReportGetAllRequestMessage : RequestMessageBase
    {
        public JobReportGetAllRequestMessage(RequestMessageInfo requestInfo) : base(requestInfo)
        {
        }
    }

    public class JobReportGetAllResponseMessage
    {
        public CustomListDataContract<JobReportDataContract> QueryResult { get; set; }
    }

    [ServiceContract]
    public interface ISelfmonitoringService
    {
        [OperationContract]
        JobControllerPerformActionResponseMessage JobControllerPerformAction(JobControllerPerformActionRequestMessage request);

        [OperationContract]
        JobReportSearchQueryResponseMessage JobReportSearchQuery(JobReportSearchQueryRequestMessage request);

        [OperationContract]
        JobReportSearch4MVCMANResponseMessage JobReportSearch4MVCMAN(JobReportSearch4MVCMANRequestMessage request);

        [OperationContract]
        JobReportGetAllResponseMessage JobReportGetAll(JobReportGetAllRequestMessage request);
    }

    public class SelfmonitoringServiceClient : ClientBase<ISelfmonitoringService>
    {
        public SelfmonitoringServiceClient(EndpointAddress address) : base(new BasicHttpBinding(), address)
        {
        }

        public JobControllerPerformActionResponseMessage JobControllerPerformAction(JobControllerPerformActionRequestMessage request)
        {
            return Channel.JobControllerPerformAction(request);
        }

        public JobReportSearchQueryResponseMessage JobReportSearchQuery(JobReportSearchQueryRequestMessage request)
        {
            return Channel.JobReportSearchQuery(request);
        }

        public JobReportSearch4MVCMANResponseMessage JobReportSearch4MVCMAN(JobReportSearch4MVCMANRequestMessage request)
        {
            return Channel.JobReportSearch4MVCMAN(request);
        }

        public JobReportGetAllResponseMessage JobReportGetAll(JobReportGetAllRequestMessage request)
        {
            return Channel.JobReportGetAll(request);
        }
    }
}

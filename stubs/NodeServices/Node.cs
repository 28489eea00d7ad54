// Stand-in for a node: its self-monitoring, communications and configuration services, state in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Xml.Serialization;
using Fenlalio.CommonLibrary.Collections;
using Fenlalio.CommonLibrary.Services.Contracts.Communications;
using Fenlalio.CommonLibrary.Services.Contracts.Configuration;
using Fenlalio.CommonLibrary.Services.Contracts.Selfmonitoring;

namespace NodeServices
{
    /// <summary>
    /// A node's state, in public lists so that XmlSerializer reads it from a data file, and the
    /// services that work on it.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class Node : ISelfmonitoringService, ICommunicationsService, IConfigurationService
    {
        private List<ServiceHost> hosts = new List<ServiceHost>();

        public List<JobReportDataContract> JobReports { get; set; } = new List<JobReportDataContract>();

        public List<InboxItemDataContract> Inbox { get; set; } = new List<InboxItemDataContract>();

        public List<OutboxItemDataContract> Outbox { get; set; } = new List<OutboxItemDataContract>();

        public List<NodeConfigurationCreateDataContract> NodeConfigurations { get; set; } = new List<NodeConfigurationCreateDataContract>();

        public static void Main(string[] args)
        {
            string baseUrl = args.Length > 0 ? args[0] : "http://127.0.0.1:8731/";
            Node node = new Node();

            if (args.Length > 1)
            {
                using (StreamReader reader = new StreamReader(args[1]))
                {
                    node = (Node)new XmlSerializer(typeof(Node)).Deserialize(reader);
                }
            }

            node.Open(baseUrl);
            Console.WriteLine("Node services listening at {0}", baseUrl);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// The base URL must end with a slash; each service is hosted at its path under it.
        /// </summary>
        public void Open(string baseUrl)
        {
            Host(typeof(ISelfmonitoringService), baseUrl + "Selfmonitoring/SelfmonitoringService.svc");
            Host(typeof(ICommunicationsService), baseUrl + "Communications/CommunicationsService.svc");
            Host(typeof(IConfigurationService), baseUrl + "Configuration/ConfigurationService.svc");
        }

        public void Close()
        {
            foreach (ServiceHost host in hosts)
            {
                host.Close();
            }

            hosts.Clear();
        }

        /// <summary>
        /// A job is stopped until started: only the start of a stopped job or the stop of a running
        /// one is performed, and reported.
        /// </summary>
        public JobControllerPerformActionResponseMessage JobControllerPerformAction(JobControllerPerformActionRequestMessage request)
        {
            JobReportDataContract last = JobReports
                .Where(report => report.HostName == request.HostName && report.JobName == request.JobName)
                .OrderBy(report => report.CreationDate)
                .LastOrDefault();
            bool running = last != null && last.Action == JobEventDataContract.Started;
            bool performed = running == (request.ActionToPerfom == JobActionDataContract.Stop);

            if (performed)
            {
                JobReports.Add(new JobReportDataContract
                {
                    JobName = request.JobName,
                    HostName = request.HostName,
                    Action = running ? JobEventDataContract.Stopped : JobEventDataContract.Started,
                    UserCode = request.RequestInfo.UserCode,
                    CreationDate = DateTime.Now
                });
            }

            return new JobControllerPerformActionResponseMessage { ActionResult = performed };
        }

        public JobReportSearchQueryResponseMessage JobReportSearchQuery(JobReportSearchQueryRequestMessage request)
        {
            JobEventDataContract? action = request.QueryParameters?.Action;
            IEnumerable<JobReportDataContract> found = JobReports.Where(report => action == null || report.Action == action);
            return new JobReportSearchQueryResponseMessage { QueryResult = Wrap(found.OrderByDescending(report => report.CreationDate)) };
        }

        public JobReportSearch4MVCMANResponseMessage JobReportSearch4MVCMAN(JobReportSearch4MVCMANRequestMessage request)
        {
            string jobName = request.QueryParameters?.JobName;
            IEnumerable<JobReportSearch4MVCMANQueryResultSet> found = JobReports
                .Where(report => jobName == null || report.JobName == jobName)
                .OrderByDescending(report => report.CreationDate)
                .Select(report => new JobReportSearch4MVCMANQueryResultSet { JobName = report.JobName, HostName = report.HostName, Action = report.Action, CreationDate = report.CreationDate });
            return new JobReportSearch4MVCMANResponseMessage { QueryResult = Wrap(found) };
        }

        public JobReportGetAllResponseMessage JobReportGetAll(JobReportGetAllRequestMessage request)
        {
            return new JobReportGetAllResponseMessage { QueryResult = Wrap(JobReports) };
        }

        public RetrieveCommunicationInformationsResponseMessage RetrieveCommunicationInformations(RetrieveCommunicationInformationsRequestMessage request)
        {
            return new RetrieveCommunicationInformationsResponseMessage
            {
                Inbox = SearchInbox(request.InboxSearchParameters),
                Outbox = SearchOutbox(request.OutboxSearchParameters)
            };
        }

        public InboxItemSearchResponseMessage InboxItemSearch(InboxItemSearchRequestMessage request)
        {
            return new InboxItemSearchResponseMessage { QueryResult = SearchInbox(request.QueryParameters) };
        }

        public OutboxItemSearchResponseMessage OutboxItemSearch(OutboxItemSearchRequestMessage request)
        {
            return new OutboxItemSearchResponseMessage { QueryResult = SearchOutbox(request.QueryParameters) };
        }

        public InboxItemGetByIdResponseMessage InboxItemGetById(InboxItemGetByIdRequestMessage request)
        {
            return new InboxItemGetByIdResponseMessage { QueryResult = Inbox.FirstOrDefault(item => item.Id == request.Id) };
        }

        public OutboxItemGetByIdResponseMessage OutboxItemGetById(OutboxItemGetByIdRequestMessage request)
        {
            return new OutboxItemGetByIdResponseMessage { QueryResult = Outbox.FirstOrDefault(item => item.Id == request.Id) };
        }

        public void CUDNodeConfiguration(CUDNodeConfigurationRequestMessage request)
        {
            foreach (NodeConfigurationCreateDataContract entity in request.EntitiesToCreate.Items)
            {
                NodeConfigurations.Add(entity);
                Console.WriteLine("Node configuration created: {0} at {1}", entity.NodeUniqueId, entity.CommonServiceBaseURL);
            }
        }

        private CustomListDataContract<InboxItemDataContract> SearchInbox(InboxItemSearchQueryParametersDataContract parameters)
        {
            InboxStateDataContract? state = parameters?.InboxState;
            return Wrap(Inbox.Where(item => state == null || item.InboxState == state));
        }

        private CustomListDataContract<OutboxItemDataContract> SearchOutbox(OutboxItemSearchQueryParametersDataContract parameters)
        {
            OutboxStateDataContract? state = parameters?.OutboxState;
            return Wrap(Outbox.Where(item => state == null || item.OutboxState == state));
        }

        private static CustomListDataContract<T> Wrap<T>(IEnumerable<T> items)
        {
            CustomList<T> list = new CustomList<T>();
            list.AddRange(items);
            return new CustomListDataContract<T>(list);
        }

        private void Host(Type contract, string address)
        {
            ServiceHost host = new ServiceHost(this);
            host.AddServiceEndpoint(contract, new BasicHttpBinding(), address);
            host.Open();
            hosts.Add(host);
        }
    }
}

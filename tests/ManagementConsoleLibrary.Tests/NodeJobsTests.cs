/*
 * Runs the console's helpers end to end against a live in-process Node service. Each test instance
 * starts a Node on its own loopback port and seeds its JobReports, Inbox or Outbox lists directly.
 * It then calls a helper aimed at that port and checks both the helper's answer and what the Node
 * stored. Model and Entity are the two configuration shapes the helpers accept, and both point at
 * the same port. The constructor opens the Node before any helper runs, and Dispose closes it
 * after every test.
 */
using System;
using System.Linq;
using System.Threading;
using Fenlalio.CommonLibrary.BusinessTransactions;
using Fenlalio.CommonLibrary.Collections;
using Fenlalio.CommonLibrary.Common;
using Fenlalio.CommonLibrary.Entities.Communications;
using Fenlalio.CommonLibrary.Entities.Configuration;
using Fenlalio.CommonLibrary.Entities.Selfmonitoring;
using Fenlalio.CommonLibrary.MvcBase.Communications.Models;
using Fenlalio.CommonLibrary.MvcBase.Configuration.Models;
using Fenlalio.CommonLibrary.MvcBase.Selfmonitoring.Models;
using Fenlalio.CommonLibrary.MvcLib.STS;
using Fenlalio.CommonLibrary.MvcLib.TreeModel;
using Fenlalio.CommonLibrary.SOA;
using Fenlalio.CommonLibrary.Services.Contracts.Communications;
using Fenlalio.CommonLibrary.Services.Contracts.Configuration;
using Fenlalio.CommonLibrary.Services.Contracts.Selfmonitoring;
using ManagementConsoleLibrary.AlneDexJobs;
using ManagementConsoleLibrary.Communication;
using ManagementConsoleLibrary.Dashboard;
using NodeServices;
using Xunit;

namespace ManagementConsoleLibrary.Tests
{
    /// <summary>
    /// Each test opens its own node on a new loopback port and puts its data into it.
    /// </summary>
    public class NodeJobsTests : IDisposable
    {
        /// <summary>
        /// Shared by all instances and incremented atomically, so the first test gets port 18731,
        /// the next 18732 and so on, and no two tests in this class share a port even when run in
        /// parallel.
        /// </summary>
        private static int lastPort = 18730;

        private readonly Node node = new Node();

        /// <summary>
        /// Field initializers run before the constructor body, so the port is already fixed when
        /// Open uses it.
        /// </summary>
        private readonly string baseUrl = "http://127.0.0.1:" + Interlocked.Increment(ref lastPort) + "/";

        public NodeJobsTests()
        {
            node.Open(baseUrl);
        }

        /// <summary>
        /// xUnit calls this after each test, closing the Node so its data and port do not carry
        /// into the next test.
        /// </summary>
        public void Dispose()
        {
            node.Close();
        }

        /// <summary>
        /// A fresh object is built on every read, so a helper that changes it cannot affect later
        /// calls. This is the MVC model shape taken by the controller and model helpers.
        /// </summary>
        private NodeConfigurationModel Model
        {
            get { return new NodeConfigurationModel { CommonServiceBaseURL = baseUrl }; }
        }

        /// <summary>
        /// The entity shape taken by the services helpers, aimed at the same Node.
        /// </summary>
        private NodeConfiguration Entity
        {
            get { return new NodeConfiguration { CommonServiceBaseURL = baseUrl }; }
        }

        private void AddReports()
        {
            // Two Started reports (Import with the earliest date, Export with the latest) and one
            // Stopped Import report. The filter tests below rely on these dates to check
            // newest-first order.
            node.JobReports.Add(new JobReportDataContract { JobName = "Import", HostName = "h1", Action = JobEventDataContract.Started, UserCode = "u1", CreationDate = new DateTime(2026, 12, 1) });
            node.JobReports.Add(new JobReportDataContract { JobName = "Import", HostName = "h1", Action = JobEventDataContract.Stopped, UserCode = "u1", CreationDate = new DateTime(2026, 12, 2) });
            node.JobReports.Add(new JobReportDataContract { JobName = "Export", HostName = "h1", Action = JobEventDataContract.Started, UserCode = "u2", CreationDate = new DateTime(2026, 12, 3) });
        }

        private void AddItems()
        {
            // Inbox ids 1 (New) and 2 (Failed), outbox ids 5 (Pending) and 6 (Sent), so each state
            // filter matches exactly one item per box.
            node.Inbox.Add(new InboxItemDataContract { Id = 1, InboxState = InboxStateDataContract.New, CreationDate = new DateTime(2026, 12, 1), Content = "in-1" });
            node.Inbox.Add(new InboxItemDataContract { Id = 2, InboxState = InboxStateDataContract.Failed, CreationDate = new DateTime(2026, 12, 2), Content = "in-2" });
            node.Outbox.Add(new OutboxItemDataContract { Id = 5, OutboxState = OutboxStateDataContract.Pending, CreationDate = new DateTime(2026, 12, 3), Content = "out-5" });
            node.Outbox.Add(new OutboxItemDataContract { Id = 6, OutboxState = OutboxStateDataContract.Sent, CreationDate = new DateTime(2026, 12, 4), Content = "out-6" });
        }

        [Fact]
        public void JobsControllerHelperStartsAStoppedJobOnceAsTheSystemUser()
        {
            // Stopping a job with no report returns false. The first Start returns true, and a
            // second Start on the now started job returns false, so only one report is written.
            Assert.False(JobsControllerHelper.PerformAction(Model, "Import", "h1", JobActionEnum.Stop));
            Assert.True(JobsControllerHelper.PerformAction(Model, "Import", "h1", JobActionEnum.Start));
            Assert.False(JobsControllerHelper.PerformAction(Model, "Import", "h1", JobActionEnum.Start));

            JobReportDataContract report = Assert.Single(node.JobReports);
            Assert.Equal(JobEventDataContract.Started, report.Action);
            // The helper records the configured system user code, not a signed-in user.
            Assert.Equal(CommonSettings.SystemUserCode, report.UserCode);
            Assert.Equal("system-user", report.UserCode);
        }

        [Fact]
        public void JobControllerStartsAJobAsTheSignedInUser()
        {
            // Unlike JobsControllerHelper, JobController takes the user code from the current user
            // context, so the context is set before the call.
            UserContext.CurrentUserContext = new RequestMessageInfo { ApplicationName = "console", CompanyCode = "C1", UserCode = "alice" };

            Assert.True(ManagementConsoleLibrary.JobController.JobController.PerformAction("Import", "h1", Model, JobActionDataContract.Start));

            Assert.Equal("alice", Assert.Single(node.JobReports).UserCode);
        }

        [Fact]
        public void GetJobReportsKeepsTheActionFilterNewestFirst()
        {
            AddReports();

            // Two reports match Started. Export, with the latest date, comes before Import, and
            // the Stopped report is left out.
            CustomList<JobReport> reports = SelfMonitoringServicesHelper.GetJobReports(Entity, DashboardServicesHelper.FillJobReportQueryParameters(JobEventDataContract.Started));

            Assert.Equal(new[] { "Export", "Import" }, reports.Select(report => report.JobName));
            Assert.All(reports, report => Assert.Equal(JobEventEnum.Started, report.Action));
        }

        [Fact]
        public void GetJobReports4MVCMANKeepsTheJobNameFilter()
        {
            AddReports();

            CustomList<JobReportSearch4MVCMANQueryResultSet> rows = SelfMonitoringServicesHelper.GetJobReports4MVCMAN(Entity, new JobReportSearch4MVCMANQueryParametersDataContract { JobName = "Import" });

            // The job name filter keeps both Import reports, with the Stopped one (second date)
            // ahead of the Started one (first date).
            Assert.Equal(new[] { JobEventDataContract.Stopped, JobEventDataContract.Started }, rows.Select(row => row.Action).ToArray());
            Assert.All(rows, row => Assert.Equal("Import", row.JobName));
        }

        [Fact]
        public void JobReportSearchBuildsARootWithOneValueNodePerReport()
        {
            AddReports();

            // A null action means no filter, so all three reports come back newest first as
            // children of a parentless root, and each child points back to that root.
            NodeBase<JobReportModelValueNode> tree = SelfMonitoringModelsHelper.JobReportSearch(Model, DashboardServicesHelper.FillJobReportQueryParameters(null));

            Assert.Null(tree.Parent);
            Assert.Equal(new[] { "Export", "Import", "Import" }, tree.Nodes.Select(valueNode => valueNode.Value.JobName));
            Assert.All(tree.Nodes, valueNode => Assert.Same(tree, valueNode.Parent));
        }

        [Fact]
        public void JobReportsGetJobReportsAnswersEveryReportAsStored()
        {
            AddReports();
            // The test sets a business-transaction context before the call and expects the reports
            // in the order they were added, not sorted.
            BusinessTransaction.CurrentContext = new RequestMessageInfo { ApplicationName = "console", CompanyCode = "C1", UserCode = "bob" };

            CustomList<JobReportDataContract> reports = ManagementConsoleLibrary.JobReports.JobReports.GetJobReports(Model);

            Assert.Equal(node.JobReports.Select(report => report.CreationDate), reports.Select(report => report.CreationDate));
        }

        [Fact]
        public void CommunicationsModelsHelperAppliesEachStateFilterToItsOwnBox()
        {
            AddItems();
            NodeBase<InboxItemModelValueNode> inbox;
            NodeBase<OutboxItemModelValueNode> outbox;

            // Only the inbox gets a Failed filter. The null outbox parameters return both outbox
            // items, 5 before 6.
            CommunicationsModelsHelper.RetrieveNodeCommunications(Model, new InboxItemSearchQueryParametersDataContract { InboxState = InboxStateDataContract.Failed }, null, out inbox, out outbox);

            Assert.Null(inbox.Parent);
            Assert.Equal(2L, Assert.Single(inbox.Nodes).Value.Id);
            Assert.Equal(new[] { 5L, 6L }, outbox.Nodes.Select(valueNode => valueNode.Value.Id));

            // Empty parameters with no state set return both inbox items, while the Sent filter on
            // the outbox leaves only item 6.
            Assert.Equal(2, CommunicationsModelsHelper.InboxItemSearch(Model, new InboxItemSearchQueryParametersDataContract()).Nodes.Count);
            OutboxItemModelValueNode sent = Assert.Single(CommunicationsModelsHelper.OutboxItemSearch(Model, new OutboxItemSearchQueryParametersDataContract { OutboxState = OutboxStateDataContract.Sent }).Nodes);
            Assert.Equal("out-6", sent.Value.Content);
        }

        [Fact]
        public void CommunicationsServicesHelperAnswersItemsWithTheirFieldsAndNullForAnUnknownId()
        {
            AddItems();
            CustomList<InboxItem> inbox;
            CustomList<OutboxItem> outbox;

            // The filters are swapped here: null inbox parameters return both items in stored
            // order, and Pending leaves only outbox item 5.
            CommunicationsServicesHelper.RetrieveNodeCommunications(Entity, null, new OutboxItemSearchQueryParametersDataContract { OutboxState = OutboxStateDataContract.Pending }, out inbox, out outbox);

            Assert.Equal(new[] { InboxStateEnum.New, InboxStateEnum.Failed }, inbox.Select(item => item.InboxState).ToArray());
            Assert.Equal(5L, Assert.Single(outbox).Id);

            // A lookup by id maps the stored contract into an entity, turning the contract state
            // into the matching enum and keeping Content.
            InboxItem inboxItem = CommunicationsServicesHelper.InboxItemGetById(Entity, 2);
            Assert.Equal(InboxStateEnum.Failed, inboxItem.InboxState);
            Assert.Equal("in-2", inboxItem.Content);
            OutboxItem outboxItem = CommunicationsServicesHelper.OutboxItemGetById(Entity, 6);
            Assert.Equal(OutboxStateEnum.Sent, outboxItem.OutboxState);
            Assert.Equal("out-6", outboxItem.Content);

            // An id with no stored item yields null rather than an exception.
            Assert.Null(CommunicationsServicesHelper.InboxItemGetById(Entity, 99));
            Assert.Null(CommunicationsServicesHelper.OutboxItemGetById(Entity, 99));
        }

        [Fact]
        public void LoadNodeConfigurationsStoresEveryConfigurationSent()
        {
            CustomList<NodeConfigurationCreateDataContract> configurations = new CustomList<NodeConfigurationCreateDataContract>();
            configurations.Add(new NodeConfigurationCreateDataContract { NodeUniqueId = "n1", CommonServiceBaseURL = "http://n1/" });
            configurations.Add(new NodeConfigurationCreateDataContract { NodeUniqueId = "n2", CommonServiceBaseURL = "http://n2/" });

            // The loader sends both configurations to the Node at baseUrl, which keeps them in the
            // order sent.
            ManagementConsoleLibrary.NodeConfigurationLoader.NodeConfigurationLoader.LoadNodeConfigurations(configurations, baseUrl);

            Assert.Equal(new[] { "n1", "n2" }, node.NodeConfigurations.Select(configuration => configuration.NodeUniqueId));
            Assert.Equal("http://n2/", node.NodeConfigurations[1].CommonServiceBaseURL);
        }
    }
}

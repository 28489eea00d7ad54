/*
 * Checks the static query builders of DashboardServicesHelper without any service call. Each
 * builder is called directly and only the returned parameter object is inspected. One test covers
 * the four search kinds (inbox, outbox, queue message and job report). The other covers the
 * new-events query built from a node configuration.
 */
using System;
using AlneDex.ManagementConsole.Services.Contracts.Communication;
using AlneDex.ManagementConsole.Services.Contracts.EventReporting;
using Fenlalio.CommonLibrary.MvcBase.Configuration.Models;
using Fenlalio.CommonLibrary.MvcBase.Selfmonitoring.Models;
using Fenlalio.CommonLibrary.MvcLib.TreeModel;
using Fenlalio.CommonLibrary.Services.Contracts.Communications;
using Fenlalio.CommonLibrary.Services.Contracts.Selfmonitoring;
using ManagementConsoleLibrary.Dashboard;
using Xunit;

namespace ManagementConsoleLibrary.Tests
{
    public class DashboardServicesHelperTests
    {
        [Fact]
        public void FillQueryParametersSetsTheFilterOnlyForAStateAndAlwaysTheOrder()
        {
            // The same three checks repeat for every search kind: a given state is copied into the
            // filter, null leaves the filter null so nothing is filtered, and the sort order is
            // set even when no state is passed.
            Assert.Equal(InboxStateDataContract.Failed, DashboardServicesHelper.FillInboxQueryParameters(InboxStateDataContract.Failed).InboxState);
            Assert.Null(DashboardServicesHelper.FillInboxQueryParameters(null).InboxState);
            Assert.Equal(InboxItemDashboardSearchOrderParamDataContract.OrderByInboxStateDescAndCreationDateDesc, DashboardServicesHelper.FillInboxQueryParameters(null).OrderParam);

            Assert.Equal(OutboxStateDataContract.Sent, DashboardServicesHelper.FillOutboxQueryParameters(OutboxStateDataContract.Sent).OutboxState);
            Assert.Null(DashboardServicesHelper.FillOutboxQueryParameters(null).OutboxState);
            Assert.Equal(OutboxItemDashboardSearchOrderParamDataContract.OrderByOutboxStateDescAndCreationDateDesc, DashboardServicesHelper.FillOutboxQueryParameters(null).OrderParam);

            Assert.Equal(QueueMessageStateDataContract.Processed, DashboardServicesHelper.FillQueueMessageQueryParameters(QueueMessageStateDataContract.Processed).QueueMessageState);
            Assert.Null(DashboardServicesHelper.FillQueueMessageQueryParameters(null).QueueMessageState);
            Assert.Equal(QueueMessageDashboardSearchOrderParamDataContract.OrderByQueueMessageStateDescAndCreationDateDesc, DashboardServicesHelper.FillQueueMessageQueryParameters(null).OrderParam);

            // Job reports filter on Action instead of a state field, and their fixed order value
            // has no state component.
            Assert.Equal(JobEventDataContract.Stopped, DashboardServicesHelper.FillJobReportQueryParameters(JobEventDataContract.Stopped).Action);
            Assert.Null(DashboardServicesHelper.FillJobReportQueryParameters(null).Action);
            Assert.Equal(JobReportSearchQueryOrderParamDataContract.OrderByCreationDateDesc, DashboardServicesHelper.FillJobReportQueryParameters(null).OrderParam);
        }

        [Fact]
        public void FillEventReportGetNewEventsQueryParametersCopiesTheNodeAndDatesOrThrowsForAnotherNode()
        {
            DateTime lastRefresh = new DateTime(2026, 12, 1, 8, 0, 0);
            DateTime refresh = new DateTime(2026, 12, 1, 9, 0, 0);
            // The node id is held in a parentless tree value node carrying a string, and the
            // helper is expected to copy that string into NodeUniqueId.
            NodeConfigurationModel node = new NodeConfigurationModel { NodeUniqueId = new ValueNodeBase<string, INode>(null, "node-7") };

            EventReportGetNewEventsQueryParametersDataContract p = DashboardServicesHelper.FillEventReportGetNewEventsQueryParameters(node, lastRefresh, refresh, EventTypeDataContract.Warning);

            Assert.Equal("node-7", p.NodeUniqueId);
            Assert.Equal(lastRefresh, p.LastRefreshDate);
            Assert.Equal(refresh, p.RefreshDate);
            Assert.Equal(EventTypeDataContract.Warning, p.Type);

            // Replacing the id with a plain NodeBase, which carries no string value, must make the
            // helper throw InvalidCastException.
            node.NodeUniqueId = new NodeBase<JobReportModelValueNode>(null);
            Assert.Throws<InvalidCastException>(() => DashboardServicesHelper.FillEventReportGetNewEventsQueryParameters(node, lastRefresh, refresh, EventTypeDataContract.Warning));
        }
    }
}

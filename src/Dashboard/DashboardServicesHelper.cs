/*
 * Builds the query parameter contracts that the dashboard sends to the services. The three
 * state-based builders share one pattern: create an empty contract, set the state filter only when
 * a value is passed, then fix an ordering by state descending and creation date descending. Two
 * more builders cover job reports, ordered by creation date, and new-event polling for one node
 * between two refresh times.
 */
using AlneDex.ManagementConsole.Services.Contracts.Communication;
using AlneDex.ManagementConsole.Services.Contracts.EventReporting;
using Fenlalio.CommonLibrary.MvcBase.Configuration.Models;
using Fenlalio.CommonLibrary.MvcLib.TreeModel;
using Fenlalio.CommonLibrary.Services.Contracts.Selfmonitoring;
using Fenlalio.CommonLibrary.Services.Contracts.Communications;

namespace ManagementConsoleLibrary.Dashboard
{
    public static class DashboardServicesHelper
    {
        public static InboxItemDashboardSearchQueryParametersDataContract FillInboxQueryParameters(InboxStateDataContract? state)
        {
            InboxItemDashboardSearchQueryParametersDataContract p = new InboxItemDashboardSearchQueryParametersDataContract();

            // A null state leaves InboxState as the constructor set it; any non-null state is
            // copied across. The outbox and queue-message builders below apply the same rule.
            if (state != null)
            {
                p.InboxState = state;
            }

            // The ordering is set whether or not a state was given, so callers cannot choose
            // another order through this method.
            p.OrderParam = InboxItemDashboardSearchOrderParamDataContract.OrderByInboxStateDescAndCreationDateDesc;

            return p;
        }

        public static OutboxItemDashboardSearchQueryParametersDataContract FillOutboxQueryParameters(OutboxStateDataContract? state)
        {
            OutboxItemDashboardSearchQueryParametersDataContract p = new OutboxItemDashboardSearchQueryParametersDataContract();

            if (state != null)
            {
                p.OutboxState = state;
            }

            p.OrderParam = OutboxItemDashboardSearchOrderParamDataContract.OrderByOutboxStateDescAndCreationDateDesc;

            return p;
        }

        public static QueueMessageDashboardSearchQueryParametersDataContract FillQueueMessageQueryParameters(QueueMessageStateDataContract? state)
        {
            QueueMessageDashboardSearchQueryParametersDataContract p = new QueueMessageDashboardSearchQueryParametersDataContract();

            if (state != null)
            {
                p.QueueMessageState = state;
            }

            p.OrderParam = QueueMessageDashboardSearchOrderParamDataContract.OrderByQueueMessageStateDescAndCreationDateDesc;

            return p;
        }

        public static JobReportSearchQueryQueryParametersDataContract FillJobReportQueryParameters(JobEventDataContract? jobEvent)
        {
            JobReportSearchQueryQueryParametersDataContract p = new JobReportSearchQueryQueryParametersDataContract();
            // Same rule as the state builders: when no job event is given, Action is left as
            // constructed.
            if (jobEvent != null)
            {
                p.Action = jobEvent;
            }
            p.OrderParam = JobReportSearchQueryOrderParamDataContract.OrderByCreationDateDesc;
            return p;
        }

        public static EventReportGetNewEventsQueryParametersDataContract FillEventReportGetNewEventsQueryParameters(NodeConfigurationModel node, System.DateTime lastRefreshDate, System.DateTime refreshDate, EventTypeDataContract type)
        {
            EventReportGetNewEventsQueryParametersDataContract p = new EventReportGetNewEventsQueryParametersDataContract();
            // The node id is read by casting NodeUniqueId to ValueNodeBase<string, INode>; if it
            // holds another type, the cast throws InvalidCastException.
            p.NodeUniqueId = ((ValueNodeBase<string,INode>)(node.NodeUniqueId)).Value;
            // lastRefreshDate is the second argument and refreshDate the third, and both are of
            // type DateTime, so swapping them at a call site would swap these two properties
            // without a compile error.
            p.RefreshDate = refreshDate;
            p.LastRefreshDate = lastRefreshDate;
            p.Type = type;

            return p;
        }
    }
}

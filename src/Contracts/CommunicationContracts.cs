/*
 * Search parameters for the dashboard's inbox, outbox and queue-message lists, each pairing a
 * nullable state with an order choice. Every order enum has one member, so an unset OrderParam,
 * value 0, already names it.
 */
using Fenlalio.CommonLibrary.Services.Contracts.Communications;

namespace AlneDex.ManagementConsole.Services.Contracts.Communication
{
    public enum InboxItemDashboardSearchOrderParamDataContract
    {
        OrderByInboxStateDescAndCreationDateDesc
    }

    public class InboxItemDashboardSearchQueryParametersDataContract
    {
        public InboxStateDataContract? InboxState { get; set; }

        public InboxItemDashboardSearchOrderParamDataContract OrderParam { get; set; }
    }

    public enum OutboxItemDashboardSearchOrderParamDataContract
    {
        OrderByOutboxStateDescAndCreationDateDesc
    }

    public class OutboxItemDashboardSearchQueryParametersDataContract
    {
        public OutboxStateDataContract? OutboxState { get; set; }

        public OutboxItemDashboardSearchOrderParamDataContract OrderParam { get; set; }
    }

    /// <summary>
    /// The inbox and outbox states come from the common library's contracts, but the queue-message
    /// states are declared here; Queued is 0.
    /// </summary>
    public enum QueueMessageStateDataContract
    {
        Queued,
        Processed,
        Failed
    }

    public enum QueueMessageDashboardSearchOrderParamDataContract
    {
        OrderByQueueMessageStateDescAndCreationDateDesc
    }

    public class QueueMessageDashboardSearchQueryParametersDataContract
    {
        public QueueMessageStateDataContract? QueueMessageState { get; set; }

        public QueueMessageDashboardSearchOrderParamDataContract OrderParam { get; set; }
    }
}

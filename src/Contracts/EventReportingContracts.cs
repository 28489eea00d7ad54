/*
 * Query for a node's new events of one type between LastRefreshDate and RefreshDate; Type is not
 * nullable, so when unset it is Information.
 */
using System;

namespace AlneDex.ManagementConsole.Services.Contracts.EventReporting
{
    public enum EventTypeDataContract
    {
        Information,
        Warning,
        Error
    }

    public class EventReportGetNewEventsQueryParametersDataContract
    {
        public string NodeUniqueId { get; set; }

        public DateTime LastRefreshDate { get; set; }

        public DateTime RefreshDate { get; set; }

        public EventTypeDataContract Type { get; set; }
    }
}

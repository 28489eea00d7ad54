// Stand-in for the maker's common library: the entities the service adapters produce.
using System;

namespace Fenlalio.CommonLibrary.Entities.Configuration
{
    public class NodeConfiguration
    {
        public string CommonServiceBaseURL { get; set; }
    }
}

namespace Fenlalio.CommonLibrary.Entities.Selfmonitoring
{
    public enum JobActionEnum
    {
        Start,
        Stop
    }

    public enum JobEventEnum
    {
        Started,
        Stopped
    }

    public class JobReport
    {
        public string JobName { get; set; }

        public string HostName { get; set; }

        public JobEventEnum Action { get; set; }

        public string UserCode { get; set; }

        public DateTime CreationDate { get; set; }
    }
}

namespace Fenlalio.CommonLibrary.Entities.Communications
{
    public enum InboxStateEnum
    {
        New,
        Processed,
        Failed
    }

    public enum OutboxStateEnum
    {
        Pending,
        Sent,
        Failed
    }

    public class InboxItem
    {
        public long Id { get; set; }

        public InboxStateEnum InboxState { get; set; }

        public DateTime CreationDate { get; set; }

        public string Content { get; set; }
    }

    public class OutboxItem
    {
        public long Id { get; set; }

        public OutboxStateEnum OutboxState { get; set; }

        public DateTime CreationDate { get; set; }

        public string Content { get; set; }
    }
}

// Stand-in for the maker's common library: adapters from service contracts to entities.
using System.Linq;
using Fenlalio.CommonLibrary.Collections;
using Fenlalio.CommonLibrary.Entities.Communications;
using Fenlalio.CommonLibrary.Entities.Selfmonitoring;
using Fenlalio.CommonLibrary.Services.Contracts.Communications;
using Fenlalio.CommonLibrary.Services.Contracts.Selfmonitoring;

namespace Fenlalio.CommonLibrary.Services.Implementation.Selfmonitoring
{
    public static class SelfmonitoringServiceAdapter
    {
        public static JobActionDataContract Transform(JobActionEnum source)
        {
            return (JobActionDataContract)source;
        }

        public static CustomList<JobReport> Transform(CustomListDataContract<JobReportDataContract> source)
        {
            CustomList<JobReport> list = new CustomList<JobReport>();
            list.AddRange(source.Items.Select(item => new JobReport
            {
                JobName = item.JobName,
                HostName = item.HostName,
                Action = (JobEventEnum)item.Action,
                UserCode = item.UserCode,
                CreationDate = item.CreationDate
            }));
            return list;
        }

        public static CustomList<JobReportSearch4MVCMANQueryResultSet> Transform(CustomListDataContract<JobReportSearch4MVCMANQueryResultSet> source)
        {
            return source.Items;
        }
    }
}

namespace Fenlalio.CommonLibrary.Services.Implementation.Communications
{
    public static class CommunicationsServiceAdapter
    {
        public static CustomList<InboxItem> Transform(CustomListDataContract<InboxItemDataContract> source)
        {
            CustomList<InboxItem> list = new CustomList<InboxItem>();
            list.AddRange(source.Items.Select(Transform));
            return list;
        }

        public static CustomList<OutboxItem> Transform(CustomListDataContract<OutboxItemDataContract> source)
        {
            CustomList<OutboxItem> list = new CustomList<OutboxItem>();
            list.AddRange(source.Items.Select(Transform));
            return list;
        }

        /// <summary>
        /// A missing item stays null.
        /// </summary>
        public static InboxItem Transform(InboxItemDataContract source)
        {
            if (source == null)
            {
                return null;
            }

            return new InboxItem { Id = source.Id, InboxState = (InboxStateEnum)source.InboxState, CreationDate = source.CreationDate, Content = source.Content };
        }

        public static OutboxItem Transform(OutboxItemDataContract source)
        {
            if (source == null)
            {
                return null;
            }

            return new OutboxItem { Id = source.Id, OutboxState = (OutboxStateEnum)source.OutboxState, CreationDate = source.CreationDate, Content = source.Content };
        }
    }
}

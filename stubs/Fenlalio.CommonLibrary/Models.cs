// Stand-in for the maker's common library: the console's tree models and the adapters that build them.
using System.Linq;
using Fenlalio.CommonLibrary.Collections;
using Fenlalio.CommonLibrary.MvcLib.TreeModel;
using Fenlalio.CommonLibrary.Services.Contracts.Communications;
using Fenlalio.CommonLibrary.Services.Contracts.Selfmonitoring;

namespace Fenlalio.CommonLibrary.MvcBase.Selfmonitoring.Models
{
    public class JobReportModelValueNode : ValueNodeBase<JobReportDataContract, INode>
    {
        public JobReportModelValueNode(INode parent, JobReportDataContract value) : base(parent, value)
        {
        }
    }

    public static class SelfmonitoringModelsAdapter
    {
        /// <summary>
        /// Builds a new node under parent (null: a root) holding one value node per report.
        /// </summary>
        public static NodeBase<JobReportModelValueNode> Transform(INode parent, CustomListDataContract<JobReportDataContract> source)
        {
            NodeBase<JobReportModelValueNode> node = new NodeBase<JobReportModelValueNode>(parent);
            node.Nodes.AddRange(source.Items.Select(item => new JobReportModelValueNode(node, item)));
            return node;
        }
    }
}

namespace Fenlalio.CommonLibrary.MvcBase.Communications.Models
{
    public class InboxItemModelValueNode : ValueNodeBase<InboxItemDataContract, INode>
    {
        public InboxItemModelValueNode(INode parent, InboxItemDataContract value) : base(parent, value)
        {
        }
    }

    public class OutboxItemModelValueNode : ValueNodeBase<OutboxItemDataContract, INode>
    {
        public OutboxItemModelValueNode(INode parent, OutboxItemDataContract value) : base(parent, value)
        {
        }
    }

    public static class CommunicationsModelsAdapter
    {
        public static NodeBase<InboxItemModelValueNode> Transform(INode parent, CustomListDataContract<InboxItemDataContract> source)
        {
            NodeBase<InboxItemModelValueNode> node = new NodeBase<InboxItemModelValueNode>(parent);
            node.Nodes.AddRange(source.Items.Select(item => new InboxItemModelValueNode(node, item)));
            return node;
        }

        public static NodeBase<OutboxItemModelValueNode> Transform(INode parent, CustomListDataContract<OutboxItemDataContract> source)
        {
            NodeBase<OutboxItemModelValueNode> node = new NodeBase<OutboxItemModelValueNode>(parent);
            node.Nodes.AddRange(source.Items.Select(item => new OutboxItemModelValueNode(node, item)));
            return node;
        }
    }
}

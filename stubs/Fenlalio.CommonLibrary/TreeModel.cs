// Stand-in for the maker's common library: the console's tree model and node configuration model.
using Fenlalio.CommonLibrary.Collections;
using Fenlalio.CommonLibrary.MvcLib.TreeModel;

namespace Fenlalio.CommonLibrary.MvcLib.TreeModel
{
    public interface INode
    {
        INode Parent { get; }
    }

    public class NodeBase<T> : INode where T : INode
    {
        public NodeBase(INode parent)
        {
            Parent = parent;
            Nodes = new CustomList<T>();
        }

        public INode Parent { get; }

        public CustomList<T> Nodes { get; }
    }

    public class ValueNodeBase<TValue, TParent> : INode where TParent : INode
    {
        public ValueNodeBase(TParent parent, TValue value)
        {
            Parent = parent;
            Value = value;
        }

        public INode Parent { get; }

        public TValue Value { get; }
    }
}

namespace Fenlalio.CommonLibrary.MvcBase.Configuration.Models
{
    public class NodeConfigurationModel
    {
        public INode NodeUniqueId { get; set; }

        public string CommonServiceBaseURL { get; set; }
    }
}

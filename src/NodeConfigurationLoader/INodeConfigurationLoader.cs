/*
 * Declares a contract for pushing a batch of node configuration records to a destination node
 * given as an entity.
 */
using Fenlalio.CommonLibrary.Collections;
using Fenlalio.CommonLibrary.Entities.Configuration;
using Fenlalio.CommonLibrary.Services.Contracts.Configuration;

namespace ManagementConsoleLibrary.NodeConfigurationLoader
{
    public interface INodeConfigurationLoader
    {
        void LoadNodeConfigurations(CustomList<NodeConfigurationCreateDataContract> nodes, NodeConfiguration destinationNode);
    }
}

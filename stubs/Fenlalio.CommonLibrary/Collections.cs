// Stand-in for the maker's common library: list types sent over the services.
using System.Collections.Generic;

namespace Fenlalio.CommonLibrary.Collections
{
    public class CustomList<T> : List<T>
    {
    }

    /// <summary>
    /// Wraps a CustomList so that it can be sent as a data contract.
    /// </summary>
    public class CustomListDataContract<T>
    {
        public CustomListDataContract()
        {
        }

        public CustomListDataContract(CustomList<T> items)
        {
            Items = items;
        }

        public CustomList<T> Items { get; set; }
    }
}

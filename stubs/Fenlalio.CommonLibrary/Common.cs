// Stand-in for the maker's common library: settings, request identity and the ambient contexts.
using System.Configuration;
using System.Runtime.Serialization;

namespace Fenlalio.CommonLibrary.Common
{
    /// <summary>
    /// The console's system identity, read from the running program's appSettings.
    /// </summary>
    public static class CommonSettings
    {
        public static string ApplicationName { get { return ConfigurationManager.AppSettings["ApplicationName"]; } }

        public static string SystemCompanyCode { get { return ConfigurationManager.AppSettings["SystemCompanyCode"]; } }

        public static string SystemUserCode { get { return ConfigurationManager.AppSettings["SystemUserCode"]; } }
    }
}

namespace Fenlalio.CommonLibrary.SOA
{
    public class RequestMessageInfo
    {
        public string ApplicationName { get; set; }

        public string CompanyCode { get; set; }

        public string UserCode { get; set; }
    }

    [DataContract]
    public class RequestMessageBase
    {
        public RequestMessageBase(RequestMessageInfo requestInfo)
        {
            RequestInfo = requestInfo;
        }

        [DataMember]
        public RequestMessageInfo RequestInfo { get; set; }
    }
}

namespace Fenlalio.CommonLibrary.BusinessTransactions
{
    /// <summary>
    /// The ambient business transaction context; the program that hosts the library sets it.
    /// </summary>
    public static class BusinessTransaction
    {
        public static SOA.RequestMessageInfo CurrentContext { get; set; }
    }
}

namespace Fenlalio.CommonLibrary.MvcLib.STS
{
    /// <summary>
    /// The signed-in user; the sign-in service is not rebuilt, the hosting program sets it.
    /// </summary>
    public static class UserContext
    {
        public static SOA.RequestMessageInfo CurrentUserContext { get; set; }
    }
}

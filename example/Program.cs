/*
 * Runs a few management console library calls against one node and prints their results. Main
 * reads the node's base URL and puts one request identity into both ambient contexts before any
 * call. It then builds two descriptions of the node that share that URL: the model goes to the job
 * action, and the NodeConfiguration goes to the report and communications calls. Last, it hands
 * one new node configuration to the loader.
 */
using System;
using System.Configuration;
using Fenlalio.CommonLibrary.BusinessTransactions;
using Fenlalio.CommonLibrary.Collections;
using Fenlalio.CommonLibrary.Common;
using Fenlalio.CommonLibrary.Entities.Communications;
using Fenlalio.CommonLibrary.Entities.Configuration;
using Fenlalio.CommonLibrary.Entities.Selfmonitoring;
using Fenlalio.CommonLibrary.MvcBase.Configuration.Models;
using Fenlalio.CommonLibrary.MvcLib.STS;
using Fenlalio.CommonLibrary.MvcLib.TreeModel;
using Fenlalio.CommonLibrary.SOA;
using Fenlalio.CommonLibrary.Services.Contracts.Configuration;
using ManagementConsoleLibrary.AlneDexJobs;
using ManagementConsoleLibrary.Communication;
using ManagementConsoleLibrary.Dashboard;

namespace Example
{
    /// <summary>
    /// Calls a few of the library's jobs against the node at NodeBaseUrl and prints what comes back.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // ConfigurationManager.AppSettings gives null when the key is absent, and that null
            // then goes into both node descriptions below.
            string nodeBaseUrl = ConfigurationManager.AppSettings["NodeBaseUrl"];
            // The user code is the name of the operating system account running this program, not
            // a value from configuration.
            RequestMessageInfo user = new RequestMessageInfo
            {
                ApplicationName = CommonSettings.ApplicationName,
                CompanyCode = CommonSettings.SystemCompanyCode,
                UserCode = Environment.UserName
            };
            UserContext.CurrentUserContext = user;
            BusinessTransaction.CurrentContext = user;

            NodeConfigurationModel nodeModel = new NodeConfigurationModel
            {
                NodeUniqueId = new ValueNodeBase<string, INode>(null, "node-1"),
                CommonServiceBaseURL = nodeBaseUrl
            };
            NodeConfiguration node = new NodeConfiguration { CommonServiceBaseURL = nodeBaseUrl };

            bool started = JobsControllerHelper.PerformAction(nodeModel, "Import", Environment.MachineName, JobActionEnum.Start);
            Console.WriteLine("Start Import on {0}: {1}", Environment.MachineName, started);

            foreach (JobReport report in SelfMonitoringServicesHelper.GetJobReports(node, DashboardServicesHelper.FillJobReportQueryParameters(null)))
            {
                Console.WriteLine("Report: {0} {1} {2} by {3} at {4}", report.JobName, report.HostName, report.Action, report.UserCode, report.CreationDate);
            }

            CustomList<InboxItem> inbox;
            CustomList<OutboxItem> outbox;
            // The two nulls are passed as they stand and the lists come back through out
            // parameters; if either list came back null, its foreach below would throw
            // NullReferenceException.
            CommunicationsServicesHelper.RetrieveNodeCommunications(node, null, null, out inbox, out outbox);
            foreach (InboxItem item in inbox)
            {
                Console.WriteLine("Inbox {0}: {1} {2}", item.Id, item.InboxState, item.Content);
            }

            foreach (OutboxItem item in outbox)
            {
                Console.WriteLine("Outbox {0}: {1} {2}", item.Id, item.OutboxState, item.Content);
            }

            CustomList<NodeConfigurationCreateDataContract> configurations = new CustomList<NodeConfigurationCreateDataContract>();
            configurations.Add(new NodeConfigurationCreateDataContract { NodeUniqueId = "node-2", CommonServiceBaseURL = "http://127.0.0.1:8732/" });
            ManagementConsoleLibrary.NodeConfigurationLoader.NodeConfigurationLoader.LoadNodeConfigurations(configurations, nodeBaseUrl);
            // Count is taken from the list built here, so it prints one unless the loader changes
            // that list.
            Console.WriteLine("Loaded {0} node configuration(s)", configurations.Count);
        }
    }
}

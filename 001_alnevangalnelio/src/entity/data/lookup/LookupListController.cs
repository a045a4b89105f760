/*
 * Sends lookup list commands (get by name, get by app, remove, save, and save to a new partition)
 * through a new CommandController built from this controller's Settings and State. Lists go out as
 * XML from LookupListLoader.CreateXml and come back through its CreateFromXml. Each callback wraps
 * the raw result in a DataResult and parses XML only when CompletedWithoutErrors is true. It then
 * passes the DataResult to processDataResult on success and failure alike, so on failure the
 * handler receives a result whose Result this code never set.
 */
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.entity.data.lookup;
using alnevan.galnelio.entity.data.lookup.loader;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.entity.data.lookup
{
    public class LookupListController : ControllerBase
    {
        public LookupListController(ControllerSettings settings, ControllerState controllerState) : base(settings, controllerState)
        { }

        /// <summary>
        /// Both lookupListRequest and its PartitionKey are dereferenced, so neither may be null.
        /// The partition id is sent as text.
        /// </summary>
        public void GetLookupListByName(LookupListRequest lookupListRequest, DataResultHandler<LookupList> dataResultHandler)
        {
            Command command = new Command("LookupList.GetByName");
            command.AddParameter("LookupListName", lookupListRequest.LookupListName);
            command.AddParameter("PartitionId", lookupListRequest.PartitionKey.Id.ToString());

            CommandController commandController = new CommandController(Settings, State);

            commandController.ExecuteCommand(command, result =>
            {
                DataResult<LookupList> resultLookupList = new DataResult<LookupList>(result);
                if (resultLookupList.CompletedWithoutErrors)
                {
                    LookupListLoader lll = new LookupListLoader();
                    // The whole ResultXml is passed to the loader as one list, unlike the methods
                    // below, which pick LookupList child elements.
                    LookupList list = lll.CreateFromXml(result.ResultXml);

                    resultLookupList.Result = list;
                }

                this.processDataResult<LookupList>(resultLookupList, dataResultHandler);

            });
        }

        public void RemoveLookup(LookupList lookupList, DataResultHandler<LookupList> dataResultHandler)
        {
            Command command = new Command("LookupList.Remove");
            var lookupListLoader = new LookupListLoader();

            // The full list is serialized, including values and a non-empty key. The same loader
            // instance is reused inside the callback to read the returned list.
            string lookupListXMLStr = lookupListLoader.CreateXml(lookupList).ToString();
            command.AddParameter("LookupListXml", lookupListXMLStr);


            CommandController commandController = new CommandController(Settings, State);

            commandController.ExecuteCommand(command, result =>
            {
                DataResult<LookupList> resultLookupList = new DataResult<LookupList>(result);
                if (resultLookupList.CompletedWithoutErrors)
                {
                    
                    LookupList list = lookupListLoader.CreateFromXml(result.ResultXml);

                    resultLookupList.Result = list;
                }


                this.processDataResult<LookupList>(resultLookupList, dataResultHandler);

            });
        }

        public void GetLookupListByApp(string appName, long partition, DataResultHandler<System.Collections.Generic.IEnumerable<LookupList>> dataResultHandler)
        {
            Command command = new Command("LookupList.GetByApp");
            command.AddParameter("AppName", appName);
            // Here the partition is passed as a long rather than as text.
            command.AddParameter("PartitionId", partition);

            CommandController commandController = new CommandController(Settings, State);

            commandController.ExecuteCommand(command, result =>
            {
                DataResult<System.Collections.Generic.IEnumerable<LookupList>> resultLookupList = new DataResult<System.Collections.Generic.IEnumerable<LookupList>>(result);
                if (resultLookupList.CompletedWithoutErrors)
                {
                    System.Collections.Generic.List<LookupList> lookupLists = new System.Collections.Generic.List<LookupList>();
                    LookupListLoader lll = new LookupListLoader();
                    // Each LookupList child of the result becomes one list. When there are no such
                    // children, the result is an empty list rather than null.
                    foreach (var element in result.ResultXml.Elements("LookupList"))
                    {
                        LookupList list = lll.CreateFromXml(element);
                        lookupLists.Add(list);
                    }

                    resultLookupList.Result = lookupLists;
                }


                this.processDataResult<System.Collections.Generic.IEnumerable<LookupList>>(resultLookupList, dataResultHandler);


            });
        }

        public void SaveLookupList(LookupList lookupList, DataResultHandler<LookupList> dataResultHandler)
        {
            // This command is named by the PlatformFeature and LookupListCommand values instead of
            // a literal string.
            Command command = new Command(PlatformFeature.LookupList, LookupListCommand.Save);
            var lookupListLoader = new LookupListLoader();

            string lookupListXMLStr = lookupListLoader.CreateXml(lookupList).ToString();
            command.AddParameter("LookupListXml", lookupListXMLStr);


            CommandController commandController = new CommandController(Settings, State);

            commandController.ExecuteCommand(command, result =>
            {
                DataResult<LookupList> resultLookupList = new DataResult<LookupList>(result);
                if (resultLookupList.CompletedWithoutErrors)
                {

                    // Only the first LookupList element is read before the loop stops. If there is
                    // none, this callback leaves Result unassigned.
                    foreach (var element in result.ResultXml.Elements("LookupList"))
                    {
                        resultLookupList.Result = lookupListLoader.CreateFromXml(element);
                        break;
                    }
                }



                this.processDataResult<LookupList>(resultLookupList, dataResultHandler);

            });
        }

        public void SaveLookupListToNewPartition(LookupList lookupList, long partitionId, DataResultHandler<LookupList> dataResultHandler)
        {
            Command command = new Command(PlatformFeature.LookupList, LookupListCommand.SaveToNewPartition);
            var lookupListLoader = new LookupListLoader();

            string lookupListXMLStr = lookupListLoader.CreateXml(lookupList).ToString();
            command.AddParameter("LookupListXml", lookupListXMLStr);
            // NewPartition carries the target partition. The XML still includes the list's own key
            // when that key is non-empty.
            command.AddParameter("NewPartition", partitionId);


            CommandController commandController = new CommandController(Settings, State);

            commandController.ExecuteCommand(command, result =>
            {
                DataResult<LookupList> resultLookupList = new DataResult<LookupList>(result);
                if (resultLookupList.CompletedWithoutErrors)
                {

                    // Follows the same first-element rule as SaveLookupList.
                    foreach (var element in result.ResultXml.Elements("LookupList"))
                    {
                        resultLookupList.Result = lookupListLoader.CreateFromXml(element);
                        break;
                    }
                }


                this.processDataResult<LookupList>(resultLookupList, dataResultHandler);

            });
        }
    }


}

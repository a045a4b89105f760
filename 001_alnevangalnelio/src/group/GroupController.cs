/*
 * Sends group operations to the server as commands and turns the replies into results for
 * callbacks. Each public method builds a Group-feature Command and adds its parameters; XML
 * payloads are made by the group loaders, turned into text and passed through XmlEncode. The
 * command goes to a new CommandController created from this controller's Settings and State. The
 * reply arrives in a delegate that wraps it in a Result or DataResult and parses the result XML
 * only when no errors were reported. processResult or processDataResult then passes it on.
 * GetGroupsAsync wraps the callback form of GetGroups in a Task.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.group.loader;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.group
{
    public class GroupController : ControllerBase
    {
        public GroupController(ControllerSettings settings, ControllerState controllerState) : base(settings, controllerState) { }

        /// <summary>
        /// Sends the request's property collection as XML text. The reply carries no data, so the
        /// handler receives a plain Result built from it.
        /// </summary>
        public void AddGroupMembers(AddGroupMembers addGroupMembers, ResultHandler resultHandler)
        {
            Command comm = new Command(PlatformFeature.Group, GroupCommand.AddGroupMembers);
            comm.AddParameter("AddGroupMembers", addGroupMembers.Properties.CreateXml().ToString().XmlEncode());

            CommandController commandController = new CommandController(this.Settings, this.State);
            commandController.ExecuteCommand(comm, delegate(ExecuteResult commandResult)
            {
                Result result = new Result(commandResult);
                processResult(result, resultHandler);
            });
        }

        /// <summary>
        /// Asks whether the member belongs to the group named groupName in the given partition;
        /// GroupMemberLoader serializes the member. The answer is the text value of the result XML.
        /// An error-free reply must therefore hold something bool.Parse accepts, such as true or
        /// False with optional surrounding whitespace. Any other text throws inside the callback.
        /// </summary>
        public void CheckMembership(long partitionId, string groupName, GroupMember groupMember, DataResultHandler<bool> dataResultHandler)
        {
            Command comm = new Command(PlatformFeature.Group, GroupCommand.CheckMembership);
            XElement memberXml = new GroupMemberLoader().CreateXml(groupMember);
            comm.AddParameter("PartitionId", partitionId.ToString());
            comm.AddParameter("GroupName", groupName.XmlEncode());
            comm.AddParameter("GroupMember", memberXml.ToString().XmlEncode());

            CommandController cc = new CommandController(Settings, State);
            cc.ExecuteCommand(comm, delegate(ExecuteResult executeResult)
            {
                DataResult<bool> result = new DataResult<bool>(executeResult);
                // When errors were reported the reply text is not parsed, and the handler still
                // receives the result carrying those errors.
                if (result.CompletedWithoutErrors)
                {
                    result.Result = bool.Parse(executeResult.ResultXml.Value);
                }

                processDataResult(result, dataResultHandler);
            });
        }

        /// <summary>
        /// Works like CheckMembership but identifies the group by id and asks about admin
        /// membership; the reply is parsed the same way.
        /// </summary>
        public void CheckAdminMembership(long partitionId, long groupId, GroupMember groupMember, DataResultHandler<bool> dataResultHandler)
        {
            Command comm = new Command(PlatformFeature.Group, GroupCommand.CheckAdminMembership);
            XElement memberXml = new GroupMemberLoader().CreateXml(groupMember);
            comm.AddParameter("PartitionId", partitionId.ToString());
            comm.AddParameter("GroupId", groupId.ToString());
            comm.AddParameter("GroupMember", memberXml.ToString().XmlEncode());

            CommandController cc = new CommandController(Settings, State);
            cc.ExecuteCommand(comm, delegate(ExecuteResult executeResult)
            {
                DataResult<bool> result = new DataResult<bool>(executeResult);
                if (result.CompletedWithoutErrors)
                {
                    result.Result = bool.Parse(executeResult.ResultXml.Value);
                }

                processDataResult(result, dataResultHandler);
            });
        }
        
        /// <summary>
        /// Sends the request key's parts and include flags, and reads a single Group from the Group
        /// element of an error-free reply. Unlike GetGroup, it does not send IncludeAdminMembers.
        /// </summary>
        public void CheckGroup(GroupRequest request, DataResultHandler<Group> dataResultHandler)
        {
            Command comm = new Command(PlatformFeature.Group, GroupCommand.CheckGroup);
            comm.AddParameter("Id", request.Key.Id);
            comm.AddParameter("IncludeAppRoles", request.IncludeAppRoles);
            comm.AddParameter("IncludeAppRoleDependencies", request.IncludeAppRoleDependencies);
            comm.AddParameter("IncludeDomainReferenceApps", request.IncludeDomainReferenceApps);
            comm.AddParameter("InstanceId", request.Key.InstanceId);
            comm.AddParameter("Name", request.Name);
            comm.AddParameter("PartitionId", request.Key.PartitionId);

            CommandController cc = new CommandController(Settings, State);
            cc.ExecuteCommand(comm, delegate(ExecuteResult executeResult)
            {
                DataResult<Group> result = new DataResult<Group>(executeResult);
                if (result.CompletedWithoutErrors)
                {
                    Group group = new GroupLoader().CreateFromXml(executeResult.ResultXml.Element("Group"));
                    result.Result = group;
                }

                processDataResult(result, dataResultHandler);
            });
        }

        /// <summary>
        /// Sends the same parameters as CheckGroup plus IncludeAdminMembers. GroupLoader turns the
        /// reply's Group element into a new Group.
        /// </summary>
        public void GetGroup(GroupRequest request, DataResultHandler<Group> dataResultHandler)
        {
            Command comm = new Command(PlatformFeature.Group, GroupCommand.GetGroup);
            comm.AddParameter("Id", request.Key.Id);
            comm.AddParameter("IncludeAppRoles", request.IncludeAppRoles);
            comm.AddParameter("IncludeAppRoleDependencies", request.IncludeAppRoleDependencies);
            comm.AddParameter("IncludeDomainReferenceApps", request.IncludeDomainReferenceApps);
            comm.AddParameter("IncludeAdminMembers", request.IncludeAdminMembers);
            comm.AddParameter("InstanceId", request.Key.InstanceId);
            comm.AddParameter("Name", request.Name);
            comm.AddParameter("PartitionId", request.Key.PartitionId);

            CommandController cc = new CommandController(Settings, State);
            cc.ExecuteCommand(comm, delegate(ExecuteResult executeResult)
            {
                DataResult<Group> result = new DataResult<Group>(executeResult);
                if (result.CompletedWithoutErrors)
                {
                    Group group = new GroupLoader().CreateFromXml(executeResult.ResultXml.Element("Group"));
                    result.Result = group;
                }

                processDataResult(result, dataResultHandler);
            });
        }

        /// <summary>
        /// Fetches a group's members by group id and partition id. A GroupMemberSetLoader built
        /// with the session from Settings reads the GroupMembers element into a GroupMemberSet.
        /// </summary>
        public void GetGroupMembers(long groupId, long partitionId, DataResultHandler<GroupMemberSet> dataResultHandler)
        {
            Command comm = new Command(PlatformFeature.Group, GroupCommand.GetGroupMembers);
            comm.AddParameter("GroupId", groupId);
            comm.AddParameter("PartitionId", partitionId);

            CommandController cc = new CommandController(Settings, State);
            cc.ExecuteCommand(comm, delegate(ExecuteResult executeResult)
            {
                DataResult<GroupMemberSet> result = new DataResult<GroupMemberSet>(executeResult);
                if (result.CompletedWithoutErrors)
                {
                    GroupMemberSetLoader loader = new GroupMemberSetLoader(Settings.Session);
                    GroupMemberSet gmset = loader.CreateFromXml(executeResult.ResultXml.Element("GroupMembers"));
                    result.Result = gmset;
                }

                processDataResult(result, dataResultHandler);
            });
        }

        /// <summary>
        /// Lists the groups in the request key's partition for the request's AppName. The request's
        /// IncludeAppRoles value is sent under the parameter name IncludeApps. GroupLoader reads
        /// the Groups element, and ToList materializes it so the handler gets a List&lt;Group&gt;.
        /// </summary>
        public void GetGroups(GroupRequest request, DataResultHandler<List<Group>> dataResultHandler)
        {
            Command comm = new Command(PlatformFeature.Group, GroupCommand.GetGroups);
            comm.AddParameter("PartitionId", request.Key.PartitionId);
            comm.AddParameter("AppName", request.AppName);
            comm.AddParameter("IncludeApps", request.IncludeAppRoles);
            comm.AddParameter("IncludeAppRoleDependencies", request.IncludeAppRoleDependencies);

            CommandController cc = new CommandController(Settings, State);
            cc.ExecuteCommand(comm, delegate(ExecuteResult executeResult)
            {
                DataResult<List<Group>> result = new DataResult<List<Group>>(executeResult);
                if (result.CompletedWithoutErrors)
                {
                    GroupLoader loader = new GroupLoader();
                    List<Group> groups = loader.CreateListFromXml(executeResult.ResultXml.Element("Groups")).ToList();
                    result.Result = groups;
                }

                processDataResult(result, dataResultHandler);
			});
        }

        /// <summary>
        /// Adapts GetGroups to a Task that completes when the handler runs and carries the whole
        /// DataResult. This code only ever calls SetResult, so errors reported inside the
        /// DataResult do not fault the task. Callers must check the result themselves.
        /// </summary>
        public Task<DataResult<List<Group>>> GetGroupsAsync(GroupRequest request)
        {
            var tcs = new TaskCompletionSource<DataResult<List<Group>>>();

            GetGroups(request, new DataResultHandler<List<Group>>(
                delegate (DataResult<List<Group>> dataResult)
                {
                    tcs.SetResult(dataResult);
                }));

            return tcs.Task;
        }

        /// <summary>
        /// Only the partition id and id from the group's Key are sent; no other field of the group
        /// object is read.
        /// </summary>
        public void RemoveGroup(Group group, ResultHandler resultHandler)
        {
            Command comm = new Command(PlatformFeature.Group, GroupCommand.Remove);
            comm.AddParameter("PartitionId", group.Key.PartitionId.ToString().XmlEncode());
            comm.AddParameter("EntityId", group.Key.Id.ToString().XmlEncode());

            CommandController commandController = new CommandController(this.Settings, this.State);
            commandController.ExecuteCommand(comm, delegate(ExecuteResult commandResult)
            {
                Result result = new Result(commandResult);
                processResult(result, resultHandler);
            });
        }

        /// <summary>
        /// Sends the whole set, serialized by GroupMemberSetLoader with the session from Settings,
        /// the same loader type that reads GetGroupMembers replies.
        /// </summary>
        public void RemoveGroupMembers(GroupMemberSet groupMemberSet, ResultHandler resultHandler)
        {
            Command comm = new Command(PlatformFeature.Group, GroupCommand.RemoveGroupMembers);
            GroupMemberSetLoader loader = new GroupMemberSetLoader(Settings.Session);
            XElement gmsXml = loader.CreateXml(groupMemberSet);
            comm.AddParameter("GroupMemberSet", gmsXml.ToString().XmlEncode());

            CommandController commandController = new CommandController(this.Settings, this.State);
            commandController.ExecuteCommand(comm, delegate(ExecuteResult commandResult)
            {
                Result result = new Result(commandResult);
                processResult(result, resultHandler);
            });
        }

        /// <summary>
        /// SetInherit and SetOverride send the same two parameters and differ only in the command
        /// type. Both report a plain Result.
        /// </summary>
        public void SetInherit(long partitionId, long groupId, ResultHandler resultHandler)
        {
            Command comm = new Command(PlatformFeature.Group, GroupCommand.SetInherit);
            comm.AddParameter("PartitionId", partitionId);
            comm.AddParameter("GroupId", groupId);

            CommandController commandController = new CommandController(this.Settings, this.State);
            commandController.ExecuteCommand(comm, delegate(ExecuteResult commandResult)
            {
                Result result = new Result(commandResult);
                processResult(result, resultHandler);
            });
        }

        public void SetOverride(long partitionId, long groupId, ResultHandler resultHandler)
        {
            Command comm = new Command(PlatformFeature.Group, GroupCommand.SetOverride);
            comm.AddParameter("PartitionId", partitionId);
            comm.AddParameter("GroupId", groupId);

            CommandController commandController = new CommandController(this.Settings, this.State);
            commandController.ExecuteCommand(comm, delegate(ExecuteResult commandResult)
            {
                Result result = new Result(commandResult);
                processResult(result, resultHandler);
            });
        }

        /// <summary>
        /// Serializes the group with GroupLoader and sends it; createOnRootPartition defaults to
        /// false. On success the handler gets a new Group read from the reply, not the instance
        /// passed in. Assigning to the group parameter inside the delegate does not change the
        /// caller's reference, so server-assigned values must be taken from the result.
        /// </summary>
        public void SaveGroup(Group group, DataResultHandler<Group> dataResultHandler, bool createOnRootPartition = false)
        {
            Command comm = new Command(PlatformFeature.Group, GroupCommand.Save);
            GroupLoader groupLoader = new GroupLoader();
            XElement groupXml = groupLoader.CreateXml(group);
            comm.AddParameter("Group", groupXml.ToString().XmlEncode());
            comm.AddParameter("CreateOnRootPartition", createOnRootPartition);

            CommandController commandController = new CommandController(this.Settings, this.State);
            commandController.ExecuteCommand(comm, delegate(ExecuteResult commandResult)
            {
                DataResult<Group> result = new DataResult<Group>(commandResult);
                if (commandResult.CompletedWithoutErrors)
                {
                    // The captured groupLoader is reused for the reply, and groupXml now holds the
                    // reply's Group element instead of the XML that was sent.
                    groupXml = commandResult.ResultXml.Element("Group");
                    group = groupLoader.CreateFromXml(groupXml);
                    result.Result = group;
                }

                processDataResult(result, dataResultHandler);
            });
        }

        public void SaveGroupApps(long partitionId, string appName, List<GroupApp> groupApps, ResultHandler resultHandler)
        {
        }

        /// <summary>
        /// Saves a group's app links for one app name within a partition.
        /// GroupAppLoader.CreateListXml serializes the list, which is sent together with the
        /// CheckFolderPermission flag; only a plain Result comes back.
        /// </summary>
        public void SaveGroupApps(long partitionId, string appName, bool checkFolderPermission, List<GroupApp> groupApps, ResultHandler resultHandler)
        {
            Command comm = new Command(PlatformFeature.Group, GroupCommand.SaveGroupApps);
            comm.AddParameter("PartitionId", partitionId.ToString());
            comm.AddParameter("AppName", appName);
            comm.AddParameter("CheckFolderPermission", checkFolderPermission);
            var xml = new GroupAppLoader().CreateListXml(groupApps).ToString().XmlEncode();
            comm.AddParameter("GroupApps", xml);

            CommandController commandController = new CommandController(this.Settings, this.State);
            commandController.ExecuteCommand(comm, delegate(ExecuteResult commandResult)
            {
                Result result = new Result(commandResult);
                processResult(result, resultHandler);
            });
        }

    }
}

/*
 * Turns a text filter and a sort choice into a lazily built, limited sequence of permission rows
 * taken from an in-memory repository of folders, users, groups and role assignments. ApplyFilter
 * first turns each filter text into a set of matching ids, reusing the previous set when the new
 * text only narrows it. getRows then picks a small function for each nested loop according to the
 * sort field. rowEnumerator walks folders, their parent folders, the users and groups assigned
 * there and the first parent that holds a role assignment for that group, yielding one row per
 * role. Sorting by a user, group or role field runs rowEnumerator once per sorted item, and
 * sorting by inheritance joins an inherited pass and an overridden pass in label order.
 */
using alnevan.galnelio.utility;
using alnevan.galnelio.permissionexplorer.model;
using alnevan.galnelio.permissionexplorer.repository;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;

namespace alnevan.galnelio.permissionexplorer
{
    /// <summary>
    /// Keeps the id sets of the most recent filter between calls, so that a narrowed filter can
    /// reuse them instead of scanning every name again.
    /// </summary>
    public class FilteringEngine : IFilteringEngine
    {
        private readonly IPermissionExplorerRepository _repo;

        /// <summary>
        /// The filter from the previous ApplyFilter call; updateHashSet reads it to compare old and
        /// new text, so it is assigned only after the sets are rebuilt.
        /// </summary>
        private IPermissionExplorerRowFilterable _filter;
        /// <summary>
        /// Each set holds the dictionary keys whose names contain the filter text; null means that
        /// filter is off, while an empty set means the text matched nothing and no rows can be
        /// produced.
        /// </summary>
        private HashSet<int> _filteredFoldersByName;
        private HashSet<int> _filteredFoldersByPath;
        private HashSet<int> _filteredContacts;
        private HashSet<int> _filteredCompanies;
        private HashSet<int> _filteredGroups;
        private HashSet<short> _filteredRoles;
        /// <summary>
        /// Display labels that the inheritance filter text is matched against, and whose
        /// culture-sensitive order decides which pass comes first when sorting by inheritance.
        /// </summary>
        private readonly InheritanceLabels _labels;
        private readonly CultureInfo _currentCulture;
        /// <summary>
        /// All means no inheritance filter; updateHashSets sets it back to All whenever the
        /// inheritance text is empty.
        /// </summary>
        private InheritanceFilterTypes _filteredInheritance = InheritanceFilterTypes.All;

        // ctor
        public FilteringEngine(IPermissionExplorerRepository repository, InheritanceLabels labels, CultureInfo currentCulture)
        {
            _repo = repository;
            _labels = labels;
            _currentCulture = currentCulture;
        }

        // IFilteringEngine
        public IEnumerable<PermissionExplorerRowInternal> ApplyFilter(IPermissionExplorerRowFilterable filter, SortArgs sortArgs, int rowLimit)
        {
            if (filter == null) { throw new ArgumentNullException("The filter cannot be null. Please provide an instance of the filter."); }

            // The sets must be rebuilt before _filter is replaced, because updateHashSet compares
            // the new text with the text of the previous filter held in _filter.
            updateHashSets(filter);
            _filter = filter;

            // getRows is an iterator, so nothing is computed until enumeration, and Take stops the
            // nested loops once rowLimit rows exist; zero or less yields nothing. The fields are
            // read when enumeration starts, so another ApplyFilter call before then changes what
            // this sequence returns.
            return getRows(sortArgs).Take(rowLimit);
        }

        // private
        private IEnumerable<PermissionExplorerRowInternal> getRows(SortArgs sortArgs)
        {
            // Naming: ids ending in "pid" belong to parent folders, "fid" to folders, "uid" to user,
            // "gid" to group, "rn" to role and "pid2" to permission origin folders.

            var hasFolderByPathFilter = _filteredFoldersByPath != null;
            var hasFolderByNameFilter = _filteredFoldersByName != null;
            var hasContactFilter = _filteredContacts != null;
            var hasCompanyFilter = _filteredCompanies != null;
            var hasGroupFilter = _filteredGroups != null;
            var hasRoleFilter = _filteredRoles != null;
            // The inheritance value is a set of flags: All means no filter, Overridden or
            // Inherited alone selects the single-pass cases of inheritance sort, and None means
            // the text matched neither label.
            var hasInheritanceFilter = _filteredInheritance != InheritanceFilterTypes.All;
            var hasOverriddenOnlyFilter = _filteredInheritance == InheritanceFilterTypes.Overridden;
            var hasInheritedOnlyFilter = _filteredInheritance == InheritanceFilterTypes.Inherited;

            // a filter that matches nothing yields no rows
            if (hasFolderByPathFilter && _filteredFoldersByPath.Count == 0) yield break;
            if (hasFolderByNameFilter && _filteredFoldersByName.Count == 0) yield break;
            if (hasContactFilter && _filteredContacts.Count == 0) yield break;
            if (hasCompanyFilter && _filteredCompanies.Count == 0) yield break;
            if (hasGroupFilter && _filteredGroups.Count == 0) yield break;
            if (hasRoleFilter && _filteredRoles.Count == 0) yield break;
            // None comes from updateHashSets when the inheritance text is contained in neither
            // label, so no row could pass.
            if (hasInheritanceFilter && _filteredInheritance == InheritanceFilterTypes.None) yield break;

            // A row is an override when the folder itself is either the parent that supplies its
            // users and groups or the parent whose role assignment is used; buildRow computes
            // Override the same way.
            bool folderPredicate(long fid, long pid, long pid2) => fid == pid || fid == pid2;
            // Exact negation of folderPredicate, used as the evaluator of the inherited pass when
            // sorting by inheritance.
            bool inheritedPredicate(long fid, long pid, long pid2) => fid != pid && fid != pid2;
            // Keeps only folders with a role or group assigned; used to narrow folders for the
            // overridden-only filter and for the overridden pass.
            IEnumerable<FolderInfo> overrideCandidatesFilter(IEnumerable<FolderInfo> e) => e.Where(f => f.HasRoleAssigned || f.HasGroupAssigned);

            // folder strategy
            var folders = getFoldersStrategy(sortArgs, hasFolderByPathFilter, hasFolderByNameFilter, hasOverriddenOnlyFilter, overrideCandidatesFilter);

            // folder user id strategy
            var folderUserIds = getFolderUserIdStrategy(hasCompanyFilter, hasContactFilter);

            // group strategy
            var groupFilter = getGroupFilterStrategy(sortArgs, hasGroupFilter);

            // role assignment strategies
            var assignmentRoleNumbers = getAssignmentRoleNumbersStrategy(sortArgs, hasRoleFilter);

            // inheritance strategy
            var inheritanceFilter = getInheritanceFilterStrategy(sortArgs, hasInheritanceFilter);

            // Each enumerator function changes shape with the sort field: when an outer loop
            // already fixes a user, group or role, the matching function yields just that item if
            // it applies, otherwise it yields everything the repository holds at that level.
            var folderParentIdsEnumerator = getFolderParentIdsEnumeratorStrategy(sortArgs);
            var folderUserIdsEnumerator = getFolderUserIdsEnumeratorStrategy(sortArgs, folderUserIds);
            var groupAssignmentGroupIdsEnumerator = getGroupAssignmentGroupIdsEnumeratorStrategy(sortArgs);
            var roleAssignmentRoleNumbersEnumerator = getRoleAssignmentRoleNumbersEnumeratorStrategy(sortArgs, assignmentRoleNumbers);
            var inheritanceEvaluator = getInheritanceEvaluatorStrategy(sortArgs, inheritanceFilter, folderPredicate);

            // Folder sorts rely on getFoldersStrategy having ordered the folders, so one pass over
            // them keeps the sort order.
            if (sortArgs.FieldName == FieldNames.FolderPath || sortArgs.FieldName == FieldNames.FolderName)
            {
                foreach (var row in rowEnumerator(folders, groupFilter, folderParentIdsEnumerator, folderUserIdsEnumerator,
                    groupAssignmentGroupIdsEnumerator, roleAssignmentRoleNumbersEnumerator, inheritanceEvaluator))
                {
                    yield return row;
                }
            }
            else if (sortArgs.FieldName == FieldNames.ContactName || sortArgs.FieldName == FieldNames.CompanyName)
            {
                // Users are filtered and ordered here and rowEnumerator runs once per user, so
                // rows come out grouped by user; users with ContactNumber 3, 1, 2 sorted ascending
                // give all rows of 1, then of 2, then of 3.
                var users = getUsersStrategy(sortArgs, hasContactFilter, hasCompanyFilter);

                foreach (var user in users)
                    foreach (var row in rowEnumerator(folders, groupFilter, folderParentIdsEnumerator, folderUserIdsEnumerator,
                        groupAssignmentGroupIdsEnumerator, roleAssignmentRoleNumbersEnumerator, inheritanceEvaluator, user: user))
                    {
                        yield return row;
                    }
            }
            else if (sortArgs.FieldName == FieldNames.GroupName)
            {
                // Groups are filtered and ordered here rather than through groupFilter, which is
                // null for this sort, and each rowEnumerator call keeps only rows for that one
                // group.
                var groups = getGroupsStrategy(sortArgs, hasGroupFilter);

                foreach (var group in groups)
                    foreach (var row in rowEnumerator(folders, groupFilter, folderParentIdsEnumerator, folderUserIdsEnumerator,
                        groupAssignmentGroupIdsEnumerator, roleAssignmentRoleNumbersEnumerator, inheritanceEvaluator, group: group))
                    {
                        yield return row;
                    }
            }
            else if (sortArgs.FieldName == FieldNames.RoleName)
            {
                // Role numbers come from the keys of RoleNames, filtered and ordered here; each
                // pass keeps only assignments that contain that role number.
                var roleNames = getRolesStrategy(sortArgs, hasRoleFilter);

                foreach (var roleNumber in roleNames)
                    foreach (var row in rowEnumerator(folders, groupFilter, folderParentIdsEnumerator, folderUserIdsEnumerator,
                        groupAssignmentGroupIdsEnumerator, roleAssignmentRoleNumbersEnumerator, inheritanceEvaluator, roleNumber: roleNumber))
                    {
                        yield return row;
                    }
            }
            else if (sortArgs.FieldName == FieldNames.Inheritance)
            {
                // Inheritance order has no key to sort on, so the strategy emits an inherited pass
                // and an overridden pass one after the other.
                var inheritanceRows = getInheritanceEnumeratorStrategy(sortArgs, hasOverriddenOnlyFilter, hasInheritedOnlyFilter, folderPredicate, inheritedPredicate, folders,
                    overrideCandidatesFilter, groupFilter, folderParentIdsEnumerator, folderUserIdsEnumerator,
                    groupAssignmentGroupIdsEnumerator, roleAssignmentRoleNumbersEnumerator, inheritanceEvaluator);

                foreach (var row in inheritanceRows)
                {
                    yield return row;
                }
            }
            else
            {
                // Any other sort field is rejected, but only once enumeration starts, not inside
                // ApplyFilter.
                throw new ArgumentOutOfRangeException("Unexpected field name to order by: " + sortArgs.FieldName + ".");
            }
        }

        /// <summary>
        /// Walks folder, parent folder, user, group and role assignment in nested loops and yields
        /// one row per role number; the strategy functions decide what each level yields, and user,
        /// group and roleNumber carry the item fixed by an outer sorted loop.
        /// </summary>
        private IEnumerable<PermissionExplorerRowInternal> rowEnumerator(
            IEnumerable<FolderInfo> folders,
            Func<GroupInfo, bool> groupFilter,
            Func<FolderInfo, UserInfo, IEnumerable<long>> folderParentIdsEnumerator,
            Func<long, UserInfo, IEnumerable<long>> folderUserIdsEnumerator,
            Func<long, long, GroupInfo, IEnumerable<long>> groupAssignmentGroupIdsEnumerator,
            Func<RoleAssignmentInfo, short?, IEnumerable<short>> roleAssignmentRoleNumbersEnumerator,
            Func<long, long, long, Func<long, long, long, bool>, bool> inheritanceEvaluator,
            UserInfo user = null, // in nested loop use this strategy as it's already known a) the expected sort order and b) user filter
            GroupInfo group = null, // in nested loop use this strategy as it's already known a) the expected sort order and b) group filter
            short? roleNumber = null, // in nested loop use this strategy as it's already known a) the expected sort order and b) role filter
            Func<long, long, long, bool> evaluator = null)
        {
            // Keys are folder, user, group and role; the same combination can be reached through
            // several parent ids, and only its first occurrence is yielded. The set lives for one
            // call, so the two inheritance passes do not share it.
            var rowIndex = new HashSet<(long, long, long, short)>();

            foreach (var f in folders)
            {
                // Parent ids come from f.ParentIds; under contact or company sort only parents
                // whose UserIds include the fixed user are kept.
                foreach (var pid in folderParentIdsEnumerator(f, user))
                {
                    // Under contact or company sort this is only the fixed user's id; otherwise it
                    // is the parent's UserIds, narrowed by the contact and company sets when those
                    // filters are on.
                    var userNumbers = folderUserIdsEnumerator(pid, user);

                    foreach (var uid in userNumbers)
                    {
                        // When an outer loop fixed the user it is reused, otherwise the id is
                        // looked up in the repository.
                        var u = user ?? _repo.Users[uid];

                        // The key uses the parent id pid rather than f.Id, so groups are taken
                        // from the same parent that supplied the user.
                        var groupIds = groupAssignmentGroupIdsEnumerator(pid, uid, group);

                        foreach (var gid in groupIds)
                        {
                            var g = group ?? _repo.Groups[gid];

                            // groupFilter is null under group sort and when there is no group
                            // filter, so only other sorts with a group filter test the name set
                            // here.
                            if (groupFilter != null && !groupFilter(g)) continue;

                            // The role assignment is searched per parent in ParentIds order,
                            // independently of pid, so the first parent holding an assignment for
                            // this group decides the roles.
                            foreach (var pid2 in f.ParentIds) // for overrides
                            {
                                var key = new RoleAssignmentKey(pid2, gid);

                                if (_repo.RoleAssignments.TryGetValue(key, out var assignment))
                                {
                                    // A rejected assignment also ends the search, so a later
                                    // parent is never tried in its place. Under inheritance sort
                                    // the evaluator of the current pass decides; otherwise the
                                    // inheritance filter, if any, is applied to folderPredicate.
                                    if (!inheritanceEvaluator(f.Id, pid, pid2, evaluator)) break; // inheritance filter or sort assertive - yield every assignment if so

                                    foreach (var rn in roleAssignmentRoleNumbersEnumerator(assignment, roleNumber))
                                    {
                                        // If parents 10 and 11 both give user 5, group 7 and role
                                        // 2 for folder 20, the tuple (20, 5, 7, 2) is added once
                                        // and the second path yields nothing.
                                        if (rowIndex.Add((f.Id, u.UserId, g.GroupId, rn)))
                                        {
                                            yield return buildRow(f, u, g, pid, pid2, rn);
                                        }
                                    }

                                    break; // once one of the assignments are applied break
                                }
                            }
                        }
                    }
                }
            }
        }

        // sorting strategies
        private Func<long, UserInfo, IEnumerable<long>> getFolderUserIdsEnumeratorStrategy(SortArgs sortArgs, Func<long, IEnumerable<long>> folderUserIds) =>
                    sortArgs.FieldName == FieldNames.ContactName || sortArgs.FieldName == FieldNames.CompanyName
                        ? (Func<long, UserInfo, IEnumerable<long>>)((fid, u) => u.UserId.Yield())
                        : (fid, u) => folderUserIds(fid);

        /// <summary>
        /// Under contact or company sort a parent folder is kept only when the fixed user belongs
        /// to it; if no parent has that user, the folder yields no rows for them.
        /// </summary>
        private Func<FolderInfo, UserInfo, IEnumerable<long>> getFolderParentIdsEnumeratorStrategy(SortArgs sortArgs) =>
            sortArgs.FieldName == FieldNames.ContactName || sortArgs.FieldName == FieldNames.CompanyName
                ? (Func<FolderInfo, UserInfo, IEnumerable<long>>)((f, u) => f.ParentIds.Where(pid => _repo.Folders[pid].UserIds.Any(uid => uid == u.UserId)))
                : (f, u) => f.ParentIds;

        /// <summary>
        /// Looks up the group assignment by parent id and user id; under group sort it returns the
        /// fixed group only when that assignment lists it, otherwise all group ids of the
        /// assignment, and nothing when no assignment exists.
        /// </summary>
        private Func<long, long, GroupInfo, IEnumerable<long>> getGroupAssignmentGroupIdsEnumeratorStrategy(SortArgs sortArgs) =>
            sortArgs.FieldName == FieldNames.GroupName
                ? (Func<long, long, GroupInfo, IEnumerable<long>>)((fid, uid, g) =>
                {
                    var key = new GroupAssignmentKey(fid, uid);
                    if (!_repo.GroupAssignments.TryGetValue(key, out var assignment) || assignment.GroupIds.All(gid => gid != g.GroupId))
                    {
                        return Enumerable.Empty<long>();
                    }

                    return g.GroupId.Yield();
                })
                : (fid, uid, g) =>
                {
                    var key = new GroupAssignmentKey(fid, uid);

                    if (!_repo.GroupAssignments.TryGetValue(key, out var assignment))
                    {
                        return Enumerable.Empty<long>();
                    }

                    return assignment.GroupIds;
                };

        /// <summary>
        /// Under role sort an assignment yields the fixed role number only if its role numbers,
        /// already narrowed by the role filter, contain it; other sorts yield all its role numbers
        /// that pass the filter.
        /// </summary>
        private Func<RoleAssignmentInfo, short?, IEnumerable<short>> getRoleAssignmentRoleNumbersEnumeratorStrategy(SortArgs sortArgs,
            Func<RoleAssignmentInfo, IEnumerable<short>> assignmentRoleNumbers) =>
                sortArgs.FieldName == FieldNames.RoleName
                    ? (Func<RoleAssignmentInfo, short?, IEnumerable<short>>)((ar, rn) =>
                     {
                         if (!assignmentRoleNumbers(ar).Any(r => r == rn)) return Enumerable.Empty<short>();

                         return rn.HasValue ? rn.Value.Yield() : null;
                     })
                    : (ar, rn) => assignmentRoleNumbers(ar);


        // filter strategies
        private IEnumerable<FolderInfo> getFoldersStrategy(SortArgs sortArgs, bool hasFolderByPathFilter, bool hasFolderByNameFilter, bool hasOverriddenOnlyFilter, Func<IEnumerable<FolderInfo>, IEnumerable<FolderInfo>> overrideCandidatesFilter)
        {
            // A null folder dictionary gives no folders and so no rows.
            if (_repo.Folders != null)
            {
                // Only displayable folders produce rows; each filter after this adds one more lazy
                // Where.
                IEnumerable<FolderInfo> folders = _repo.Folders.Values.Where(f => f.IsDisplayable);

                if (hasOverriddenOnlyFilter)
                {
                    folders = overrideCandidatesFilter(folders);
                }

                if (hasFolderByNameFilter)
                {
                    folders = folders.Where(f => _filteredFoldersByName.Contains(f.NameNumber));
                }

                if (hasFolderByPathFilter)
                {
                    folders = folders.Where(f => _filteredFoldersByPath.Contains(f.PathNumber));
                }

                // Sorting uses NameNumber and PathNumber, the same keys the name and path filters
                // match on; other sort fields leave folders in the order Values returns them.
                if (sortArgs.FieldName == FieldNames.FolderName && sortArgs.Ascending)
                {
                    return folders.OrderBy(f => f.NameNumber);
                }
                else if (sortArgs.FieldName == FieldNames.FolderName && !sortArgs.Ascending)
                {
                    return folders.OrderByDescending(f => f.NameNumber);
                }
                else if (sortArgs.FieldName == FieldNames.FolderPath && sortArgs.Ascending)
                {
                    return folders.OrderBy(f => f.PathNumber);
                }
                else if (sortArgs.FieldName == FieldNames.FolderPath && !sortArgs.Ascending)
                {
                    return folders.OrderByDescending(f => f.PathNumber);
                }

                return folders;
            }

            return Enumerable.Empty<FolderInfo>();
        }

        /// <summary>
        /// Called only for contact and company sorts; both filters apply together, and the order is
        /// by ContactNumber or CompanyNumber.
        /// </summary>
        private IEnumerable<UserInfo> getUsersStrategy(SortArgs sortArgs, bool hasContactFilter, bool hasCompanyFilter)
        {
            IEnumerable<UserInfo> users = _repo.Users.Values;

            if (sortArgs.FieldName == FieldNames.ContactName || sortArgs.FieldName == FieldNames.CompanyName)
            {
                if (hasContactFilter)
                {
                    users = users.Where(u => _filteredContacts.Contains(u.ContactNumber));
                }

                if (hasCompanyFilter)
                {
                    users = users.Where(u => _filteredCompanies.Contains(u.CompanyNumber));
                }

                if (sortArgs.FieldName == FieldNames.ContactName && sortArgs.Ascending)
                {
                    users = users.OrderBy(u => u.ContactNumber);
                }
                else if (sortArgs.FieldName == FieldNames.ContactName && !sortArgs.Ascending)
                {
                    users = users.OrderByDescending(u => u.ContactNumber);
                }
                else if (sortArgs.FieldName == FieldNames.CompanyName && sortArgs.Ascending)
                {
                    users = users.OrderBy(u => u.CompanyNumber);
                }
                else if (sortArgs.FieldName == FieldNames.CompanyName && !sortArgs.Ascending)
                {
                    users = users.OrderByDescending(u => u.CompanyNumber);
                }
            }

            return users;
        }

        /// <summary>
        /// Returns a function giving only the folder's own id under the overridden-only filter and
        /// its ParentIds otherwise.
        /// </summary>
        private static Func<FolderInfo, IEnumerable<long>> getFolderParentIdsStrategy(bool hasOverriddenOnlyFilter)
        {
            Func<FolderInfo, IEnumerable<long>> folderParentIds;

            if (hasOverriddenOnlyFilter)
            {
                folderParentIds = (f) => new List<long>() { f.Id };
            }
            else
            {
                folderParentIds = (f) => f.ParentIds;
            }

            return folderParentIds;
        }

        /// <summary>
        /// Builds the per-parent user list; with both filters on, a user must match the contact set
        /// and the company set.
        /// </summary>
        private Func<long, IEnumerable<long>> getFolderUserIdStrategy(bool hasCompanyFilter, bool hasContactFilter)
        {
            Func<long, IEnumerable<long>> folderUserIds;

            if (hasCompanyFilter && hasContactFilter)
            {
                folderUserIds = (fid) => _repo.Folders[fid].UserIds.Where(uid => _filteredContacts.Contains(_repo.Users[uid].ContactNumber) && _filteredCompanies.Contains(_repo.Users[uid].CompanyNumber));
            }
            else if (hasCompanyFilter)
            {
                folderUserIds = (fid) => _repo.Folders[fid].UserIds.Where(uid => _filteredCompanies.Contains(_repo.Users[uid].CompanyNumber));
            }
            else if (hasContactFilter)
            {
                folderUserIds = (fid) => _repo.Folders[fid].UserIds.Where(uid => _filteredContacts.Contains(_repo.Users[uid].ContactNumber));
            }
            else
            {
                folderUserIds = (fid) => _repo.Folders[fid].UserIds;
            }

            return folderUserIds;
        }

        /// <summary>
        /// Filters and orders by NameNumber only under group sort; for other sorts all groups are
        /// returned unchanged.
        /// </summary>
        private IEnumerable<GroupInfo> getGroupsStrategy(SortArgs sortArgs, bool hasGroupFilter)
        {
            IEnumerable<GroupInfo> groups = _repo.Groups.Values;

            if (sortArgs.FieldName == FieldNames.GroupName)
            {
                if (hasGroupFilter)
                {
                    groups = groups.Where(g => _filteredGroups.Contains(g.NameNumber));
                }

                groups = sortArgs.Ascending ?
                    groups.OrderBy(g => g.NameNumber) :
                    groups.OrderByDescending(g => g.NameNumber);
            }

            return groups;
        }

        /// <summary>
        /// Under group sort the group filter is already applied in getGroupsStrategy, so null is
        /// returned and rowEnumerator skips the check.
        /// </summary>
        private Func<GroupInfo, bool> getGroupFilterStrategy(SortArgs sortArgs, bool hasGroupFilter) =>
            hasGroupFilter && sortArgs.FieldName != FieldNames.GroupName
                ? (g) => _filteredGroups.Contains(g.NameNumber)
                : (Func<GroupInfo, bool>)null;

        /// <summary>
        /// Role keys are the short numbers of RoleNames, ordered numerically under role sort.
        /// </summary>
        private IEnumerable<short> getRolesStrategy(SortArgs sortArgs, bool hasRoleFilter)
        {
            IEnumerable<short> roleNames = _repo.RoleNames.Keys;

            if (sortArgs.FieldName == FieldNames.RoleName)
            {
                if (hasRoleFilter)
                {
                    roleNames = roleNames.Where(rn => _filteredRoles.Contains(rn));
                }

                roleNames = sortArgs.Ascending ?
                    roleNames.OrderBy(rn => rn) :
                    roleNames.OrderByDescending(rn => rn);
            }

            return roleNames;
        }

        /// <summary>
        /// Applied to every role assignment under all sorts, so a role filter narrows role numbers
        /// even when roles are not the outer loop.
        /// </summary>
        private Func<RoleAssignmentInfo, IEnumerable<short>> getAssignmentRoleNumbersStrategy(SortArgs sortArgs, bool hasRoleFilter) =>
            hasRoleFilter
                ? (ra) => ra.RoleNumbers.Where(rn => _filteredRoles.Contains(rn))
                : (Func<RoleAssignmentInfo, IEnumerable<short>>)(ra => ra.RoleNumbers);

        /// <summary>
        /// Maps whether a row is an override to whether the filter accepts it by testing the
        /// Inherited and Overridden flags; null under inheritance sort because the passes there
        /// apply the filter themselves.
        /// </summary>
        private Func<bool, bool> getInheritanceFilterStrategy(SortArgs sortArgs, bool hasInheritanceFilter) =>
            hasInheritanceFilter && sortArgs.FieldName != FieldNames.Inheritance
                ? (v) => (!v && (_filteredInheritance & InheritanceFilterTypes.Inherited) > 0)
                            || (v && (_filteredInheritance & InheritanceFilterTypes.Overridden) > 0)
                : (Func<bool, bool>)null;

        /// <summary>
        /// Under inheritance sort the pass's own evaluator decides; otherwise an absent filter
        /// accepts every assignment and a present one receives the folderPredicate result.
        /// </summary>
        private Func<long, long, long, Func<long, long, long, bool>, bool> getInheritanceEvaluatorStrategy(SortArgs sortArgs, Func<bool, bool> inheritanceFilter, Func<long, long, long, bool> overriddenEvaluator) =>
            sortArgs.FieldName == FieldNames.Inheritance
                ? (Func<long, long, long, Func<long, long, long, bool>, bool>)((fid, pid, pid2, evaluator) => evaluator(fid, pid, pid2)) // sort - yield the only one assignment
                : ((fid, pid, pid2, evaluator) => inheritanceFilter?.Invoke(overriddenEvaluator(fid, pid, pid2)) ?? true); // filter - yield all

        // sorting strategies
        private IEnumerable<PermissionExplorerRowInternal> getInheritanceEnumeratorStrategy(SortArgs sortArgs,
            bool hasOverriddenOnlyFilter, bool hasInheritedOnlyFilter, Func<long, long, long, bool> overridenEvaluator,
            Func<long, long, long, bool> inheritedEvaluator,
            IEnumerable<FolderInfo> folders,
            Func<IEnumerable<FolderInfo>, IEnumerable<FolderInfo>> overrideCandidatesFilter,
            Func<GroupInfo, bool> groupFilter,
            Func<FolderInfo, UserInfo, IEnumerable<long>> folderParentIdsEnumerator,
            Func<long, UserInfo, IEnumerable<long>> folderUserIdsEnumerator,
            Func<long, long, GroupInfo, IEnumerable<long>> groupAssignmentGroupIdsEnumerator,
            Func<RoleAssignmentInfo, short?, IEnumerable<short>> roleAssignmentRoleNumbersEnumerator,
            Func<long, long, long, Func<long, long, long, bool>, bool> inheritanceEvaluator)
        {
            // Only getRows calls this, from its inheritance branch, so other sort fields indicate
            // a wrong caller.
            if (sortArgs.FieldName != FieldNames.Inheritance)
            {
                throw new InvalidOperationException("The strategy expects sort by inheritance.");
            }

            // special cases for even performance and guaranteed expected sort order
            if (hasOverriddenOnlyFilter)
            {
                // With the overridden-only filter the folders were already narrowed to override
                // candidates in getFoldersStrategy, so one pass is enough.
                return rowEnumerator(folders, groupFilter, folderParentIdsEnumerator, folderUserIdsEnumerator, groupAssignmentGroupIdsEnumerator,
                    roleAssignmentRoleNumbersEnumerator, inheritanceEvaluator, evaluator: overridenEvaluator);
            }

            // Inherited-only runs one pass over all folders with the negated predicate.
            if (hasInheritedOnlyFilter)
            {
                return rowEnumerator(folders, groupFilter, folderParentIdsEnumerator, folderUserIdsEnumerator, groupAssignmentGroupIdsEnumerator,
                    roleAssignmentRoleNumbersEnumerator, inheritanceEvaluator, evaluator: inheritedEvaluator);
            }

            // The pass whose label sorts first comes first: ascending with Inherited ordered
            // before Overridden in the current culture, or descending with Inherited after it,
            // puts inherited rows first. If Inherited compares less than Overridden, ascending
            // gives inherited rows then overridden rows.
            if (sortArgs.Ascending && string.Compare(_labels.Inherited, _labels.Overridden, false, _currentCulture) < 0 || !sortArgs.Ascending
                && string.Compare(_labels.Inherited, _labels.Overridden, false, _currentCulture) > 0)
            {
                return rowEnumerator(folders, groupFilter, folderParentIdsEnumerator, folderUserIdsEnumerator, groupAssignmentGroupIdsEnumerator,
                       roleAssignmentRoleNumbersEnumerator, inheritanceEvaluator, evaluator: inheritedEvaluator)
                        .Concat(rowEnumerator(overrideCandidatesFilter(folders), groupFilter, folderParentIdsEnumerator, folderUserIdsEnumerator, groupAssignmentGroupIdsEnumerator,
                       roleAssignmentRoleNumbersEnumerator, inheritanceEvaluator, evaluator: overridenEvaluator));
            }
            else
            {
                // Otherwise the overridden pass, limited to folders with a role or group assigned,
                // comes first. Both passes are lazy, so Take may stop before the second one
                // starts.
                return rowEnumerator(overrideCandidatesFilter(folders), groupFilter, folderParentIdsEnumerator, folderUserIdsEnumerator, groupAssignmentGroupIdsEnumerator,
                       roleAssignmentRoleNumbersEnumerator, inheritanceEvaluator, evaluator: overridenEvaluator)
                        .Concat(rowEnumerator(folders, groupFilter, folderParentIdsEnumerator, folderUserIdsEnumerator, groupAssignmentGroupIdsEnumerator,
                            roleAssignmentRoleNumbersEnumerator, inheritanceEvaluator, evaluator: inheritedEvaluator));
            }
        }

        /// <summary>
        /// Copies the display numbers of folder, user and group into the row; Override follows the
        /// same test as folderPredicate.
        /// </summary>
        private static PermissionExplorerRowInternal buildRow(FolderInfo f, UserInfo u, GroupInfo g, long pid, long pid2, short rn)
        {
            return new PermissionExplorerRowInternal
            {
                FolderEntityId = f.Id,
                FolderNumber = f.NameNumber,
                FolderPathNumber = f.PathNumber,
                ContactNumber = u.ContactNumber,
                CompanyNumber = u.CompanyNumber,
                GroupNumber = g.NameNumber,
                Override = f.Id == pid || f.Id == pid2,
                RoleNumber = rn
            };
        }

        /// <summary>
        /// Rebuilds each id set from its repository name dictionary; each set can reuse its own
        /// previous set.
        /// </summary>
        private void updateHashSets(IPermissionExplorerRowFilterable filter)
        {
            _filteredFoldersByName = updateHashSet(_filteredFoldersByName, filter, f => f.FolderName, _repo.FolderNames);
            _filteredFoldersByPath = updateHashSet(_filteredFoldersByPath, filter, f => f.FolderPath, _repo.FolderPaths);
            _filteredContacts = updateHashSet(_filteredContacts, filter, f => f.ContactName, _repo.ContactNames);
            _filteredCompanies = updateHashSet(_filteredCompanies, filter, f => f.CompanyName, _repo.CompanyNames);
            _filteredGroups = updateHashSet(_filteredGroups, filter, f => f.GroupName, _repo.GroupNames);
            _filteredRoles = updateHashSet(_filteredRoles, filter, f => f.RoleName, _repo.RoleNames);

            // Empty inheritance text turns the inheritance filter off.
            if (string.IsNullOrEmpty(filter.Inheritance))
            {
                _filteredInheritance = InheritanceFilterTypes.All;
            }
            else
            {
                // The text is matched as a case-insensitive substring of each label and the
                // results are joined as flags; with labels Inherited and Overridden, text in gives
                // Inherited, d gives both and x gives None.
                _filteredInheritance =
                    (_labels.Inherited.IndexOf(filter.Inheritance, StringComparison.OrdinalIgnoreCase) > -1
                        ? InheritanceFilterTypes.Inherited
                        : InheritanceFilterTypes.None)
                    | (_labels.Overridden.IndexOf(filter.Inheritance, StringComparison.OrdinalIgnoreCase) > -1
                        ? InheritanceFilterTypes.Overridden
                        : InheritanceFilterTypes.None);
            }
        }

        /// <summary>
        /// Returns null when the filter text is empty, so the filter is off, and otherwise the keys
        /// whose names contain the text.
        /// </summary>
        private HashSet<TKey> updateHashSet<TKey>(HashSet<TKey> hashSet, IPermissionExplorerRowFilterable filter,
            Func<IPermissionExplorerRowFilterable, string> filterValueGetter, Dictionary<TKey, string> dictionary)
        {
            string filterValue = filterValueGetter(filter);

            if (string.IsNullOrEmpty(filterValue))
            {
                return null;
            }

            // An existing set means the previous call had non-empty text for this field, so
            // _filter holds that earlier filter.
            if (hashSet != null)
            {
                string oldFilterValue = filterValueGetter(_filter);

                // Same text as before, so the old set is returned without scanning.
                if (oldFilterValue == filterValue)
                {
                    return hashSet;
                }
                // When the new text contains the old one, every name matching the new text also
                // matched the old, so only the old set is scanned: old ab and new abc search only
                // keys that matched ab.
                if (isSupersetOf(oldFilterValue, filterValue))
                {
                    // can't modify the existing hashset since other results are significantly larger.
                    return hashSet
                        .Where(n => matchesFilter(filterValue, dictionary[n]))
                        .ToHashSetGalnelio();
                }
            }

            // Any other change, such as a shorter or different text, rescans every key of the
            // dictionary.
            return dictionary.Keys.AsEnumerable()
                .Where(n => matchesFilter(filterValue, dictionary[n]))
                .ToHashSetGalnelio();
        }

        /// <summary>
        /// True when every name matching otherFilter also matches sourceFilter, that is when
        /// otherFilter contains sourceFilter ignoring case, or when sourceFilter is empty.
        /// </summary>
        private bool isSupersetOf(string sourceFilter, string otherFilter) =>
            string.IsNullOrEmpty(sourceFilter) ||
            !string.IsNullOrEmpty(otherFilter) && otherFilter.IndexOf(sourceFilter, StringComparison.OrdinalIgnoreCase) > -1;

        /// <summary>
        /// Null names never match; matching is an ordinal case-insensitive substring test.
        /// </summary>
        private bool matchesFilter(string filter, string value) => value != null && value.IndexOf(filter, StringComparison.OrdinalIgnoreCase) > -1;
    }
}

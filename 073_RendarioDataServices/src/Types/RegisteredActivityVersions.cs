/*
 * Keeps ActivityVersions in an ordered list plus two lookups: one keyed by the parent activity's
 * UniqueName and one keyed by its DSID Guid. Add and Insert update all three together. The list
 * keeps duplicates, but a second version of the same parent replaces the first in both lookups.
 * With two versions of one activity, Count is 2 and the name indexer returns the later one.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Rendario.DataServices.Types
{
    /// <summary>
    /// Represents a collection of ActivityVersions.
    /// </summary>
    public class RegisteredActivityVersions : CollectionBase
    {
        /// <summary>
        /// Keys come from ParentActivity, so versions that share a parent share a key.
        /// </summary>
        private readonly Dictionary<string, ActivityVersion> _activityVersionsByUniqueName = new Dictionary<string, ActivityVersion>();
        private readonly Dictionary<Guid, ActivityVersion> _activityVersionsByGuid = new Dictionary<Guid, ActivityVersion>();

        internal RegisteredActivityVersions()
        {
        }

        internal RegisteredActivityVersions(List<ActivityVersion> activityVersions)
        {
            foreach (var actVer in activityVersions)
            {
                this.Add(actVer);
            }
        }

        internal int Add(ActivityVersion activityVersion)
        {
            // The item goes into the list first; the lookups then point at the same object.
            int index = this.List.Add(activityVersion);
            _activityVersionsByUniqueName[activityVersion.ParentActivity.UniqueName] = this.List[index] as ActivityVersion;
            _activityVersionsByGuid[activityVersion.ParentActivity.DSID.GuidValue] = this.List[index] as ActivityVersion;
            return index;
        }

        internal void Insert(int index, ActivityVersion activityVersion)
        {
            // Insert adds to the list and to the name and Guid lookups, as Add does.
            this.List.Insert(index, activityVersion);
            _activityVersionsByUniqueName[activityVersion.ParentActivity.UniqueName] = activityVersion;
            _activityVersionsByGuid[activityVersion.ParentActivity.DSID.GuidValue] = activityVersion;
        }

        public ActivityVersion this[int index]
        {
            // The as cast yields null for any item that is not an ActivityVersion.
            get => this.List[index] as ActivityVersion;
        }

        public int IndexOf(ActivityVersion activityVersion)
        {
            return this.List.IndexOf(activityVersion);
        }

        public bool Contains(ActivityVersion activityVersion)
        {
            return this.List.Contains(activityVersion);
        }

        public bool Contains(string activityUniqueName)
        {
            return _activityVersionsByUniqueName.ContainsKey(activityUniqueName);
        }

        public bool Contains(Guid activityGuid)
        {
            return _activityVersionsByGuid.ContainsKey(activityGuid);
        }

        /// <summary>
        /// Throws KeyNotFoundException for an unknown name; check with Contains(string) first.
        /// </summary>
        public ActivityVersion this[string activityUniqueName] => _activityVersionsByUniqueName[activityUniqueName];

        public ActivityVersion this[Guid activityVersionGuid] => _activityVersionsByGuid[activityVersionGuid];

        public Dictionary<string, ActivityVersion>.KeyCollection UniqueNameKeys => _activityVersionsByUniqueName.Keys;

        /// <summary>
        /// Hides CollectionBase.Count and reports the list's count.
        /// </summary>
        public new int Count => this.List.Count;
    }
}

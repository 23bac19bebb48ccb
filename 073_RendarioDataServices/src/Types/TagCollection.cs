/*
 * Keeps a list of tags that are unique ignoring case and at most 50 characters each. A lock blocks
 * edits when _readOnlyAfterSave is set, the list is non-empty and IsDirty is false. Each change
 * through Add, Remove or Clear sets IsDirty, so later edits pass the lock. AddWithoutValidation
 * skips every check.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
	[DataContract]
	public class TagCollection
	{
		public TagCollection()
		{
			_tags = new List<string>();
		}

		public void Add(string tag)
		{
			if (string.IsNullOrEmpty(tag)) throw new ArgumentException("Argument cannot be null or empty string.", "tag");
			// Checks run in order: empty, lock, length, duplicate. With "Red" present, Add("RED")
			// throws DSUniquenessViolationException.
			if (_readOnlyAfterSave && !IsDirty && this.Count > 0)
				throw new DSReadOnlyViolationException("Tags cannot be modified after the object is saved.");
			if (tag.Length > 50) throw new ArgumentException("Tag cannot be longer than 50 characters.", "tag");
			foreach (string existingTag in _tags)
				if (tag.ToUpper() == existingTag.ToUpper()) throw new DSUniquenessViolationException("Tag already in list.");
			_tags.Add(tag);
			IsDirty = true;
		}

		internal void AddWithoutValidation(string tag)
		{
			_tags.Add(tag);
		}

		public void Remove(string tag)
		{
			if (string.IsNullOrEmpty(tag)) throw new ArgumentException("Argument cannot be null or empty string.", "tag");
			if (_readOnlyAfterSave && !IsDirty && this.Count > 0)
				throw new DSReadOnlyViolationException("Tags cannot be modified after the object is saved.");
			// Removes the first match ignoring case; with no match, IsDirty stays unchanged. The
			// break stops enumerating the list just modified.
			foreach (string existingTag in _tags)
				if (tag.ToUpper() == existingTag.ToUpper())
				{
					_tags.Remove(existingTag);
					IsDirty = true;
					break;
				}
		}

		/// <summary>
		/// List.Contains compares case-sensitively, unlike Add and Remove.
		/// </summary>
		public bool Contains(string tag)
		{
			return _tags.Contains(tag);
		}

		public void Clear()
		{
			// The lock spares an empty list, which still becomes dirty.
			if (_readOnlyAfterSave && !IsDirty && this.Count > 0)
				throw new DSReadOnlyViolationException("Tags cannot be modified after the object is saved.");
			_tags.Clear();
			IsDirty = true;
		}

		#region Properties

		[DataMember]
		internal bool IsDirty { get; set; }

		[DataMember]
		protected internal List<string> _tags;
		public int Count { get { return _tags.Count; } private set {} }
		internal string this[int index]
		{
			get
			{
				// Returns null for an empty list; a bad index on a non-empty list throws.
				if (_tags != null && _tags.Count > 0)
					return _tags[index];
				return null;
			}
		}
		[DataMember]
		protected internal bool _readOnlyAfterSave;

		public System.Collections.Generic.IEnumerable<string> Tags
		{
			get
			{
				return (_tags ?? new List<string>()).AsReadOnly();
			}
		}
		#endregion
	}
}

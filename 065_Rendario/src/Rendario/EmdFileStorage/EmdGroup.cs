using System;
using System.Linq;
using System.Text;

namespace Rendario.EmdFileStorage
{
	/// <summary>
	/// One group of an open EMD (HDF5) file, named by its path. Each call opens and closes what it touches.
	/// Datasets are chunked and grow along their first dimension (rows); the other dimensions are fixed at creation.
	/// </summary>
	internal unsafe class EmdGroup
	{
		private readonly long file;

		public EmdGroup(long file, string path)
		{
			this.file = file;
			this.Path = path;
		}

		public string Path { get; }

		private string PathOf(string name)
		{
			return this.Path.TrimEnd('/') + "/" + name;
		}

		/// <summary>
		/// Returns the child group, creating it unless mustExist is set, in which case a missing group throws.
		/// </summary>
		public EmdGroup Group(string name, bool mustExist = false)
		{
			string path = this.PathOf(name);
			if (!this.Exists(name))
			{
				if (mustExist)
				{
					throw new InvalidOperationException(string.Format("{0} is not created.", path));
				}
				H5.Check(H5.H5Gclose(H5.Check(H5.H5Gcreate2(this.file, path, H5.P_DEFAULT, H5.P_DEFAULT, H5.P_DEFAULT), "H5Gcreate2 " + path)), "H5Gclose");
			}
			return new EmdGroup(this.file, path);
		}

		public bool Exists(string name)
		{
			return H5.Check(H5.H5Lexists(this.file, this.PathOf(name), H5.P_DEFAULT), "H5Lexists") > 0;
		}

		/// <summary>
		/// Rows of the dataset; 0 when it does not exist yet.
		/// </summary>
		public ulong Rows(string name)
		{
			if (!this.Exists(name))
			{
				return 0;
			}
			long dataset = H5.Check(H5.H5Dopen2(this.file, this.PathOf(name), H5.P_DEFAULT), "H5Dopen2 " + name);
			ulong rows = Dims(dataset)[0];
			H5.H5Dclose(dataset);
			return rows;
		}

		/// <summary>
		/// Writes count rows of shape tail from data at row start, or at the end when start is null, creating and
		/// growing the dataset as needed. With truncate the dataset ends after the written rows.
		/// </summary>
		public void Write(string name, long type, ulong[] tail, ulong? start, ulong count, void* data, bool truncate = false)
		{
			ulong[] dims = new ulong[tail.Length + 1];
			tail.CopyTo(dims, 1);
			long dataset;
			if (this.Exists(name))
			{
				dataset = H5.Check(H5.H5Dopen2(this.file, this.PathOf(name), H5.P_DEFAULT), "H5Dopen2 " + name);
				ulong[] existing = Dims(dataset);
				if (!existing.Skip(1).SequenceEqual(tail))
				{
					H5.H5Dclose(dataset);
					throw new ArgumentException(string.Format("Row shape differs from the one of {0}", this.PathOf(name)));
				}
				dims[0] = existing[0];
			}
			else
			{
				ulong[] maxDims = (ulong[])dims.Clone();
				maxDims[0] = H5.S_UNLIMITED;
				ulong[] chunk = (ulong[])dims.Clone();
				chunk[0] = Math.Max(1UL, 16384UL / tail.Aggregate(1UL, (a, b) => a * b));
				long space = H5.Check(H5.H5Screate_simple(dims.Length, dims, maxDims), "H5Screate_simple");
				long list = H5.CreateChunkedList(dims.Length, chunk);
				dataset = H5.Check(H5.H5Dcreate2(this.file, this.PathOf(name), type, space, H5.P_DEFAULT, list, H5.P_DEFAULT), "H5Dcreate2 " + name);
				H5.H5Pclose(list);
				H5.H5Sclose(space);
			}
			ulong first = start ?? dims[0];
			dims[0] = truncate ? first + count : Math.Max(dims[0], first + count);
			H5.Check(H5.H5Dset_extent(dataset, dims), "H5Dset_extent");
			Transfer(dataset, type, first, count, data, true);
			H5.H5Dclose(dataset);
		}

		/// <summary>
		/// Reads count rows from row start into data; reading no rows touches nothing.
		/// </summary>
		public void Read(string name, long type, ulong start, ulong count, void* data)
		{
			if (count == 0)
			{
				return;
			}
			long dataset = H5.Check(H5.H5Dopen2(this.file, this.PathOf(name), H5.P_DEFAULT), "H5Dopen2 " + name);
			Transfer(dataset, type, start, count, data, false);
			H5.H5Dclose(dataset);
		}

		/// <summary>
		/// Appends the text as a row of a text dataset, or with row set writes it there and ends the dataset after it.
		/// </summary>
		public void WriteText(string name, string text, ulong? row = null)
		{
			fixed (byte* utf8 = Encoding.UTF8.GetBytes(text + "\0"))
			{
				IntPtr pointer = (IntPtr)utf8;
				this.Write(name, H5.Utf8Text, new ulong[0], row, 1, &pointer, row.HasValue);
			}
		}

		public string ReadText(string name, ulong index)
		{
			IntPtr pointer;
			this.Read(name, H5.Utf8Text, index, 1, &pointer);
			sbyte* text = (sbyte*)pointer;
			int length = 0;
			while (text[length] != 0)
			{
				length++;
			}
			string result = new string(text, 0, length, Encoding.UTF8);
			H5.H5free_memory(pointer);
			return result;
		}

		/// <summary>
		/// Writes a one-dimensional attribute of count values on this group, replacing an existing one.
		/// </summary>
		public void SetAttribute(string name, long type, ulong count, void* data)
		{
			long group = H5.Check(H5.H5Gopen2(this.file, this.Path, H5.P_DEFAULT), "H5Gopen2 " + this.Path);
			if (H5.H5Aexists(group, name) > 0)
			{
				H5.Check(H5.H5Adelete(group, name), "H5Adelete " + name);
			}
			long space = H5.Check(H5.H5Screate_simple(1, new[] { count }, null), "H5Screate_simple");
			long attribute = H5.Check(H5.H5Acreate2(group, name, type, space, H5.P_DEFAULT, H5.P_DEFAULT), "H5Acreate2 " + name);
			int result = H5.H5Awrite(attribute, type, data);
			H5.H5Aclose(attribute);
			H5.H5Sclose(space);
			H5.H5Gclose(group);
			H5.Check(result, "H5Awrite " + name);
		}

		public void SetAttribute(string name, string text)
		{
			fixed (byte* utf8 = Encoding.UTF8.GetBytes(text + "\0"))
			{
				IntPtr pointer = (IntPtr)utf8;
				this.SetAttribute(name, H5.Utf8Text, 1, &pointer);
			}
		}

		public void SetAttribute(string name, long value)
		{
			this.SetAttribute(name, H5.NativeInt64, 1, &value);
		}

		/// <summary>
		/// The integer attribute, or null when the group has none of that name.
		/// </summary>
		public long? GetAttribute(string name)
		{
			long value;
			return this.GetAttribute(name, H5.NativeInt64, &value) ? value : (long?)null;
		}

		/// <summary>
		/// Reads the attribute into data; false when the group has no such attribute.
		/// </summary>
		public bool GetAttribute(string name, long type, void* data)
		{
			long group = H5.Check(H5.H5Gopen2(this.file, this.Path, H5.P_DEFAULT), "H5Gopen2 " + this.Path);
			bool exists = H5.H5Aexists(group, name) > 0;
			if (exists)
			{
				long attribute = H5.Check(H5.H5Aopen(group, name, H5.P_DEFAULT), "H5Aopen " + name);
				int result = H5.H5Aread(attribute, type, data);
				H5.H5Aclose(attribute);
				H5.Check(result, "H5Aread " + name);
			}
			H5.H5Gclose(group);
			return exists;
		}

		private static ulong[] Dims(long dataset)
		{
			long space = H5.Check(H5.H5Dget_space(dataset), "H5Dget_space");
			ulong[] dims = new ulong[H5.H5Sget_simple_extent_ndims(space)];
			H5.H5Sget_simple_extent_dims(space, dims, null);
			H5.H5Sclose(space);
			return dims;
		}

		private static void Transfer(long dataset, long type, ulong start, ulong count, void* data, bool write)
		{
			ulong[] dims = Dims(dataset);
			if (start + count > dims[0])
			{
				throw new ArgumentOutOfRangeException("start", string.Format("Rows {0} to {1} are past the {2} rows stored", start, start + count, dims[0]));
			}
			if (count == 0)
			{
				return;
			}
			ulong[] offset = new ulong[dims.Length];
			offset[0] = start;
			dims[0] = count;
			long fileSpace = H5.Check(H5.H5Dget_space(dataset), "H5Dget_space");
			H5.Check(H5.H5Sselect_hyperslab(fileSpace, H5.S_SELECT_SET, offset, null, dims, null), "H5Sselect_hyperslab");
			long memorySpace = H5.Check(H5.H5Screate_simple(dims.Length, dims, null), "H5Screate_simple");
			int result = write
				? H5.H5Dwrite(dataset, type, memorySpace, fileSpace, H5.P_DEFAULT, data)
				: H5.H5Dread(dataset, type, memorySpace, fileSpace, H5.P_DEFAULT, data);
			H5.H5Sclose(memorySpace);
			H5.H5Sclose(fileSpace);
			H5.Check(result, write ? "H5Dwrite" : "H5Dread");
		}
	}
}

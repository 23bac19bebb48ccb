/*
 * Binds the few HDF5 C functions the EMD writer calls and loads the library's predefined type ids.
 * The static constructor runs before any other member of H5 is used. It initialises the library,
 * opens the same shared object with dlopen, reads each global id through dlsym and builds a
 * variable-length UTF-8 string type. Check wraps calls inline and passes a non-negative result
 * through as its return value. CreateChunkedList combines the dataset-creation class id with
 * H5Pcreate and H5Pset_chunk.
 */
using System;
using System.Runtime.InteropServices;

namespace Rendario.EmdFileStorage
{
	/// <summary>
	/// The few functions of Debian's HDF5 library (libhdf5-103-1, 1.10: hid_t is 64-bit) that the EMD writer uses.
	/// The predefined type ids are global variables of the library, read once after H5open.
	/// </summary>
	internal static unsafe class H5
	{
		/// <summary>
		/// Both the DllImport attributes and dlopen use this one name, so the globals are read from
		/// the same library whose functions are called.
		/// </summary>
		private const string Lib = "libhdf5_serial.so.103";

		public const uint F_ACC_TRUNC = 2;
		public const int F_SCOPE_GLOBAL = 1;
		public const int S_SELECT_SET = 0;
		/// <summary>
		/// All bits set marks a maximum dimension as unlimited, so a dataset can keep growing.
		/// </summary>
		public const ulong S_UNLIMITED = ulong.MaxValue;
		/// <summary>
		/// Zero selects the library's default property list wherever a list id is taken.
		/// </summary>
		public const long P_DEFAULT = 0;

		/// <summary>
		/// These ids are set once by the static constructor and passed to the read, write and
		/// attribute calls as element types.
		/// </summary>
		public static readonly long NativeUInt8;
		public static readonly long NativeUInt16;
		public static readonly long NativeInt16;
		public static readonly long NativeInt32;
		public static readonly long NativeUInt32;
		public static readonly long NativeFloat;
		public static readonly long NativeUInt64;
		public static readonly long NativeInt64;
		public static readonly long Utf8Text;
		/// <summary>
		/// Only CreateChunkedList uses this, as the class from which dataset creation property
		/// lists are made.
		/// </summary>
		private static readonly long DatasetCreate;

		static H5()
		{
			// The global ids hold valid values only after the library is initialised, so every
			// read of them follows this call.
			Check(H5open(), "H5open");
			// Mode 2 is RTLD_NOW. Opening an already loaded object returns its handle, which dlsym
			// then searches for the global variables.
			IntPtr library = dlopen(Lib, 2);
			NativeUInt8 = Global(library, "H5T_NATIVE_UINT8_g");
			NativeUInt16 = Global(library, "H5T_NATIVE_UINT16_g");
			NativeInt16 = Global(library, "H5T_NATIVE_INT16_g");
			NativeInt32 = Global(library, "H5T_NATIVE_INT32_g");
			NativeUInt32 = Global(library, "H5T_NATIVE_UINT32_g");
			NativeFloat = Global(library, "H5T_NATIVE_FLOAT_g");
			NativeUInt64 = Global(library, "H5T_NATIVE_UINT64_g");
			NativeInt64 = Global(library, "H5T_NATIVE_INT64_g");
			DatasetCreate = Global(library, "H5P_CLS_DATASET_CREATE_ID_g");
			// Variable-length UTF-8 string, kept for the process lifetime.
			Utf8Text = Check(H5Tcopy(Global(library, "H5T_C_S1_g")), "H5Tcopy");
			// Size all ones is the library's variable-length marker, passed as size_t through
			// UIntPtr.
			Check(H5Tset_size(Utf8Text, new UIntPtr(ulong.MaxValue)), "H5Tset_size");
			// Character set 1 is UTF-8, so text is stored as UTF-8 rather than ASCII.
			Check(H5Tset_cset(Utf8Text, 1), "H5Tset_cset");
		}

		/// <summary>
		/// Reads the 64-bit id stored at the global variable's address; a missing symbol throws
		/// instead of dereferencing a null pointer.
		/// </summary>
		private static long Global(IntPtr library, string name)
		{
			IntPtr address = dlsym(library, name);
			if (address == IntPtr.Zero)
			{
				throw new DllNotFoundException(string.Format("{0} not found in {1}", name, Lib));
			}
			return *(long*)address;
		}

		/// <summary>
		/// Throws when an HDF5 call reports failure (a negative result).
		/// </summary>
		public static long Check(long result, string call)
		{
			// HDF5 reports failure as a negative value. Zero and positive ids pass through, and
			// int results widen to long.
			if (result < 0)
			{
				throw new InvalidOperationException(string.Format("HDF5 call {0} failed", call));
			}
			return result;
		}

		/// <summary>
		/// Chunked layout is the layout HDF5 accepts for datasets with an unlimited dimension; rank
		/// must equal the length of chunk. The list is returned open.
		/// </summary>
		public static long CreateChunkedList(int rank, ulong[] chunk)
		{
			long list = Check(H5Pcreate(DatasetCreate), "H5Pcreate");
			Check(H5Pset_chunk(list, rank, chunk), "H5Pset_chunk");
			return list;
		}

		/// <summary>
		/// These are used only by the static constructor to reach the library's global variables.
		/// </summary>
		[DllImport("libdl.so.2")] private static extern IntPtr dlopen(string file, int mode);
		[DllImport("libdl.so.2")] private static extern IntPtr dlsym(IntPtr handle, string name);

		[DllImport(Lib)] public static extern int H5open();
		[DllImport(Lib)] public static extern int H5free_memory(IntPtr memory);
		[DllImport(Lib)] public static extern long H5Fcreate(string name, uint flags, long createList, long accessList);
		[DllImport(Lib)] public static extern int H5Fflush(long file, int scope);
		[DllImport(Lib)] public static extern int H5Fclose(long file);
		[DllImport(Lib)] public static extern long H5Gcreate2(long location, string name, long linkList, long createList, long accessList);
		[DllImport(Lib)] public static extern long H5Gopen2(long location, string name, long accessList);
		[DllImport(Lib)] public static extern int H5Gclose(long group);
		[DllImport(Lib)] public static extern int H5Lexists(long location, string name, long accessList);
		[DllImport(Lib)] public static extern long H5Screate_simple(int rank, ulong[] dims, ulong[] maxDims);
		[DllImport(Lib)] public static extern int H5Sselect_hyperslab(long space, int operation, ulong[] start, ulong[] stride, ulong[] count, ulong[] block);
		[DllImport(Lib)] public static extern int H5Sget_simple_extent_dims(long space, [Out] ulong[] dims, [Out] ulong[] maxDims);
		[DllImport(Lib)] public static extern int H5Sget_simple_extent_ndims(long space);
		[DllImport(Lib)] public static extern int H5Sclose(long space);
		[DllImport(Lib)] private static extern long H5Pcreate(long listClass);
		[DllImport(Lib)] private static extern int H5Pset_chunk(long list, int rank, ulong[] dims);
		[DllImport(Lib)] public static extern int H5Pclose(long list);
		[DllImport(Lib)] public static extern long H5Dcreate2(long location, string name, long type, long space, long linkList, long createList, long accessList);
		[DllImport(Lib)] public static extern long H5Dopen2(long location, string name, long accessList);
		/// <summary>
		/// The memory type must describe the buffer's element layout, because the library converts
		/// from it to the dataset's stored type.
		/// </summary>
		[DllImport(Lib)] public static extern int H5Dwrite(long dataset, long memoryType, long memorySpace, long fileSpace, long transferList, void* buffer);
		[DllImport(Lib)] public static extern int H5Dread(long dataset, long memoryType, long memorySpace, long fileSpace, long transferList, void* buffer);
		[DllImport(Lib)] public static extern int H5Dset_extent(long dataset, ulong[] size);
		[DllImport(Lib)] public static extern long H5Dget_space(long dataset);
		[DllImport(Lib)] public static extern int H5Dclose(long dataset);
		[DllImport(Lib)] public static extern long H5Acreate2(long location, string name, long type, long space, long createList, long accessList);
		[DllImport(Lib)] public static extern long H5Aopen(long location, string name, long accessList);
		[DllImport(Lib)] public static extern int H5Aexists(long location, string name);
		[DllImport(Lib)] public static extern int H5Adelete(long location, string name);
		[DllImport(Lib)] public static extern int H5Awrite(long attribute, long type, void* buffer);
		[DllImport(Lib)] public static extern int H5Aread(long attribute, long type, void* buffer);
		[DllImport(Lib)] public static extern int H5Aclose(long attribute);
		[DllImport(Lib)] private static extern long H5Tcopy(long type);
		[DllImport(Lib)] private static extern int H5Tset_size(long type, UIntPtr size);
		[DllImport(Lib)] private static extern int H5Tset_cset(long type, int characterSet);
	}
}

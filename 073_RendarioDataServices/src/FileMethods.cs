using System;
using System.Collections.Generic;
using System.Linq;
using Rendario.DataServices.Types;
using System.Globalization;
using System.Xml.XPath;
using System.IO;

namespace Rendario.DataServices
{
	/// <summary>
	/// Methods that do not have the concept of a "get one" and "get a list" version.
	/// ex: GetFile(id) and GetFiles(List<id>
	/// Whereas things like: GetDsFilesOfActivityExecution are kept here
	/// </summary>
	public class FileMethods
	{
		private readonly Service service;
		/// <summary>
		/// This is a const to we can override it in no error scenarios
		/// </summary>
		public const string InvalidFileCharacterDefaultSubstitute = "_";

		internal FileMethods(Service svc)
		{
			this.service = svc;
		}

		/// <summary>
		/// Will not replace if a file with the same name exists in the folder
		/// Will not attach to a AE
		/// </summary>
		/// <param name="dsFile"></param>
		public void SaveFile(DsFile dsFile)
		{
			SaveFile(dsFile, null, null, false, null);
		}

		/// <summary>
		/// Will not attach to a AE
		/// </summary>
		/// <param name="dsFile"></param>
		/// <param name="replaceIfExists">if true, will overwrite file if there is one with the same name in the same folder</param>
		public void SaveFile(DsFile dsFile, bool replaceIfExists)
		{
			SaveFile(dsFile, null, null, replaceIfExists, null);
		}

		public void SaveFile(DsFile dsFile, ActivityExecution activityExecution)
		{
			// This overload requires an activity execution. The full overload accepts null and
			// then saves without attaching.
			if (activityExecution == null) throw new DSArgumentException("activityExecution cannot be null");
			SaveFile(dsFile, activityExecution, null, false, null);
		}

		public void SaveFile(DsFile dsFile, ActivityExecution activityExecution, DSID attachToElementID)
		{
			SaveFile(dsFile, activityExecution, attachToElementID, false, null);
		}

		public void SaveFile(DsFile dsFile, ActivityExecution activityExecution, DSID attachToElementID, bool replaceIfExists)
		{
			SaveFile(dsFile, activityExecution, attachToElementID, replaceIfExists, null);
		}

		public void SaveFile(DsFile dsFile, ActivityExecution activityExecution, DSID attachToElementID, bool replaceIfExists, string subfolder)
		{
			// Either the bytes or an already-set Filepath must be present. A file with only a path
			// is saved by reference.
			if (dsFile.binaryData == null || dsFile.binaryData.Length == 0)
			{
				if (string.IsNullOrEmpty(dsFile.Filepath))
					// only if no one has set the filepath to a value, that we don't know how to get.
					throw new DSArgumentException("dsFile.BinaryData must have data, or Filepath must be set");
			}
			// A null DSID on the activity execution passes this check. Only an explicit Empty
			// value is rejected.
			if (activityExecution != null && activityExecution.DSID != null && activityExecution.DSID.Value == DSID.Empty.Value)
			{
				throw new DSArgumentException("activityExecution.DSID does not have a valid value.");
			}
			if (dsFile.FileType == FileType.Unknown && string.IsNullOrEmpty(dsFile.FileExtension))
				throw new DSArgumentException("dsFile must have either a Type or Extension.");
			// A file whose own DSID and metadata DSID are both set is treated as already saved.
			// Metadata is checked here only when the file has a DSID and Metadata is present.
			if (!DSID.IsNullOrEmpty(dsFile.DSID) && dsFile.Metadata != null && !DSID.IsNullOrEmpty(dsFile.Metadata.DSID))
				throw new DSArgumentException("Metadata has already been saved for this file.");

			DSID activityExecutionID = activityExecution != null ? activityExecution.DSID : null;
			SaveFileMethodArgs methodArgs = new SaveFileMethodArgs() { ReplaceIfExists = replaceIfExists, Subfolder = subfolder };
			byte[] fileBinaryDataWeAreNotSaving = null;
			// When the service runs in-process, the bytes are written straight to the results
			// folder and kept out of the service call. This happens only if no RelativeFilepath
			// has been chosen yet.
			if (dsFile.binaryData != null && service.IsLocal && string.IsNullOrWhiteSpace(dsFile.RelativeFilepath))
			{
				dsFile.SaveFileToDisk(service.SystemMethods.GetDefaultResultsPath(), subfolder);
				// The bytes are held here so they can be restored on the DsFile after the save.
				// Callers get their object back with binaryData still filled in.
				fileBinaryDataWeAreNotSaving = dsFile.binaryData;
				dsFile.binaryData = null; // no need to send the file data over the wire to the server since we already saved it to disk.
			}

			// A thumbnail with bytes is detached before the file save, so SaveFile_v2 does not
			// carry it. It is then saved through SaveThumbnail under the file's new DSID.
			if (dsFile._dsThumbnail != null && dsFile._dsThumbnail.BinaryData != null && dsFile._dsThumbnail.BinaryData.Length > 0)
			{
				// we do not want to send the binary data to the SaveFile method, we will send it to the SaveThumbnail method.
				DsThumbnail thumb = dsFile._dsThumbnail;
				dsFile._dsThumbnail = null;
				SaveFileReturnVals ret = (SaveFileReturnVals)ServiceHelper.ExecServiceMethodWithReturnVal(delegate()
				{
					return this.service.ServiceProxy.SaveFile_v2(dsFile, activityExecutionID, attachToElementID, service.SessionHandle, methodArgs);
				}, this.service);
				// The ID returned by the service replaces any DSID the caller set. Later steps,
				// such as the thumbnail path, are based on this returned ID.
				dsFile.DSID = ret.ElementID;
				if (!DSID.IsNullOrEmpty(ret.MetadataID))
				{
					if (dsFile.Metadata == null)
						dsFile.Metadata = new DsMetadata();
					dsFile.Metadata.DSID = ret.MetadataID;
					dsFile.Metadata.CacheFilePath = ret.MetadataCacheFilePath;
				}
				dsFile.IsDirty = false;

				byte[] thumbnailData = null;
				if (service.IsLocal)
				{
					// use the dsFile, because if the caller of SaveFile left DSID null, we have just set it to the SaveFileReturnVals.ElementID that was generated for us; so it is better to base the file save paths on that ID, over the ActivityExecutionID; because we don't know which one was intended
					thumb.SaveFileToDisk(service.SystemMethods.GetDefaultResultsPath(), dsFile.DSID, subfolder);
					thumbnailData = thumb.BinaryData;
					thumb.BinaryData = null; // no need to send over the wire, it's saved now
				}

				thumb.DSID = (DSID)ServiceHelper.ExecServiceMethodWithReturnVal(delegate()
				{
					return this.service.ServiceProxy.SaveThumbnail(thumb, dsFile.DSID, service.SessionHandle, methodArgs);
				}, this.service);
				thumb.IsDirty = false;
				// A null here means the bytes were removed before the call because the thumbnail
				// was already on disk. In that case the saved copy is put back.
				if (thumb.BinaryData == null)
				{
					// put it back since SaveFiletoDisk only set the file path, not the bits
					thumb.BinaryData = thumbnailData;
				}
				// The thumbnail is reattached so the caller's DsFile looks as it did before the
				// save, now with IDs filled in.
				dsFile._dsThumbnail = thumb;
			}
			else
			{
				SaveFileReturnVals ret = (SaveFileReturnVals)ServiceHelper.ExecServiceMethodWithReturnVal(delegate()
					{
						return this.service.ServiceProxy.SaveFile_v2(dsFile, activityExecutionID, attachToElementID, service.SessionHandle, methodArgs);
					}, this.service);
				dsFile.DSID = ret.ElementID;
				if (DSID.IsNullOrEmpty(ret.MetadataID) == false)
				{
					// This branch tolerates a null Metadata and creates one when the service
					// reports a metadata record. The thumbnail branch above does the same.
					if (dsFile.Metadata == null)
						dsFile.Metadata = new DsMetadata();
					dsFile.Metadata.DSID = ret.MetadataID;
					dsFile.Metadata.CacheFilePath = ret.MetadataCacheFilePath;
				}
				dsFile.IsDirty = false;
			}
			// binaryData is restored only when it was removed for the local save. If it was sent
			// over the wire, it is left untouched.
			if (dsFile.binaryData == null)
			{
				// whether we saved it to disk or save it through the service, put the file data back if we had it here.
				dsFile.binaryData = fileBinaryDataWeAreNotSaving;
			}
		}

		/// <summary>
		/// Allows caller to save a .TEM.LINK file to the Framework. The linked entities will be added to either a Project or a Experiment.
		/// No transactional integrity. Caller must DeleteGroupSubtree() if SaveTemLink() files.
		/// </summary>
		/// <param name="filePath">Path of the file on disk. NOT an ftp spec</param>
		public DSID SaveTemLinkFile(string filePath)
		{
			if (string.IsNullOrEmpty(filePath)) throw new DSArgumentException("filePath cannot be null or empty.");

			// The whole link file is read as text on the client and sent as XML. The path goes
			// along only as an argument.
			using (StreamReader sr = new StreamReader(filePath))
			{
				string fileContent = sr.ReadToEnd();
				SaveTemLinkXmlMethodArgs methodArgs = new SaveTemLinkXmlMethodArgs() { FilePath = filePath };

				return (DSID)ServiceHelper.ExecServiceMethodWithReturnVal(delegate()
				{
					return service.ServiceProxy.SaveTemLinkXml(fileContent, service.SessionHandle, methodArgs);
				}, service);
			}
		}

		public DsFile GetFile(DSID fileID)
		{
			return GetFile(fileID, false, false);
		}

		public DsFile GetFile(DSID fileID, bool includeThumbnail)
		{
			return GetFile(fileID, includeThumbnail, false);
		}

		public DsFile GetFile(DSID fileID, bool includeThumbnail, bool latestVersion)
		{
			// The default is to exclude binary data. Callers fetch the bytes afterwards with
			// SetFileBinaryData or GetFileBinaryData.
			return GetFile(fileID, includeThumbnail, latestVersion, true);
		}

		public DsFile GetFile(DSID fileID, bool includeThumbnail, bool latestVersion, bool excludeBinaryData)
		{
			return GetFile(fileID, includeThumbnail, latestVersion, excludeBinaryData, null);
		}

		/// <summary>
		/// </summary>
		/// <param name="fileID"></param>
		/// <param name="filterByAgentID">the Agent currently executing this method</param>
		/// <returns>null if not found, or not on the dataset with that agent.</returns>
		public DsFile GetFile(DSID fileID, DSID filterByAgentID)
		{
			return GetFile(fileID, false, false, filterByAgentID);
		}

		public DsFile GetFile(DSID fileID, bool includeThumbnail, bool latestVersion, DSID filterByAgentID)
		{
			return GetFile(fileID, includeThumbnail, latestVersion, true, filterByAgentID);
		}

		public DsFile GetFile(DSID fileID, bool includeThumbnail, bool latestVersion, bool excludeBinaryData, DSID filterByAgentID)
		{
			// A null or empty agent ID means no agent filter is sent at all.
			MethodArgs args = DSID.IsNullOrEmpty(filterByAgentID) ? null : new MethodArgs() { FilterByAgentID = filterByAgentID.Value };

			DsFile dsFile = (DsFile)ServiceHelper.ExecServiceMethodWithReturnVal(delegate()
			{
				return this.service.ServiceProxy.GetFile(fileID, includeThumbnail, latestVersion, excludeBinaryData, args);
			}, service);
			// For a local service, thumbnail bytes are kept on disk, not in the returned object,
			// so they are loaded here. Nothing is loaded when the file or its thumbnail is
			// missing.
			if (service.IsLocal)
			{
				if (includeThumbnail && dsFile != null && dsFile._dsThumbnail != null)
				{
					// thumbnails hold links to the images on disk. the checkout function above cannot tell that some binary data is supposed to be on disk, since the IsRemoteClient flag is null/false.
					dsFile._dsThumbnail.GetFileFromDisk();
				}
			}
			return dsFile;
		}

		/// <summary>
		/// Will get file with specified filename
		/// </summary>
		/// <param name="filepath">can be a partial path (not include the drive letter, up to the share folder)</param>
		/// <param name="includeThumbnail"></param>
		/// <param name="excludeBinaryData"></param>
		/// <returns></returns>
		public DsFile GetFile_ByFilepath(string filepath, bool includeThumbnail, bool excludeBinaryData)
		{
			return GetFile_ByFilepath(filepath, includeThumbnail, excludeBinaryData, null);
		}

		/// <summary>
		/// Will get file with specified filename
		/// </summary>
		/// <param name="filepath">can be a partial path (not include the drive letter, up to the share folder)</param>
		/// <param name="includeThumbnail"></param>
		/// <param name="excludeBinaryData"></param>
		/// <param name="filterByAgentID">the Agent currently executing this method</param>
		/// <returns>null if not found, or not on the dataset with that agent.</returns>
		public DsFile GetFile_ByFilepath(string filepath, bool includeThumbnail, bool excludeBinaryData, DSID filterByAgentID)
		{
			MethodArgs args = DSID.IsNullOrEmpty(filterByAgentID) ? null : new MethodArgs() { FilterByAgentID = filterByAgentID.Value };

			return (DsFile)ServiceHelper.ExecServiceMethodWithReturnVal(delegate()
			{
				return this.service.ServiceProxy.GetFile_ByFilepath(filepath, includeThumbnail, excludeBinaryData, args);
			}, service);
		}

		public List<DsFile> GetDsFilesByElement(Element element, DSID filterByAgentID)
		{
			return GetDsFilesByElement(element.DSID, filterByAgentID);
		}

		public List<DsFile> GetDsFilesByElement(DSID elementID, DSID filterByAgentID)
		{
			// This checks only for null, unlike the IsNullOrEmpty checks elsewhere. An empty agent
			// ID is still sent as a filter.
			MethodArgs args = filterByAgentID == null ? null : new MethodArgs() { FilterByAgentID = filterByAgentID.Value };

			// One service call finds the element's type. A second call then lists files for it.
			// Only activity executions and element groups are handled.
			ElementType elementType = (ElementType)ServiceHelper.ExecServiceMethodWithReturnVal(delegate() { return service.ServiceProxy.GetElementType(elementID, args); }, service);
			switch (elementType)
			{
				case ElementType.ActivityExecution:
					// The activity execution branch does not pass the agent filter on.
					return GetDsFilesByActivityExecutionSubtree(elementID);

				case ElementType.ElementGroup:
					return GetDsFilesByElementGroupID(elementID, false, false, filterByAgentID);

				default:
					throw new DSNotImplementedException(String.Format("GetDsFilesBy{0} is not implemented", elementType));
			}
		}

		/// <summary>
		/// Get Files for just this AE. Do not include related images.
		/// </summary>
		/// <param name="activityExecution"></param>
		/// <returns></returns>
		public List<DsFile> GetDsFilesOfActivityExecution(ActivityExecution activityExecution)
		{
			// A depth of 0 limits the listing to the activity execution itself. The subtree
			// overloads pass -1 for the whole subtree.
			return GetDsFilesByActivityExecutionSubtree(activityExecution, false, false, 0);
		}

		/// <summary>
		/// Get Files for just this AE. Do not include related images.
		/// </summary>
		/// <param name="activityExecutionID"></param>
		/// <returns></returns>
		public List<DsFile> GetDsFilesOfActivityExecution(DSID activityExecutionID)
		{
			return GetDsFilesByActivityExecutionSubtree(activityExecutionID, false, false, 0);
		}

		public List<DsFile> GetDsFilesByActivityExecutionSubtree(ActivityExecution activityExecution)
		{
			return GetDsFilesByActivityExecutionSubtree(activityExecution, false, false, -1);
		}
		/// <summary>
		/// Get Files for AE and the subtree below it. Do not include related images.
		/// </summary>
		/// <param name="activityExecutionID"></param>
		/// <returns></returns>
		public List<DsFile> GetDsFilesByActivityExecutionSubtree(DSID activityExecutionID)
		{
			return GetDsFilesByActivityExecutionSubtree(activityExecutionID, false, false, -1);
		}

		public List<DsFile> GetDsFilesByActivityExecutionSubtree(ActivityExecution activityExecution, bool includeSoftDeleted, bool includeThumbnail, int maxRecursionDepth)
		{
			return GetDsFilesByActivityExecutionSubtree(activityExecution.DSID, includeSoftDeleted, includeThumbnail, maxRecursionDepth);
		}

		public List<DsFile> GetDsFilesByActivityExecutionSubtree(DSID activityExecutionID, bool includeSoftDeleted, bool includeThumbnail, int maxRecursionDepth)
		{
			return (List<DsFile>)ServiceHelper.ExecServiceMethodWithReturnVal(delegate()
			{
				return this.service.ServiceProxy.GetDsFilesByActivityExecutionSubtree(activityExecutionID, includeSoftDeleted, includeThumbnail, maxRecursionDepth);
			}, service);
		}

		/// <summary>
		/// Will return all files attached to elements in the tree under the given elementgroup
		/// </summary>
		/// <param name="elementGroupID"></param>
		/// <param name="includeSoftDeleted"></param>
		/// <param name="includeThumbnail"></param>
		/// <param name="filterByAgentID">the Agent currently executing this method</param>
		/// <returns></returns>
		public List<DsFile> GetDsFilesByElementGroupID(DSID elementGroupID, bool includeSoftDeleted, bool includeThumbnail, DSID filterByAgentID)
		{
			MethodArgs args = filterByAgentID == null ? null : new MethodArgs() { FilterByAgentID = filterByAgentID.Value };

			return (List<DsFile>)ServiceHelper.ExecServiceMethodWithReturnVal(delegate()
			{
				return this.service.ServiceProxy.GetDsFilesByElementGroupID(elementGroupID, includeSoftDeleted, includeThumbnail, args);
			}, service);
		}

		/// <summary>
		/// Fetch the binary data for the specified file and set the DsFile.binaryData property
		/// </summary>
		/// <param name="file"></param>
		public void SetFileBinaryData(DsFile file)
		{
			// Local services read the bytes straight from the stored path. Remote clients download
			// them through the service.
			if (service.IsLocal)
				file.binaryData = TypeUtils.GetFileDataFromDisk(file.filepath);
			else
				file.binaryData = (byte[])ServiceHelper.ExecServiceMethodWithReturnVal(delegate()
				{
					return this.service.ServiceProxy.GetFileBinaryData(file.DSID, null);
				}, service);
			// Checksums are cleared because they may not match the freshly loaded bytes.
			file.Md5Checksum = null;
			file.Sha1Checksum = null;
		}


		/// <summary>
		/// Fetch the binary data for the specified file and return it. Does not change the file itself
		/// </summary>
		/// <param name="file"></param>
		public byte[] GetFileBinaryData(DsThumbnail file)
		{
			byte[] fileData;
			if (service.IsLocal)
				fileData = TypeUtils.GetFileDataFromDisk(file.FilePath);
			else
				fileData = (byte[])ServiceHelper.ExecServiceMethodWithReturnVal(delegate()
				{
					return this.service.ServiceProxy.GetFileBinaryData(file.DSID, null);
				}, service);
			return fileData;
		}

		/// <summary>
		/// Fetch the binary data for the specified file and return it. Does not change the file itself
		/// </summary>
		/// <param name="file"></param>
		public byte[] GetFileBinaryData(DsFile file)
		{
			byte[] fileData;
			if (service.IsLocal)
				fileData = TypeUtils.GetFileDataFromDisk(file.Filepath);
			else
				fileData = (byte[])ServiceHelper.ExecServiceMethodWithReturnVal(delegate()
				{
					return this.service.ServiceProxy.GetFileBinaryData(file.DSID, null);
				}, service);
			return fileData;
		}

		public DsFile.FileContext GetDsFileContext(DSID fileID)
		{
			return (DsFile.FileContext)ServiceHelper.ExecServiceMethodWithReturnVal(delegate() { return this.service.ServiceProxy.GetDsFileContext(fileID, null); }, this.service);
		}

		/// <summary>
		/// Will tell the caller if the file exists anywhere (online, nearline, archive)
		/// or if the file has no bits held anywhere (doesn't exist)
		/// </summary>
		/// <param name="fileID"></param>
		/// <param name="filepath"></param>
		/// <param name="filterByAgentID">the Agent currently executing this method</param>
		/// <returns></returns>
		public FileBinaryDataStatus GetFileBinaryDataStatus(DSID fileID, string filepath, DSID filterByAgentID)
		{
			MethodArgs args = filterByAgentID == null ? null : new MethodArgs() { FilterByAgentID = filterByAgentID.Value };

			return (FileBinaryDataStatus)ServiceHelper.ExecServiceMethodWithReturnVal(delegate()
			{
				return this.service.ServiceProxy.GetFileBinaryDataStatus(fileID, filepath, args);
			}, service);
		}

		/// <summary>
		/// GetFileMetrology
		/// </summary>
		/// <param name="file">file</param>
		/// <param name="filterVisibleOnly">should only visible metrology be returned</param>
		/// <param name="filterByAgentID">the Agent currently executing this method</param>
		/// <returns></returns>
		public List<MetrologySessionActivityExecution> GetDsFileMetrology(DsFile file, bool filterVisibleOnly, DSID filterByAgentID)
		{
			return GetDsFileMetrology(file.DSID, filterVisibleOnly, filterByAgentID);
		}

		/// <summary>
		/// GetFileMetrology
		/// </summary>
		/// <param name="fileID">file ID</param>
		/// <param name="filterVisibleOnly">should only visible metrology be returned</param>
		/// <param name="filterByAgentID">the Agent currently executing this method</param>
		/// <returns></returns>
		public List<MetrologySessionActivityExecution> GetDsFileMetrology(DSID fileID, bool filterVisibleOnly, DSID filterByAgentID)
		{
			MethodArgs args = filterByAgentID == null ? null : new MethodArgs() { FilterByAgentID = filterByAgentID.Value };

			return (List<MetrologySessionActivityExecution>)ServiceHelper.ExecServiceMethodWithReturnVal(delegate()
			{
				return service.ServiceProxy.GetMetrologyByFileID(fileID, filterVisibleOnly, args);
			}, service);
		}


		/// <summary>
		/// Will find the file in the framework database with the specified filepath if there is one, then set the ID
		/// Will whack all versions of the file. There is no undo.
		/// </summary>
		/// <param name="filepath">path="Server:Filename\Filename.ext" or partial path on Server\ on absolute path "c:\filepath"</param>
		public void DeleteFile(string filepath)
		{
			// lookup the ID 
			DsFile dsFile = GetFile_ByFilepath(filepath, false, true);
			// A missing record or one without an ID is ignored quietly, so deleting an unknown
			// path does nothing.
			if (dsFile != null && DSID.IsNullOrEmpty(dsFile.DSID) == false)
				DeleteFile(dsFile.DSID);
		}

		public void DeleteFile(DSID fileID)
		{
			// The defaults are a hard delete that also removes child records and physical files.
			// Physical file errors are not ignored.
			DeleteFile(fileID, true, true, false, false);
		}

		public void DeleteFile(DsFile dsFile)
		{
			DeleteFile(dsFile, true, true, false, false);
		}

		public void DeleteFile(DSID fileID, bool hardDelete, bool deleteChildRecords)
		{
			DeleteFile(fileID, hardDelete, deleteChildRecords, false, false);
		}

		public void DeleteFile(DsFile dsFile, bool hardDelete, bool deleteChildRecords)
		{
			DeleteFile(dsFile, hardDelete, deleteChildRecords, false, false);
		}

		/// <summary>
		/// Deletes specified DsFile and optionally child objects (Metadata file and DsThumbnail)
		/// 
		/// !!!!! if deleting locally (the framework is on the same webserver) and ignorePhysicalFileDeleteError is false !!!!!
		/// !!!!! and you get a DSPhysicalFileDeletionFailedException, you should cleanup the file with something like this: !!!!!
		/// !!!!! TypeUtils.DeleteFileFromDisk(ex.DSFileInformation.Filepath, ex.DSFileInformation.MethodArgs);             !!!!!
		/// !!!!! TypeUtils.DeleteFileFromDisk(ex.DSFileInformation.MetadataCacheFilePath, ex.DSFileInformation.Args);     !!!!!
		/// 
		/// </summary>
		/// <param name="fileID"></param>
		/// <param name="hardDelete"></param>
		/// <param name="deleteChildRecords">If true, will perform deletion of physical files AND
		///		delete child DataRecords (Metadata and Thumbnail).  If false, no physical file or child data 
		///		record deletion will occur.  Default is true.
		/// </param>
		/// 
		/// <param name="deleteRelatedLocations">
		///		Not used.
		/// </param>
		/// <param name="ignorePhysicalFileDeleteError">
		///		If false, throws exception if there was a problem deleting files.  If true,
		///		exception will not be thrown if a problem occurred deleting files.
		///	</param>
		/// <exception cref="DSPhysicalFileDeletionFailedException">
		/// </exception>
		public void DeleteFile(DSID fileID, bool hardDelete, bool deleteChildRecords, bool deleteRelatedLocations, bool ignorePhysicalFileDeleteError)
		{
			doDeleteFile(fileID, hardDelete, deleteChildRecords, ignorePhysicalFileDeleteError, false, null);
		}

		/// <summary>
		/// Deletes specified DsFile and optionally child objects (Metadata file and DsThumbnail)
		/// 
		/// !!!!! if deleting locally (the framework is on the same webserver) and ignorePhysicalFileDeleteError is false !!!!!
		/// !!!!! and you get a DSPhysicalFileDeletionFailedException, you should cleanup the file with something like this: !!!!!
		/// !!!!! TypeUtils.DeleteFileFromDisk(ex.DSFileInformation.Filepath, ex.DSFileInformation.MethodArgs);             !!!!!
		/// !!!!! TypeUtils.DeleteFileFromDisk(ex.DSFileInformation.MetadataCacheFilePath, ex.DSFileInformation.Args);     !!!!!
		/// 
		/// </summary>
		/// <param name="fileID"></param>
		/// <param name="hardDelete"></param>
		/// <param name="deleteChildRecords">If true, will perform deletion of physical files AND
		///		delete child DataRecords (Metadata and Thumbnail).  If false, no physical file or child data 
		///		record deletion will occur.  Default is true.
		/// </param>
		/// <param name="deleteRelatedLocations">
		///		Not used.
		/// </param>
		/// <param name="ignorePhysicalFileDeleteError">
		///		If false, throws exception if there was a problem deleting files.  If true,
		///		exception will not be thrown if a problem occured deleting files.
		///	</param>
		/// <param name="filterByAgentID">the Agent currently executing this method</param>
		/// <exception cref="DSPhysicalFileDeletionFailedException">
		/// </exception>
		public void DeleteFile(DSID fileID, bool hardDelete, bool deleteChildRecords, bool deleteRelatedLocations, bool ignorePhysicalFileDeleteError, DSID filterByAgentID)
		{
			doDeleteFile(fileID, hardDelete, deleteChildRecords, ignorePhysicalFileDeleteError, false, filterByAgentID);
		}

		/// <summary>
		/// Deletes specified DsFile and optionally child objects (Metadata file and DsThumbnail)
		/// 
		/// !!!!! if deleting locally (the framework is on the same webserver) and ignorePhysicalFileDeleteError is false !!!!!
		/// !!!!! and you get a DSPhysicalFileDeletionFailedException, you should cleanup the file with something like this: !!!!!
		/// !!!!! TypeUtils.DeleteFileFromDisk(ex.DSFileInformation.Filepath, ex.DSFileInformation.MethodArgs);             !!!!!
		/// !!!!! TypeUtils.DeleteFileFromDisk(ex.DSFileInformation.MetadataCacheFilePath, ex.DSFileInformation.Args);     !!!!!
		/// 
		/// </summary>
		/// <param name="dsFile"></param>
		/// <param name="hardDelete"></param>
		/// <param name="deleteChildRecords">If true, will perform deletion of physical files AND
		///		delete child DataRecords (Metadata and Thumbnail).  If false, no physical file or child data 
		///		record deletion will occur.  Default is true.
		/// </param>
		/// 
		/// <param name="deleteRelatedLocations">
		///		Not used.
		/// </param>
		/// <param name="ignorePhysicalFileDeleteError">
		///		If false, throws exception if there was a problem deleting files.  If true,
		///		exception will not be thrown if a problem occured deleting files.
		///	</param>
		/// <exception cref="DSPhysicalFileDeletionFailedException">
		/// </exception>
		public void DeleteFile(DsFile dsFile, bool hardDelete, bool deleteChildRecords, bool deleteRelatedLocations, bool ignorePhysicalFileDeleteError)
		{
			doDeleteFile(dsFile, hardDelete, deleteChildRecords, ignorePhysicalFileDeleteError, false, null);
		}

		/// <summary>
		/// This will delete the specified file from the database, but not anything else (metadata, thumbnail, physical files)
		/// </summary>
		/// <param name="fileID"></param>
		public void DeleteFileDbData(DSID fileID)
		{
			// skipPhysicalFile is true, so the file is not loaded first and no disk files are
			// touched. Only the database record is deleted.
			doDeleteFile(fileID, true, true, false, true, null);
		}

		/// <summary>
		/// This will delete the specified file from the database, but not anything else (metadata, thumbnail, physical files)
		/// </summary>
		/// <param name="fileID"></param>
		public void DeleteFileDbData(DsFile dsFile)
		{
			doDeleteFile(dsFile.DSID, true, true, false, true, null);
		}

		/// <summary>
		/// This will delete the specified file from the database, but not anything else (metadata, thumbnail, physical files)
		/// </summary>
		/// <param name="fileID"></param>
		/// <param name="hardDelete"></param>
		/// <param name="deleteChildRecords"></param>
		public void DeleteFileDbData(DSID fileID, bool hardDelete, bool deleteChildRecords)
		{
			doDeleteFile(fileID, hardDelete, deleteChildRecords, false, true, null);
		}

		/// <summary>
		/// This will delete the specified file from the database, but not anything else (metadata, thumbnail, physical files)
		/// </summary>
		/// <param name="dsFile"></param>
		/// <param name="hardDelete"></param>
		/// <param name="deleteChildRecords"></param>
		public void DeleteFileDbData(DsFile dsFile, bool hardDelete, bool deleteChildRecords)
		{
			doDeleteFile(dsFile.DSID, hardDelete, deleteChildRecords, false, true, null);
		}

		private void doDeleteFile(DSID fileID, bool hardDelete, bool deleteChildRecords, bool ignorePhysicalFileDeleteError, bool skipPhysicalFile, DSID filterByAgentID)
		{
			if (DSID.IsNullOrEmpty(fileID)) throw new DSArgumentException("DSID must contain a valid ID.");
			// With skipPhysicalFile true, a bare DsFile carrying just the ID is enough, because
			// DeleteElement only needs the DSID.
			DsFile dsFile = new DsFile();
			if (skipPhysicalFile == false)
			{
				dsFile = GetFile(fileID, filterByAgentID);
				// A file that is not found, or that is hidden from this agent, is treated as
				// already deleted.
				if (dsFile == null) return;
			}
			else
			{
				dsFile.DSID = fileID;
			}
			doDeleteFile(dsFile, hardDelete, deleteChildRecords, ignorePhysicalFileDeleteError, skipPhysicalFile, filterByAgentID);
		}

		private void doDeleteFile(DsFile dsFile, bool hardDelete, bool deleteChildRecords, bool ignorePhysicalFileDeleteError, bool skipPhysicalFile, DSID filterByAgentID)
		{
			if (dsFile == null) throw new DSArgumentException("dsFile cannot be null.");
			if (DSID.IsNullOrEmpty(dsFile.DSID)) throw new DSArgumentException("DSID must have a valid value.");
			// These flags tell the server which physical deletes it still has to do. The client
			// turns them on below for each file it has already removed itself.
			DeleteElementMethodArgs args = new DeleteElementMethodArgs()
			{
				SkipDeletePhysicalFiles = skipPhysicalFile,
				SkipDeleteThumbnailPhysicalFiles = skipPhysicalFile,
				DeleteChildRecords = deleteChildRecords
			};
			if (skipPhysicalFile == false)
			{
				#region delete file
				if (!string.IsNullOrEmpty(dsFile.Filepath))
				{
					var fpType = dsFile.GetFileProtocolType();
					// Only a local service or a UNC path lets this client reach the file itself.
					// Otherwise the server is left to delete it, because SkipDeletePhysicalFiles
					// stays as set.
					if (this.service.IsLocal || fpType == FileProtocolType.UNC) // check if the filepath is a locak or a unc path, if we are remote
					{
						try
						{
							// A LocalVolume path never has its disk error ignored. For UNC and
							// other paths the caller's ignorePhysicalFileDeleteError flag decides.
							args.IgnorePhysicalFileDeleteError = fpType == FileProtocolType.LocalVolume ? false : ignorePhysicalFileDeleteError;
							TypeUtils.DeleteFileFromDisk(dsFile.filepath, args);
							// Once the client has deleted the file, this stops the server from
							// trying to delete the same physical file again in DeleteElement.
							args.SkipDeletePhysicalFiles = true;
							// No error trapping here as an error occurring when 
							// deleting physical files should never prevent DsFile from being deleted
						}
						catch
						{
							// A failure on a LocalVolume path is swallowed here, so the database
							// delete below still runs. Other path types rethrow unless the caller
							// asked for errors to be ignored.
							if (fpType != FileProtocolType.LocalVolume && !ignorePhysicalFileDeleteError)
								throw;
						}
					}
				}
				#endregion
				#region delete thumbnail
				// The thumbnail path comes from the loaded file if it has one. Otherwise one
				// lookup is made with createIfMissing false, so deleting never creates a
				// thumbnail.
				string filePath = null;
				if (dsFile.Thumbnail != null)
					filePath = dsFile.Thumbnail.FilePath;
				else
				{
					DsThumbnail dsThumb = GetThumbnail(dsFile, false, filterByAgentID);
					if (dsThumb != null)
						filePath = dsThumb.FilePath;
				}

				if (!string.IsNullOrEmpty(filePath))
				{
					var fpType = DsFile.GetFileProtocolType(filePath);
					if (this.service.IsLocal || fpType == FileProtocolType.UNC) // check if the filepath is a locak or a unc path, if we are remote
					{
						try
						{
							args.IgnorePhysicalFileDeleteError = fpType == FileProtocolType.LocalVolume ? false : ignorePhysicalFileDeleteError;
							TypeUtils.DeleteFileFromDisk(filePath, args);
							// This stops the server from deleting the thumbnail's physical file a
							// second time.
							args.SkipDeleteThumbnailPhysicalFiles = true;
							// No error trapping here as an error occurring when 
							// deleting physical files should never prevent DsFile from being deleted
						}
						catch
						{
							if (fpType != FileProtocolType.LocalVolume && !ignorePhysicalFileDeleteError)
								throw;
						}
					}
				}
				#endregion
				#region delete metadata
				if (dsFile.Metadata != null && !string.IsNullOrEmpty(dsFile.Metadata.CacheFilePath) && !string.IsNullOrEmpty(dsFile.Filepath))
				{
					// The metadata cache file recorded in Metadata.CacheFilePath is the path that
					// gets deleted.
					string metaFilepath = dsFile.Metadata.CacheFilePath;
					var metaFpType = DsFile.GetFileProtocolType(metaFilepath);
					if (this.service.IsLocal || metaFpType == FileProtocolType.UNC) // check if the filepath is a locak or a unc path, if we are remote
					{
						try
						{
							args.IgnorePhysicalFileDeleteError = metaFpType == FileProtocolType.LocalVolume ? false : ignorePhysicalFileDeleteError;
							TypeUtils.DeleteFileFromDisk(metaFilepath, args);
							// No error trapping here as an error occurring when 
							// deleting physical files should never prevent DsFile from being deleted
						}
						catch
						{
							if (metaFpType != FileProtocolType.LocalVolume && !ignorePhysicalFileDeleteError)
								throw;
						}
					}
				}
				#endregion
			}
			// Each physical step overwrote this flag for its own path type. It is reset to the
			// caller's value before the server does its part of the deletion.
			args.IgnorePhysicalFileDeleteError = ignorePhysicalFileDeleteError;
			// The database record is always deleted last. This runs whether the client-side
			// physical deletes worked or were skipped.
			ServiceHelper.ExecServiceMethod(delegate()
				{
					this.service.ServiceProxy.DeleteElement(dsFile.DSID, hardDelete, ElementType.File, service.SessionHandle, args);
				}, service);
		}

		/// <summary>
		/// Save the thumbnail from memory or the disk
		/// </summary>
		/// <param name="dsThumbnail"></param>
		public void SaveThumbnail(DsThumbnail dsThumbnail)
		{
			SaveThumbnail(dsThumbnail, null);
		}

		public void SaveThumbnail(DsThumbnail dsThumbnail, string subfolder)
		{
			if (dsThumbnail == null) throw new DSArgumentException("DsThumbnail cannot be null.");

			SaveFileMethodArgs methodArgs = new SaveFileMethodArgs() { Subfolder = subfolder };
			dsThumbnail.DSID = (DSID)ServiceHelper.ExecServiceMethodWithReturnVal(delegate()
			{
				// The thumbnail is saved against AssociatedFileDSID, which the caller must have
				// set already.
				return this.service.ServiceProxy.SaveThumbnail(dsThumbnail, dsThumbnail.AssociatedFileDSID, service.SessionHandle, methodArgs);
			}, service);
			dsThumbnail.IsDirty = false;
		}

		public void DeleteThumbnail(DsThumbnail dsThumbnail)
		{
			if (dsThumbnail == null) throw new DSArgumentException("DsThumbnail cannot be null.");
			DeleteThumbnail(dsThumbnail.DSID);
		}

		public void DeleteThumbnail(DSID thumbnailID)
		{
			// Thumbnails are always hard-deleted, with no method args. This deletes only the
			// record, and no physical files are removed from the client side.
			if (thumbnailID == null) throw new DSArgumentException("thumbnailID cannot be null.");

			// Always hard delete DsThumbnail.
			ServiceHelper.ExecServiceMethod(delegate()
			{
				this.service.ServiceProxy.DeleteElement(thumbnailID, true, ElementType.File, service.SessionHandle, null);
			}, service);

		}

		/// <summary>
		/// Will throw DSDataNotFoundException if thumbnail is not saved in the framework
		/// </summary>
		/// <param name="fileID"></param>
		/// <param name="createIfMissing"></param>
		/// <param name="filterByAgentID">the Agent currently executing this method</param>
		/// <returns></returns>
		public DsThumbnail GetThumbnail(DSID fileID, bool createIfMissing, DSID filterByAgentID)
		{
			// The default thumbnail size is 128. Metrology and annotations are off, so no pixel
			// size is needed.
			return GetThumbnail(fileID, createIfMissing, filterByAgentID, 128, false, false, 0.0, 0.0);
		}

		public DsThumbnail GetThumbnail(DSID fileID, bool createIfMissing, DSID filterByAgentID, int thumbnailSize, bool includeMetrology)
		{
			return GetThumbnail(fileID, createIfMissing, filterByAgentID, thumbnailSize, includeMetrology, false);
		}

		public DsThumbnail GetThumbnail(DSID fileID, bool createIfMissing, DSID filterByAgentID, int thumbnailSize, bool includeMetrology, bool includeAnnotations)
		{
			if (DSID.IsNullOrEmpty(fileID))
				return null;

			double pixelWidth = 0.0;
			double pixelHeight = 0.0;

			// Metrology and annotation overlays need the physical pixel size, which is read from
			// the file's metadata XML. Otherwise 0.0 is passed for both.
			if (includeMetrology || includeAnnotations)
			{
				try
				{
					DsFile dsFile = GetFile(fileID);
					if (dsFile == null)
						throw new DSDataNotFoundException("Unable to load specified file");
					if (dsFile.Metadata == null)
						throw new DSDataNotFoundException("Missing metadata for specified file");
					XPathDocument xpathDoc = new XPathDocument(new StringReader(dsFile.Metadata.MetadataXML));

					// Only PixelSize/X and PixelSize/Y are used. A value that is missing or
					// unparseable leaves 0.0, because TryParse's result is ignored.
					foreach (XPathNavigator nav in xpathDoc.CreateNavigator().Select("//PixelSize/X | //PixelSize/Y"))
					{
						switch (nav.Name.ToUpper())
						{
							case "X":
								// Parsing uses the data service culture, so the decimal separator
								// does not depend on the machine's locale.
								double.TryParse(nav.Value, System.Globalization.NumberStyles.Float, DSConstants.DSCultureInfo, out pixelWidth);
								break;
							case "Y":
								double.TryParse(nav.Value, System.Globalization.NumberStyles.Float, DSConstants.DSCultureInfo, out pixelHeight);
								break;
						}
					}

				}
				catch (Exception ex)
				{
					// Every failure while loading the file or its metadata is reported as one
					// not-found error, with the cause kept as the inner exception.
					throw new DSDataNotFoundException("Could not determine PixelSize from MetaData", ex);
				}
			}
			return GetThumbnail(fileID, createIfMissing, filterByAgentID, thumbnailSize, includeMetrology, includeAnnotations, pixelWidth, pixelHeight);
		}

		public DsThumbnail GetThumbnail(DSID fileID, bool createIfMissing, DSID filterByAgentID, int thumbnailSize, bool includeMetrology, bool includeAnnotations, double pixelWidth, double pixelHeight)
		{
			if (DSID.IsNullOrEmpty(fileID))
				return null;

			ThumbnailMethodArgs args = new ThumbnailMethodArgs() { ThumbnailSize = thumbnailSize, IncludeMetrology = includeMetrology, IncludeAnnotations = includeAnnotations, PixelWidth = pixelWidth, PixelHeight = pixelHeight };
			if (!DSID.IsNullOrEmpty(filterByAgentID))
				args.FilterByAgentID = filterByAgentID.Value;

			return (DsThumbnail)ServiceHelper.ExecServiceMethodWithReturnVal(delegate()
			{
				return this.service.ServiceProxy.GetThumbnail(fileID, createIfMissing, service.SessionHandle, args);
			}, service);
		}

		public DsThumbnail GetThumbnail(DSID fileID, bool createIfMissing)
		{
			return GetThumbnail(fileID, createIfMissing, null);
		}

		public DsThumbnail GetThumbnail(DsFile dsFile, bool createIfMissing, DSID filterByAgentID)
		{
			if (dsFile == null) return null;
			return GetThumbnail(dsFile.DSID, createIfMissing, filterByAgentID);
		}

		public DsThumbnail GetThumbnail(DsFile dsFile, bool createIfMissing)
		{
			if (dsFile == null) return null;
			return GetThumbnail(dsFile.DSID, createIfMissing, null);
		}

		public DsThumbnail GetThumbnail(DsFile dsFile)
		{
			return GetThumbnail(dsFile, false, null);
		}

		public DsThumbnail GetThumbnail(DSID fileID)
		{
			return GetThumbnail(fileID, false, null);
		}

		/// <summary>
		/// Will take a filling from a client, and format it so it can be used on a remote computer (invalid characters replaced)
		/// </summary>
		/// <param name="relativePath"></param>
		/// <param name="baseFileName"></param>
		/// <param name="fileExtension"></param>
		/// <returns></returns>
		public static string GetFilePath(string relativePath, string baseFileName, string fileExtension, string substituteForInvalidCharacters = InvalidFileCharacterDefaultSubstitute)
		{
			return TypeUtils.GetFilePath(relativePath, baseFileName, fileExtension, substituteForInvalidCharacters);
		}

		public static string CleanFileName(string fileName, string substituteForInvalidCharacters = InvalidFileCharacterDefaultSubstitute)
		{
			return TypeUtils.CleanFileName(fileName, substituteForInvalidCharacters);
		}

		public static string CleanFilePath(string filePath, string substituteForInvalidCharacters = InvalidFileCharacterDefaultSubstitute)
		{
			return TypeUtils.CleanFilePath(filePath, substituteForInvalidCharacters);
		}
	}
}

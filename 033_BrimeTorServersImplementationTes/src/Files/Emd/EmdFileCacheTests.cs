/*
 * Tests the EMD file cache using substitute configuration and file-system objects, so no disk is
 * touched. The cache reads its directory from the configuration. The tests check what it asks the
 * file system to do when built and what it reports afterwards. SetUp stubs the directory path
 * first, and every test then builds the cache through CreateEmdFileCache, because the constructor
 * itself creates the directory and clears old files. File ids are bare file names, and GetFilePath
 * maps an id back to a full path.
 */
using BrimeTor.Servers.Implementation.Files;
using BrimeTor.Servers.Implementation.Files.Emd;
using BrimeTor.Servers.Implementation.Services;
using NSubstitute;
using NUnit.Framework;
using System;
using System.Linq;

namespace BrimeTor.Servers.Implementation.Tests.Files.Emd
{
    [TestFixture]
    public class EmdFileCacheTests
    {
        private IConfigurationService configurationService;
        private IFileSystem fileSystem;
        private const string EmdFilesDirectoryPath = @"C:\";

        [SetUp]
        public void SetUp()
        {
            configurationService = Substitute.For<IConfigurationService>();
            // Every cache built in these tests resolves paths under C:\, so the Path.Combine calls
            // below give values such as C:\file.emd.
            configurationService.EmdFilesDirectoryPath.Returns(EmdFilesDirectoryPath);
            fileSystem = Substitute.For<IFileSystem>();
        }

        private EmdFileCache CreateEmdFileCache()
        {
            return new EmdFileCache(configurationService, fileSystem);
        }

        [Test]
        public void CreateNewFileCache_CreatesEmdFilesDirectory()
        {
            CreateEmdFileCache();
            fileSystem.Received().CreateDirectory(EmdFilesDirectoryPath);
        }

        [Test]
        public void CreateNewFileCache_DeletesOldEmdFiles()
        {
            var filePath = System.IO.Path.Combine(EmdFilesDirectoryPath, "file.emd");
            fileSystem.GetFiles(EmdFilesDirectoryPath, "*.emd").Returns(new[]
            {
                filePath,
            });
            // A creation date of 1 Jan 2000 counts as old enough that building the cache must call
            // TryDeleteFile on this path.
            fileSystem.GetFileCreationTime(filePath).Returns(new DateTime(2000, 1, 1));
            CreateEmdFileCache();
            fileSystem.Received().TryDeleteFile(filePath);
        }

        [Test]
        public void GetNextFilePath_ReturnsUniqueFilePath()
        {
            var emdFileCache = CreateEmdFileCache();
            // Two calls in a row must give different paths, so the cache cannot hand out a fixed
            // name.
            var path1 = emdFileCache.GetNextFilePath();
            var path2 = emdFileCache.GetNextFilePath();
            Assert.AreNotEqual(path1, path2);
        }

        [Test]
        public void GetFilePathFromFileId_ReturnsOriginalFilePath()
        {
            var path = System.IO.Path.Combine(EmdFilesDirectoryPath, "file.emd");
            var emdFileCache = CreateEmdFileCache();
            // Round trip: the id from GetFileId must map back through GetFilePath to exactly the
            // same full path.
            var fileId = emdFileCache.GetFileId(path);
            var newPath = emdFileCache.GetFilePath(fileId);
            Assert.AreEqual(path, newPath);
        }

        [Test]
        public void GetAllFileIds_ReturnsAllFileIds()
        {
            var path1 = System.IO.Path.Combine(EmdFilesDirectoryPath, "file1.emd");
            var path2 = System.IO.Path.Combine(EmdFilesDirectoryPath, "file2.emd");
            fileSystem.GetFiles(EmdFilesDirectoryPath, "*.emd").Returns(new[]
            {
                path1, path2
            });
            // No creation times are stubbed here, so the substitute gives the default DateTime for
            // both files. Any deletion the constructor asks for has no effect on the substitute,
            // which keeps listing both paths.
            var emdFileCache = CreateEmdFileCache();
            var fileIds = emdFileCache.GetAllFileIds().ToList();
            Assert.AreEqual(2, fileIds.Count);
            Assert.Contains("file1.emd", fileIds);
            Assert.Contains("file2.emd", fileIds);
        }

        [Test]
        public void GetAllFileIds_ReturnsFileIdsInDescendingOrder()
        {
            var path1 = System.IO.Path.Combine(EmdFilesDirectoryPath, "file1.emd");
            var path2 = System.IO.Path.Combine(EmdFilesDirectoryPath, "file2.emd");
            fileSystem.GetFiles(EmdFilesDirectoryPath, "*.emd").Returns(new[]
            {
                path1, path2
            });
            fileSystem.GetFileCreationTime(path1).Returns(new DateTime(2000, 1, 1));
            fileSystem.GetFileCreationTime(path2).Returns(new DateTime(2000, 1, 2));
            // Newest first: file2.emd is dated one day after file1.emd, so it must come first in
            // the returned ids.
            var emdFileCache = CreateEmdFileCache();
            var fileIds = emdFileCache.GetAllFileIds().ToList();
            Assert.AreEqual("file2.emd", fileIds[0]);
            Assert.AreEqual("file1.emd", fileIds[1]);
        }

        [Test]
        public void GetAllFileIds_ReturnsEmptyList_WhenNoFilesExist()
        {
            // An empty listing must give an empty sequence, not null or an exception.
            fileSystem.GetFiles(EmdFilesDirectoryPath, "*.emd").Returns(Array.Empty<string>());
            var emdFileCache = CreateEmdFileCache();
            Assert.IsEmpty(emdFileCache.GetAllFileIds());
        }
    }
}

/*
 * Exercises EmdFileCache with a configuration stub whose EMD directory is the system temp path.
 * Two successive GetNextFilePath calls must give different paths, and passing a path through
 * GetFileId and then GetFilePath must give back the identical string.
 */
using System.IO;
using BrimeTor.Servers.TemMicroscope.Engines.Configuration;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Files.Emd;
using NSubstitute;
using NUnit.Framework;

namespace BrimeTor.Servers.TemMicroscope.Tests.Utilities.Files.Emd
{
    [TestFixture]
    public class EmdFileCacheTests
    {
        private EmdFileCache emdFileCache;

        [SetUp]
        public void SetUp()
        {
            IConfigurationService configurationService = Substitute.For<IConfigurationService>();
            // origFilePath below is built in this same folder, so the round trip is checked for a
            // path inside the configured directory.
            configurationService.EmdFilesDirectoryPath.Returns(Path.GetTempPath());

            emdFileCache = new EmdFileCache(configurationService);
        }

        [Test]
        public void GetNextFilePath_ReturnsUniqueFilePath()
        {
            // Act
            string filePath1 = emdFileCache.GetNextFilePath();
            string filePath2 = emdFileCache.GetNextFilePath();

            // Assert
            Assert.AreNotEqual(filePath1, filePath2);
        }

        [Test]
        public void GetFilePathFromFileId_ReturnsOriginalFilePath()
        {
            // Arrange
            const string fileName = "file.emd";
            string origFilePath = Path.Combine(Path.GetTempPath(), fileName);
            // The test creates no file before asking for its id.
            string fileId = emdFileCache.GetFileId(origFilePath);

            // Act
            string filePath = emdFileCache.GetFilePath(fileId);

            // Assert
            Assert.AreEqual(origFilePath, filePath);
        }
    }
}

/*
 * Checks how the adorned spectrum image executor turns a handle's file id into a path through the
 * EMD file cache, then asks the file system or the file splitter about that path. Each test stubs
 * the dependencies fetched from a substituted server context. It then calls one executor member
 * with a fresh handle. It checks either the formatted creation time or that a missing file comes
 * back as an InvalidOperationException with a fixed message.
 */
using System;
using System.IO;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors;
using BrimeTor.Servers.Implementation.Files;
using BrimeTor.Servers.Implementation.Files.Emd;
using NSubstitute;
using NSubstitute.ExceptionExtensions;
using NUnit.Framework;

namespace BrimeTor.Servers.TemMicroscope.Tests.Implementation.DynamicObjectExecutors
{
    [TestFixture]
    public class AdornedSpectrumImageExecutorImplementationTests
    {
        private AdornedSpectrumImageExecutorImplementation adornedSpectrumImageExecutorImplementation;
        private IApplicationServerContext serverContext;
        /// <summary>
        /// The handle carries FileId and each test maps it to FilePath in the cache stub, so the
        /// later file system and splitter stubs match only because both constants line up.
        /// </summary>
        private const string FileId = "file.emd";
        private const string FilePath = @"C:\file.emd";

        [SetUp]
        public void SetUp()
        {
            // NSubstitute gives back the same auto-created substitute for repeated
            // GetDependency<T>() calls, so stubbing done in a test reaches the object the executor
            // later fetches.
            serverContext = Substitute.For<IApplicationServerContext>();
            adornedSpectrumImageExecutorImplementation = new AdornedSpectrumImageExecutorImplementation
            {
                ServerContext = serverContext,
            };
        }

        private AdornedSpectrumImageHandle CreateHandle()
        {
            return new AdornedSpectrumImageHandle(FileId);
        }

        [Test]
        public void AcquisitionStartDateTime_ReturnsDateTimeInCorrectFormat()
        {
            // Expected back as "2000-01-02T12:15:50": year-month-day, a literal T, then 24-hour
            // time with no fraction and no offset.
            var fileDateTime = new DateTime(2000, 1, 2, 12, 15, 50);
            serverContext.GetDependency<IEmdFileCache>().GetFilePath(FileId).Returns(FilePath);
            serverContext.GetDependency<IFileSystem>().GetFileCreationTime(Arg.Is(FilePath)).Returns(fileDateTime);
            
            string returnedDateTimeString = adornedSpectrumImageExecutorImplementation.AcquisitionStartDateTime_GET(CreateHandle());
            
            Assert.AreEqual(returnedDateTimeString, "2000-01-02T12:15:50");
        }
        
        #region Multipart file support
        [Test]
        public void GetNumberOfFileParts_WhenFileDoesNotExist_Throws()
        {
            serverContext.GetDependency<IEmdFileCache>().GetFilePath(FileId).Returns(FilePath);
            // Arg.Any<int>() lets the stub match whatever second argument the executor passes, so
            // the test depends only on the path.
            serverContext.GetDependency<IFileSplitter>().GetNumberOfParts(FilePath, Arg.Any<int>()).Throws(new FileNotFoundException());

            // Assert.Throws requires the exact type, so a FileNotFoundException left unconverted
            // would fail this test.
            InvalidOperationException exception = Assert.Throws<InvalidOperationException>(() =>
            {
                adornedSpectrumImageExecutorImplementation.GetNumberOfFileParts(CreateHandle());
            });
            
            Assert.AreEqual(exception?.Message, "Adorned spectrum image file was deleted or is no longer valid.");
        }
        
        [Test]
        public void GetFilePart_WhenFileDoesNotExist_Throws()
        {
            serverContext.GetDependency<IEmdFileCache>().GetFilePath(FileId).Returns(FilePath);
            serverContext.GetDependency<IFileSplitter>().GetFilePart(FilePath, Arg.Any<int>(), Arg.Any<int>()).Throws(new FileNotFoundException());

            InvalidOperationException exception = Assert.Throws<InvalidOperationException>(() =>
            {
                // Index 0 is arbitrary, since the stub throws for any index.
                adornedSpectrumImageExecutorImplementation.GetFilePart(CreateHandle(), 0);
            });
            
            Assert.AreEqual(exception?.Message, "Adorned spectrum image file was deleted or is no longer valid.");
        }
        #endregion
    }
}

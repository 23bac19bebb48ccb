/*
 * Tests FileSplitter against an NSubstitute IFileSystem. The tests cover how many fixed-size parts
 * a file splits into, the bounds check on the part index, the bytes each part holds, shortening of
 * a part at the end of the file, and disposal of the stream it reads. The part count comes from
 * GetFileLengthInBytes, while part contents come from the stream that ReadFileBytes returns, so
 * each test stubs only the call it needs.
 */
using System;
using System.IO;
using System.Linq;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Files;
using NSubstitute;
using NUnit.Framework;

namespace BrimeTor.Servers.TemMicroscope.Tests.Utilities.Files
{
    [TestFixture]
    public class FileSplitterTests
    {
        private IFileSystem fileSystem;
        private FileSplitter fileSplitter;

        private const string FilePath = "C:\\file.bin";

        [SetUp]
        public void SetUp()
        {
            fileSystem = Substitute.For<IFileSystem>();
            fileSplitter = new FileSplitter(fileSystem);
        }

        /// <summary>
        /// The expected counts are ceiling division: 1024/100 gives 10 full parts plus a 24-byte
        /// remainder, so 11; 1000/100 divides exactly, so 10; 5000/1024 leaves 904 bytes over, so
        /// 5.
        /// </summary>
        [TestCase(1024, 100, 11)]
        [TestCase(1000, 100, 10)]
        [TestCase(4096, 1024, 4)]
        [TestCase(5000, 1024, 5)]
        public void GetNumberOfParts_ReturnsCorrectValue(long fileLengthInBytes, int partSizeInBytes, int numberOfParts)
        {
            // Arrange
            fileSystem.GetFileLengthInBytes(FilePath).Returns(fileLengthInBytes);

            // Act and Assert
            Assert.AreEqual(numberOfParts, fileSplitter.GetNumberOfParts(FilePath, partSizeInBytes));
        }

        /// <summary>
        /// With 1000 bytes and 100-byte parts, the valid indices are 0 to 9, so -1, 10 and 55 all
        /// fall outside that range.
        /// </summary>
        [TestCase(-1)]
        [TestCase(10)]
        [TestCase(55)]
        public void GetFilePart_WhenIndexOutOfRange_Throws(int index)
        {
            // Arrange
            fileSystem.ReadFileBytes(FilePath).Returns(new MemoryStream(new byte[1000]));

            // Act and Assert
            Assert.Throws<IndexOutOfRangeException>(() => fileSplitter.GetFilePart(FilePath, 100, index));
        }

        [Test]
        public void GetFilePart_WhenNoTrimmingIsNeeded_DataIsCorrect()
        {
            // Arrange
            var randomBytes = new byte[1000];
            new Random().NextBytes(randomBytes);

            // The lambda form hands out a new MemoryStream on every call, which is needed because
            // GetFilePart closes the stream it reads.
            fileSystem.ReadFileBytes(FilePath).Returns(_ => new MemoryStream(randomBytes));

            // Act and Assert
            for (int i = 0; i < 10; i++)
            {
                var filePart = fileSplitter.GetFilePart(FilePath, 100, i);

                Assert.AreEqual(100, filePart.Length);
                Assert.AreEqual(randomBytes.Skip(i * 100).Take(100), filePart);
            }
        }

        [Test]
        public void GetFilePart_WhenTrimmingIsNeeded_DataIsCorrect()
        {
            // Arrange
            var randomBytes = new byte[1000];
            new Random().NextBytes(randomBytes);

            fileSystem.ReadFileBytes(FilePath).Returns(_ => new MemoryStream(randomBytes));

            // Act and Assert
            var filePart = fileSplitter.GetFilePart(FilePath, 1200, 0);

            Assert.AreEqual(1000, filePart.Length);
            Assert.AreEqual(randomBytes, filePart);
        }

        [Test]
        public void GetFilePart_ClosesTheStream()
        {
            // Arrange
            var stream = new MemoryStream(new byte[1000]);
            // One shared instance is returned so its state can be checked afterwards; CanRead
            // turns false once the stream is disposed.
            fileSystem.ReadFileBytes(FilePath).Returns(stream);

            // Act
            fileSplitter.GetFilePart(FilePath, 100, 0);

            // Assert
            Assert.IsFalse(stream.CanRead);
        }
    }
}

/*
 * Checks how FileSplitter cuts a file into fixed-size parts, using a substitute IFileSystem that
 * reports the file length and supplies the contents as an in-memory stream. GetNumberOfParts
 * depends only on the reported length. GetFilePart reads the stream, returns the bytes of one part
 * by zero-based index, and closes the stream.
 */
using BrimeTor.Servers.Implementation.Files;
using NSubstitute;
using NUnit.Framework;
using System;
using System.IO;
using System.Linq;

namespace BrimeTor.Servers.Implementation.Tests.Files
{
    [TestFixture]
    public class FileSplitterTests
    {
        private IFileSystem fileSystem;
        private FileSplitter fileSplitter;
        private const string FilePath = @"C:\file.bin";

        [SetUp]
        public void SetUp()
        {
            fileSystem = Substitute.For<IFileSystem>();
            fileSplitter = new FileSplitter(fileSystem);
        }

        /// <summary>
        /// The part count is rounded up: 1024/100 = 10.24 gives 11 and 5000/1024 ≈ 4.88 gives 5,
        /// while exact divisions such as 1000/100 and 4096/1024 give 10 and 4.
        /// </summary>
        [TestCase(1024, 100, 11)]
        [TestCase(1000, 100, 10)]
        [TestCase(4096, 1024, 4)]
        [TestCase(5000, 1024, 5)]
        public void GetNumberOfParts_ReturnsCorrectValue(long fileLengthInBytes, int partSizeInBytes, int numberOfParts)
        {
            fileSystem.GetFileLengthInBytes(FilePath).Returns(fileLengthInBytes);
            Assert.AreEqual(numberOfParts, fileSplitter.GetNumberOfParts(FilePath, partSizeInBytes));
        }

        [TestCase(-1)]
        [TestCase(10)]
        [TestCase(55)]
        public void GetFilePart_WhenIndexOutOfRange_Throws(int index)
        {
            // With 1000 bytes in parts of 100 the valid indices are 0 to 9, so -1, 10 and 55 must
            // all raise IndexOutOfRangeException.
            fileSystem.ReadFileBytes(FilePath).Returns(new MemoryStream(new byte[1000]));
            Assert.Throws<IndexOutOfRangeException>(() => fileSplitter.GetFilePart(FilePath, 100, index));
        }

        [Test]
        public void GetFilePart_WhenNoTrimmingIsNeeded_DataIsCorrect()
        {
            var randomBytes = new byte[1000];
            new Random().NextBytes(randomBytes);
            // The lambda gives each GetFilePart call a fresh stream over the same bytes, since the
            // splitter closes the stream it reads, as the last test checks.
            fileSystem.ReadFileBytes(FilePath).Returns(_ => new MemoryStream(randomBytes));
            for (var i = 0; i < 10; i++)
            {
                var bytes = fileSplitter.GetFilePart(FilePath, 100, i);
                Assert.AreEqual(100, bytes.Length);
                Assert.AreEqual(randomBytes.Skip(i * 100).Take(100), bytes);
            }
        }

        [Test]
        public void GetFilePart_WhenTrimmingIsNeeded_DataIsCorrect()
        {
            var randomBytes = new byte[1000];
            new Random().NextBytes(randomBytes);
            fileSystem.ReadFileBytes(FilePath).Returns(_ => new MemoryStream(randomBytes));
            // A part size of 1200 on a 1000-byte file leaves index 0 as the only part, cut down to
            // the 1000 bytes that exist.
            var bytes = fileSplitter.GetFilePart(FilePath, 1200, 0);
            Assert.AreEqual(1000, bytes.Length);
            Assert.AreEqual(randomBytes, bytes);
        }

        [Test]
        public void GetFilePart_ClosesTheStream()
        {
            var memoryStream = new MemoryStream(new byte[1000]);
            fileSystem.ReadFileBytes(FilePath).Returns(memoryStream);
            fileSplitter.GetFilePart(FilePath, 100, 0);
            // A disposed MemoryStream reports CanRead as false, so this shows the splitter closed
            // the stream it was given.
            Assert.IsFalse(memoryStream.CanRead);
        }
    }
}

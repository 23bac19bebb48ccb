/*
 * Checks that finalizing spectrum image storage flushes the data buffer, saves the EMD file and
 * returns the storage id given to the constructor. It also checks that disposing the storage
 * disposes the EMD file. Each call is verified to happen once; the order of flush and save is not
 * checked here.
 */
using BrimeTor.Servers.Implementation.Analysis.Storage;
using BrimeTor.Servers.Implementation.Files.Emd;
using NSubstitute;
using NUnit.Framework;
using Assert = NUnit.Framework.Assert;

namespace BrimeTor.Servers.Implementation.Tests.Analysis.Storage;

[TestFixture]
public class SpectrumImageStorageTests
{
    private IEmdFile emdFile;
    private IDataBuffer dataBuffer;
    /// <summary>
    /// FinalizeStorage must return this value unchanged, as the id test expects.
    /// </summary>
    private const string StorageId = "storageId";
    private SpectrumImageStorage spectrumImageStorage;

    [SetUp]
    public void SetUp()
    {
        emdFile = Substitute.For<IEmdFile>();
        dataBuffer = Substitute.For<IDataBuffer>();
        spectrumImageStorage = new SpectrumImageStorage(emdFile, dataBuffer, StorageId);
    }

    [Test]
    public void FinalizeStorage_SavesEmdFile()
    {
        spectrumImageStorage.FinalizeStorage();
        emdFile.Received(1).Save();
    }

    [Test]
    public void FinalizeStorage_ReturnsCorrectStorageId()
    {
        var storageId = spectrumImageStorage.FinalizeStorage();
        Assert.AreEqual(StorageId, storageId);
    }
    
    [Test]
    public void FinalizeStorage_FlushesDataBuffer()
    {
        spectrumImageStorage.FinalizeStorage();
        dataBuffer.Received(1).Flush();
    }

    [Test]
    public void Dispose_DisposesEmdFile()
    {
        spectrumImageStorage.Dispose();
        emdFile.Received(1).Dispose();
    }
}

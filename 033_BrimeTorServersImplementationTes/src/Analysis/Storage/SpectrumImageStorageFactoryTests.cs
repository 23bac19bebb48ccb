/*
 * Checks the wiring inside SpectrumImageStorageFactory. It asks the EMD file cache for the next
 * file path and creates an EMD file at that path through the file factory. It then passes that
 * file, with the caller's data accessors and storage settings, to the data buffer factory. All
 * three collaborators are substitutes, so only these calls and their arguments are verified.
 */
using System.Collections.Generic;
using BrimeTor.Libraries.Spectroscopy.DataAccess;
using BrimeTor.Servers.Implementation.Analysis.Storage;
using BrimeTor.Servers.Implementation.Files.Emd;
using NSubstitute;
using NUnit.Framework;
using Assert = NUnit.Framework.Assert;

namespace BrimeTor.Servers.Implementation.Tests.Analysis.Storage;

[TestFixture]
public class SpectrumImageStorageFactoryTests
{
    private IEmdFileCache emdFileCache;
    private IEmdFileFactory emdFileFactory;
    private IDataBufferFactory dataBufferFactory;
    private SpectrumImageStorageFactory spectrumImageStorageFactory;

    [SetUp]
    public void SetUp()
    {
        emdFileCache = Substitute.For<IEmdFileCache>();
        emdFileFactory = Substitute.For<IEmdFileFactory>();
        dataBufferFactory = Substitute.For<IDataBufferFactory>();
        spectrumImageStorageFactory =
            new SpectrumImageStorageFactory(emdFileCache, emdFileFactory, dataBufferFactory);
    }

    private static SpectrumImageStorageSettings CreateSpectrumImageStorageSettings()
    {
        // A 100 by 100 area at the origin, plus a second argument passed as given; the buffer test
        // only compares the whole settings object.
        return new SpectrumImageStorageSettings(
            new System.Drawing.Rectangle(0, 0, 100, 100),
            5);
    }
    [Test]
    public void CreateSpectrumImageStorage_CreatesEmdFileWithCorrectFilePath()
    {
        // The path string is only a marker; the test checks that it reaches CreateEmdFile
        // unchanged and exactly once.
        emdFileCache.GetNextFilePath().Returns("C:\\temp\\next_file.emd");

        var dataAccessor = Substitute.For<IDataAccessor>();
        spectrumImageStorageFactory.CreateSpectrumImageStorage(new List<IDataAccessor>() { dataAccessor }, CreateSpectrumImageStorageSettings());

        emdFileFactory.Received(1).CreateEmdFile("C:\\temp\\next_file.emd");
    }

    [Test]
    public void CreateSpectrumImageStorage_CreatesDataBufferWithCorrectEmdFile()
    {
        var emdFile = Substitute.For<IEmdFile>();
        emdFileFactory.CreateEmdFile(Arg.Any<string>()).Returns(emdFile);
        var dataAccessors = new List<IDataAccessor>() { Substitute.For<IDataAccessor>() };
        var settings = CreateSpectrumImageStorageSettings();
        
        spectrumImageStorageFactory.CreateSpectrumImageStorage(dataAccessors, settings);
        
        // Arg.Is with a value compares by equality, so the buffer must receive the file the
        // factory returned, along with the list and settings passed in.
        dataBufferFactory.Received(1).CreateDataBuffer(Arg.Is(emdFile),  Arg.Is(dataAccessors), Arg.Is(settings));
    }
}

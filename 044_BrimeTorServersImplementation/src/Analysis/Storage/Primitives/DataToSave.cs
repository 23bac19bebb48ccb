/*
 * Common base for queued EMD writes. Subclasses append their item in Save and free it in Dispose.
 */
using System;
using BrimeTor.Servers.Implementation.Files.Emd;

namespace BrimeTor.Servers.Implementation.Analysis.Storage.Primitives
{
    internal abstract class DataToSave : IDisposable
    {
        protected IEmdFile EmdFile { get; }

        protected DataToSave(IEmdFile emdFile)
        {
            EmdFile = emdFile;
        }

        public abstract void Save();

        public abstract void Dispose();
    }
}

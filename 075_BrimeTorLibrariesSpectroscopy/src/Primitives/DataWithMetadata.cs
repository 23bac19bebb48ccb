/*
 * Pairs a data value with its metadata and disposes both together; each part is disposed only if
 * it implements IDisposable, and a null part is skipped.
 */
using System;

namespace BrimeTor.Libraries.Spectroscopy.Primitives
{
    public class DataWithMetadata<TData, TMetadata> : IDisposable
    {
        public TData Data { get; }
        public TMetadata Metadata { get; }

        public DataWithMetadata(TData data, TMetadata metadata)
        {
            Data = data;
            Metadata = metadata;
        }

        public void Dispose()
        {
            (Data as IDisposable)?.Dispose();
            (Metadata as IDisposable)?.Dispose();
        }
    }
}

/*
 * Holds a transport buffer slot together with the EELS encoding that describes its contents. The
 * spectrum owns the slot: disposing the spectrum disposes the slot, so the slot must not be used
 * afterwards.
 */
using System;
using BrimeTor.Libraries.Spectroscopy.Metadata.DataTransport;
using Rendario.Transport.NET;

namespace BrimeTor.Libraries.Spectroscopy.Primitives
{
    public class EelsSpectrum : IDisposable
    {
        public BufferSlotRef<DefaultData, DefaultMetaData, DefaultTypeInfo> BufferSlot { get; }

        public EelsEncoding Encoding { get; }

        public EelsSpectrum(BufferSlotRef<DefaultData, DefaultMetaData, DefaultTypeInfo> bufferSlot, EelsEncoding encoding)
        {
            this.BufferSlot = bufferSlot;
            Encoding = encoding;
        }

        public void Dispose()
        {
            BufferSlot.Dispose();
        }
    }
}

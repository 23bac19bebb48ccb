/*
 * Top-level factory that hands out the direct-alignment and gun-control factories and is
 * disposable.
 */
using System;

namespace Evbera.AutoStar
{
    public interface ISmartAlignmentsFactory : IDisposable
    {
        IDirectAlignments GetDirectAlignments();

        IGunControl GetGunControl();
    }
}

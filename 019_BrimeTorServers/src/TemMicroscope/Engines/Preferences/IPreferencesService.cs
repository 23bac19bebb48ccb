/*
 * Reads and writes integer preferences by key; a read returns a nullable int, so callers must
 * handle a missing value.
 */
using BrimeTor.Common.CSharp.ServiceGraph;

namespace BrimeTor.Servers.TemMicroscope.Engines.Preferences
{
    public interface IPreferencesService: IService
    {
        int? ReadInt(string key);
        void WriteInt(string key, int value);
    }
}

/*
 * Declares a backing store for integer preferences, with Open, OpenSafe and Close calls alongside
 * keyed reads and writes.
 */
namespace BrimeTor.Servers.TemMicroscope.Engines.Preferences
{
    public interface IPreferencesStorage
    {
        void Open();
        void OpenSafe();
        void Close();

        int? ReadInt(string key);
        void WriteInt(string key, int value);
    }
}

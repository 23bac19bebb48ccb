namespace BrimeTor.Servers._TemMicroscope._Service._BrimeTor
{
  /// <summary>
  /// Server-side facts about BrimeTor: application version and offline mode.
  /// </summary>
  internal interface IServerImplementation
  {
    string Version { get; }
    bool IsOffline { get; }
  }
}

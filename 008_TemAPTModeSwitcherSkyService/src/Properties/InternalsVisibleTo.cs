using System.Runtime.CompilerServices;

// The stand-in service host (stubs/Evbera.StandInServiceHost) serves the mode control through the
// internal ServiceModeControl adapter of this assembly.
[assembly: InternalsVisibleTo("Evbera.StandInServiceHost")]

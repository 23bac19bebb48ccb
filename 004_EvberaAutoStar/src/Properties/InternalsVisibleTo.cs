using System.Runtime.CompilerServices;

// The stand-in service host (stubs/Evbera.StandInServiceHost) serves the procedures through the
// internal Service* adapters of this assembly.
[assembly: InternalsVisibleTo("Evbera.StandInServiceHost")]

using System.Reflection;

[assembly: AssemblyVersion("5.29.0.106")]

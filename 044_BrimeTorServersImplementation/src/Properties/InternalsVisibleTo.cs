using System.Runtime.CompilerServices;

// The tests build EmdFile through its internal constructor.
[assembly: InternalsVisibleTo("BrimeTor.Servers.Implementation.Tests")]

using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("BrimeTor.Runner.Tests")]

using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Huxley.Application.Tests")]

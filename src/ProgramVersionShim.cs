// Temporary: stands in for Program's version properties until Program.2.cs joins the build.
using System;

namespace VALNEVIK.Huxley.Application
{
    static class Program
    {
        public static Version ApplicationVersion => typeof(Program).Assembly.GetName().Version;
        public static Version ApplicationFileVersion => ApplicationVersion;
    }
}

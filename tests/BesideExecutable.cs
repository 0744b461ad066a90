using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TeldeDex.Data.Tests;

/// <summary>
/// The repositories read their settings files beside the executable, so tests write them there
/// one at a time.
/// </summary>
static class BesideExecutable
{
    public static void Write(string fileName, string json) =>
        File.WriteAllText(Path.Combine(AppContext.BaseDirectory, fileName), json);

    public static string NewFolder() => Directory.CreateTempSubdirectory("teldedex-").FullName;
}

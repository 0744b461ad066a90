using Amazon;
using Amazon.Runtime;
using Amazon.S3;
using System;
using System.Diagnostics;
using System.IO;
using System.Text.Json;
using Xunit;

namespace TeldeDex.Data.Tests;

/// <summary>
/// Runs stubs/s3/start.js on the port of AWS_ENDPOINT_URL_S3, the setting through which the
/// AWS SDK reaches it, as the README's test command sets it.
/// </summary>
public sealed class S3StandIn : IDisposable
{
    readonly Process _process;

    public S3StandIn()
    {
        var endpoint = Environment.GetEnvironmentVariable("AWS_ENDPOINT_URL_S3")
            ?? throw new InvalidOperationException("AWS_ENDPOINT_URL_S3 is not set; run the tests as the README says");
        var folder = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(folder.FullName, "stubs", "s3", "start.js"))) folder = folder.Parent!;

        var start = new ProcessStartInfo("node", Path.Combine(folder.FullName, "stubs", "s3", "start.js")) { RedirectStandardOutput = true };
        start.Environment["S3_STAND_IN_PORT"] = new Uri(endpoint).Port.ToString();
        start.Environment["S3_STAND_IN_DIRECTORY"] = BesideExecutable.NewFolder();
        _process = Process.Start(start)!;
        if (_process.StandardOutput.ReadLine() is null) throw new InvalidOperationException("The S3 stand-in did not start");
    }

    /// <summary>
    /// Settings and client as the program makes them, for the given user.
    /// </summary>
    public (AwsSettingsJsonRepository Settings, IAmazonS3 Client) Connect(string userId)
    {
        BesideExecutable.Write("aws-settings.json", $$"""{ "UserId": "{{userId}}", "AccessKey": "S3RVER", "SecretKey": "S3RVER" }""");
        var settings = new AwsSettingsJsonRepository(new JsonSerializerOptions());
        return (settings, new AmazonS3Client(
            new BasicAWSCredentials(settings.AccessKey, settings.SecretKey),
            RegionEndpoint.GetBySystemName(settings.Region)));
    }

    public void Dispose()
    {
        _process.Kill();
        _process.Dispose();
    }
}

[CollectionDefinition(nameof(S3StandIn))]
public class S3StandInCollection : ICollectionFixture<S3StandIn> { }

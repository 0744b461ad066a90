/*
 * Checks that values in the settings file are read as given, and that a file without Bucket and
 * Region falls back to teldedex and us-east-2.
 */
using System.Text.Json;
using Xunit;

namespace TeldeDex.Data.Tests;

public class AwsSettingsTests
{
    [Fact]
    public void ReadsSetValuesAndFallsBackToDefaults()
    {
        BesideExecutable.Write("aws-settings.json",
            """{ "UserId": "u1", "AccessKey": "ak", "SecretKey": "sk", "Bucket": "faxes", "Region": "eu-west-1" }""");
        var set = new AwsSettingsJsonRepository(new JsonSerializerOptions());
        Assert.Equal(("u1", "ak", "sk", "faxes", "eu-west-1"), (set.UserId, set.AccessKey, set.SecretKey, set.Bucket, set.Region));

        // This write replaces the first file, so a new instance is needed to read it.
        BesideExecutable.Write("aws-settings.json", """{ "UserId": "u2", "AccessKey": "ak", "SecretKey": "sk" }""");
        var defaults = new AwsSettingsJsonRepository(new JsonSerializerOptions());
        Assert.Equal(("teldedex", "us-east-2"), (defaults.Bucket, defaults.Region));
    }
}

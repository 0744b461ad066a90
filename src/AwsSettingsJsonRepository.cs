/*
 * Reads the AWS settings from aws-settings.json in the application's base directory once, during
 * construction, and exposes them. A fixed fallback is used when the bucket or the region is
 * absent.
 */
using System;
using System.IO;
using System.Text.Json;
using TeldeDex.Data.Interfaces;
using TeldeDex.Data.Models;

namespace TeldeDex.Data;

public class AwsSettingsJsonRepository : IAwsSettingsRepository
{
    readonly AwsSettings _settings;

    public AwsSettingsJsonRepository(JsonSerializerOptions jsonOptions)
    {
        // BaseDirectory ends in a separator, so GetDirectoryName gives back the base folder itself
        // rather than its parent.
        var currentFolder = Path.GetDirectoryName(AppContext.BaseDirectory);

        var file = new FileInfo(Path.Combine(currentFolder, "aws-settings.json"));

        using var fs = file.Open(FileMode.Open, FileAccess.Read);
        _settings = JsonSerializer.Deserialize<AwsSettings>(fs, jsonOptions);
    }

    public string UserId => _settings.UserId;
    public string Bucket => _settings.Bucket ?? "teldedex";
    public string AccessKey => _settings.AccessKey;
    public string SecretKey => _settings.SecretKey;
    public string Region => _settings.Region ?? "us-east-2";
}

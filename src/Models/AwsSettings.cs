/*
 * Shape of aws-settings.json. Bucket and Region are optional, and AwsSettingsJsonRepository
 * supplies defaults for them.
 */
namespace TeldeDex.Data.Models;

public class AwsSettings
{
    public required string UserId { get; set; }

    public string? Bucket { get; set; }

    public required string AccessKey { get; set; }

    public required string SecretKey { get; set; }

    public string? Region { get; set; }
}

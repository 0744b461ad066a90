/*
 * Read-only access to the AWS user, bucket, credentials and region.
 */
namespace TeldeDex.Data.Interfaces;

public interface IAwsSettingsRepository
{
    string UserId { get; }
    string Bucket { get; }
    string AccessKey { get; }
    string SecretKey { get; }
    string Region { get; }
}

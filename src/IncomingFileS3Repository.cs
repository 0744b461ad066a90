/*
 * Reads incoming faxes from S3 objects under inbound/{UserId}/ in the configured bucket. Listing
 * turns each PDF key into an IncomingFile, taking To and From from the underscore-separated file
 * name. That same key is then used unchanged to stream or delete the object.
 */
using Amazon.S3;
using Amazon.S3.Model;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using TeldeDex.Data.Interfaces;
using TeldeDex.Data.Models;

namespace TeldeDex.Data;

public class IncomingFileS3Repository : IIncomingFileRepository
{
    readonly IAmazonS3 _client;
    readonly IAwsSettingsRepository _settings;

    public IncomingFileS3Repository(IAmazonS3 client, IAwsSettingsRepository settings)
    {
        _client = client;
        _settings = settings;
    }

    public async Task<IEnumerable<IncomingFile>> ListIncomingFilesAsync()
    {
        // The '/' delimiter limits the listing to objects directly under the user's prefix and
        // excludes keys in deeper folders.
        var objects = await _client.ListObjectsV2Async(new ListObjectsV2Request
        {
            BucketName = _settings.Bucket,
            Prefix = $"inbound/{_settings.UserId}/",
            Delimiter = "/"
        });

        var files = new List<IncomingFile>();

        // S3Objects can come back null when nothing matches, so an empty list stands in for it.
        foreach (var file in (objects.S3Objects ?? new List<S3Object>()).Where(o => o.Key.EndsWith(".pdf")))
        {
            var keySplit = file.Key.Split('/');
            files.Add(new IncomingFile()
            {
                From = keySplit.Last().Split("_")[2],
                To = keySplit.Last().Split("_")[1],
                Key = file.Key
            });
        }

        return files;
    }

    public async Task<Stream> GetFileStreamAsync(IncomingFile file)
    {
        var obj = await _client.GetObjectAsync(new GetObjectRequest { BucketName = _settings.Bucket, Key = file.Key });
        return obj.ResponseStream;
    }

    public async Task DeleteFileAsync(IncomingFile file)
    {
        await _client.DeleteObjectAsync(new DeleteObjectRequest { BucketName = _settings.Bucket, Key = file.Key });
    }
}

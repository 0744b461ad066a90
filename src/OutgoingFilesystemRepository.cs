/*
 * Moves outbound faxes between the local outbound folder and S3. Listing picks up the PDFs in the
 * outbound folder. Uploading puts each one under outbound/{UserId}/ and moves the local file into
 * Sent. Results are JSON objects under outbound_result/{UserId}/ whose names lead back to a file
 * in Sent. Settling a result moves that file into Success or Failure and deletes the result
 * object. Calls therefore follow the order list, upload, get results, then success or error.
 */
using Amazon.S3;
using Amazon.S3.Model;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using TeldeDex.Data.Interfaces;
using TeldeDex.Data.Models;
using TeldeDex.IO.Models;

namespace TeldeDex.Data;

public class OutgoingFilesystemRepository : IOutgoingFileRepository
{
    readonly IMappingRepository _mappings;
    readonly IAwsSettingsRepository _awsSettings;
    readonly IAmazonS3 _client;
    readonly JsonSerializerOptions _jsonOptions;
    readonly ILogger<OutgoingFilesystemRepository> _logger;

    public OutgoingFilesystemRepository(
        IMappingRepository mappings,
        IAwsSettingsRepository awsSettings,
        IAmazonS3 client,
        JsonSerializerOptions jsonOptions,
        ILogger<OutgoingFilesystemRepository> logger)
    {
        _mappings = mappings;
        _awsSettings = awsSettings;
        _client = client;
        _jsonOptions = jsonOptions;
        _logger = logger;
    }

    public async Task<IEnumerable<OutgoingFile>> ListOutgoingFilesAsync()
    {
        var outgoingFiles = Directory.GetFiles(_mappings.OutboundFolder);

        var files = new List<OutgoingFile>();

        // Only PDFs directly in the outbound folder are listed; the Sent, Success and Failure
        // subfolders are not searched.
        foreach(var file in outgoingFiles.Where(f => f.EndsWith(".pdf")))
        {
            var fileName = Path.GetFileName(file);
            // Part 1 of the underscore-split name is From and part 2 is To, the reverse of
            // incoming names. For example, 'fax_111_222_x.pdf' gives From '111' and To '222'.
            var fileNameSplit = fileName.Split("_");
            files.Add(new OutgoingFile()
            {
                From = fileNameSplit[1],
                To = fileNameSplit[2],
                Path = file
            });
        }

        return files;
    }

    public async Task UploadFileAsync(OutgoingFile file)
    {
        using (var fileStream = File.OpenRead(file.Path))
        {
            await _client.PutObjectAsync(new PutObjectRequest
            {
                BucketName = _awsSettings.Bucket,
                Key = $"outbound/{_awsSettings.UserId}/{Path.GetFileName(file.Path)}",
                InputStream = fileStream
            });
        }
        // The move comes after the using block, so the read handle is closed first; on Windows an
        // open handle would make File.Move fail.
        File.Move(file.Path, Path.Combine(_mappings.OutboundFolder, "Sent", Path.GetFileName(file.Path)));
    }

    public async Task<IEnumerable<OutgoingFile>> GetResultsAsync()
    {
        var files = new List<OutgoingFile>();

        // The '/' delimiter limits the listing to result objects directly under the user's prefix.
        var result = await _client.ListObjectsV2Async(new ListObjectsV2Request
        {
            BucketName = _awsSettings.Bucket,
            Prefix = $"outbound_result/{_awsSettings.UserId}/",
            Delimiter = "/"
        });

        foreach (var file in result.S3Objects ?? new List<S3Object>())
        {
            // Each result is handled on its own. A download, parse or name failure is logged and
            // only that result is skipped.
            try
            {
                using var fileContents = await _client.GetObjectAsync(new GetObjectRequest
                {
                    BucketName = _awsSettings.Bucket,
                    Key = file.Key
                });
                var fax = await JsonSerializer.DeserializeAsync<Fax>(fileContents.ResponseStream, _jsonOptions);

                // The Sent path is the key's base name without its last extension. For example,
                // 'outbound_result/u/x_111_222_a.pdf.json' maps to Sent/x_111_222_a.pdf.
                var fileName = Path.GetFileName(file.Key);
                var fileNameSplit = fileName.Split("_");
                files.Add(new OutgoingFile()
                {
                    From = fileNameSplit[1],
                    To = fileNameSplit[2],
                    Path = Path.Combine(_mappings.OutboundFolder, "Sent", Path.GetFileNameWithoutExtension(file.Key)),
                    Result = fax,
                    ResultKey = file.Key
                });
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Failed to retrieve result {Key}", file.Key);
            }
        }

        return files;
    }

    public async Task SuccessFileAsync(OutgoingFile file)
    {
        // The move and the S3 delete are tried separately, and each failure is only logged. A
        // failed move still deletes the result, so that result is not returned again.
        try { File.Move(file.Path, Path.Combine(_mappings.OutboundFolder, "Success", Path.GetFileName(file.Path))); }
        catch (Exception ex) { _logger.LogError(ex, "Failed to move success file {Path}", file.Path); }

        try { await _client.DeleteAsync(_awsSettings.Bucket, file.ResultKey, null); }
        catch (Exception ex) { _logger.LogError(ex, "Failed to delete S3 result {ResultKey}", file.ResultKey); }
    }

    public async Task ErrorFileAsync(OutgoingFile file)
    {
        // Works like SuccessFileAsync, except that the local file goes to the Failure folder.
        try { File.Move(file.Path, Path.Combine(_mappings.OutboundFolder, "Failure", Path.GetFileName(file.Path))); }
        catch (Exception ex) { _logger.LogError(ex, "Failed to move error file {Path}", file.Path); }

        try { await _client.DeleteAsync(_awsSettings.Bucket, file.ResultKey, null); }
        catch (Exception ex) { _logger.LogError(ex, "Failed to delete S3 result {ResultKey}", file.ResultKey); }
    }
}

/*
 * Uses the shared S3StandIn fixture to check the outbound side. Uploading sends each listed PDF to
 * outbound/<user>/ and moves the local file into Sent. Result records under
 * outbound_result/<user>/, named after the PDF plus .json, are paired with files in Sent.
 * Unparsable records are skipped and left in the bucket. Filing a result moves the file into
 * Success or Failure and deletes its record.
 */
using Amazon.S3;
using Amazon.S3.Model;
using Microsoft.Extensions.Logging.Abstractions;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using TeldeDex.IO.Models;
using Xunit;

namespace TeldeDex.Data.Tests;

[Collection(nameof(S3StandIn))]
public class OutgoingFilesystemTests
{
    readonly S3StandIn _standIn;

    public OutgoingFilesystemTests(S3StandIn standIn)
    {
        _standIn = standIn;
    }

    /// <summary>
    /// Writes mappings.json before constructing, since MappingJsonRepository reads it. Building the
    /// repository also creates the Sent, Success and Failure folders under the outbound folder.
    /// </summary>
    static OutgoingFilesystemRepository Outgoing(AwsSettingsJsonRepository settings, IAmazonS3 client, string outbound)
    {
        BesideExecutable.Write("mappings.json", JsonSerializer.Serialize(new { OutboundFolder = outbound, Default = outbound }));
        var jsonOptions = new JsonSerializerOptions();
        return new OutgoingFilesystemRepository(
            new MappingJsonRepository(jsonOptions), settings, client, jsonOptions, NullLogger<OutgoingFilesystemRepository>.Instance);
    }

    [Fact]
    public async Task ListsPdfsAndUploadsThemIntoSent()
    {
        var (settings, client) = _standIn.Connect("uploads");
        var outbound = Path.Combine(BesideExecutable.NewFolder(), "out");
        var repository = Outgoing(settings, client, outbound);
        // For outgoing names the second part is From and the third is To, as asserted below.
        File.WriteAllText(Path.Combine(outbound, "out_15551234_18005550000_1.pdf"), "outgoing fax");
        // Not a PDF, so it is not listed.
        File.WriteAllText(Path.Combine(outbound, "readme.txt"), "not a fax");

        var file = Assert.Single(await repository.ListOutgoingFilesAsync());
        Assert.Equal(("15551234", "18005550000"), (file.From, file.To));

        await repository.UploadFileAsync(file);
        // The key is outbound/, then the user id "uploads", then the file name.
        var uploaded = await client.GetObjectAsync(settings.Bucket, "outbound/uploads/out_15551234_18005550000_1.pdf");
        using (var reader = new StreamReader(uploaded.ResponseStream))
            Assert.Equal("outgoing fax", await reader.ReadToEndAsync());
        // Uploading moves the file rather than copying it: the original is gone and a copy is in
        // Sent.
        Assert.False(File.Exists(file.Path));
        Assert.True(File.Exists(Path.Combine(outbound, "Sent", "out_15551234_18005550000_1.pdf")));
    }

    [Fact]
    public async Task FilesResultsUnderSuccessAndFailureAndSkipsBadRecords()
    {
        var (settings, client) = _standIn.Connect("results");
        var outbound = Path.Combine(BesideExecutable.NewFolder(), "out");
        var repository = Outgoing(settings, client, outbound);
        // Sent already exists because building the repository created it.
        File.WriteAllText(Path.Combine(outbound, "Sent", "out_1555_1800_1.pdf"), "a");
        File.WriteAllText(Path.Combine(outbound, "Sent", "out_1555_1801_2.pdf"), "b");
        // The first record succeeds and the second carries an error. The third is not JSON and has
        // no matching file in Sent.
        var records = new[]
        {
            ("out_1555_1800_1.pdf.json", """{ "to": "1800", "from": "1555", "status": "success" }"""),
            ("out_1555_1801_2.pdf.json", """{ "to": "1801", "from": "1555", "status": "failed", "error": { "code": 5109 } }"""),
            ("out_1555_1802_3.pdf.json", "not json"),
        };
        foreach (var (name, body) in records)
            await client.PutObjectAsync(new PutObjectRequest { BucketName = settings.Bucket, Key = "outbound_result/results/" + name, ContentBody = body });

        var results = (await repository.GetResultsAsync()).ToList();
        // The unparsable record is dropped without throwing, leaving two results.
        Assert.Equal(2, results.Count);
        // Success and failure are told apart by whether Error is set, the same rule the program's
        // loop uses.
        var success = results.Single(r => r.Result!.Error is null);
        var failure = results.Single(r => r.Result!.Error is not null);
        Assert.Equal(("1555", "1800", Path.Combine(outbound, "Sent", "out_1555_1800_1.pdf")), (success.From, success.To, success.Path));
        Assert.Equal(FaxErrorCode.FarEndNotAbleToReceive, failure.Result!.Error!.code);

        await repository.SuccessFileAsync(success);
        await repository.ErrorFileAsync(failure);
        Assert.True(File.Exists(Path.Combine(outbound, "Success", "out_1555_1800_1.pdf")));
        Assert.True(File.Exists(Path.Combine(outbound, "Failure", "out_1555_1801_2.pdf")));
        // Filing deletes each handled record, so only the unparsable one remains.
        var left = await client.ListObjectsV2Async(new ListObjectsV2Request { BucketName = settings.Bucket, Prefix = "outbound_result/results/" });
        Assert.Equal("outbound_result/results/" + records[2].Item1, Assert.Single(left.S3Objects).Key);
    }
}

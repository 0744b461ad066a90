/*
 * Uses the shared S3StandIn fixture to check that the bucket-backed incoming repository lists only
 * .pdf objects directly under the user's inbound prefix. It also checks that the repository reads
 * the body and deletes the object.
 */
using Amazon.S3.Model;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace TeldeDex.Data.Tests;

[Collection(nameof(S3StandIn))]
public class IncomingFileS3Tests
{
    readonly S3StandIn _standIn;

    public IncomingFileS3Tests(S3StandIn standIn)
    {
        _standIn = standIn;
    }

    [Fact]
    public async Task ListsDirectPdfChildrenOpensAndDeletes()
    {
        // Connect writes aws-settings.json with UserId "incoming", so the repository looks under
        // inbound/incoming/.
        var (settings, client) = _standIn.Connect("incoming");
        var keys = new[]
        {
            "inbound/incoming/abc_15551234_18005550000_1.pdf",
            "inbound/incoming/notes_15551234_18005550000_2.txt",
            "inbound/incoming/sub/def_15551234_18005550000_3.pdf",
            "inbound/other/ghi_15551234_18005550000_4.pdf",
        };
        foreach (var key in keys)
            await client.PutObjectAsync(new PutObjectRequest { BucketName = settings.Bucket, Key = key, ContentBody = "fax " + key });
        var repository = new IncomingFileS3Repository(client, settings);

        // Only keys[0] qualifies: keys[1] is not a PDF, keys[2] sits in a subfolder and keys[3]
        // belongs to another user.
        var file = Assert.Single(await repository.ListIncomingFilesAsync());
        Assert.Equal((keys[0], "15551234", "18005550000"), (file.Key, file.To, file.From));
        using (var reader = new StreamReader(await repository.GetFileStreamAsync(file)))
            Assert.Equal("fax " + keys[0], await reader.ReadToEndAsync());

        await repository.DeleteFileAsync(file);
        // The list is empty after the delete, so the object is gone from the bucket.
        Assert.Empty(await repository.ListIncomingFilesAsync());
    }
}

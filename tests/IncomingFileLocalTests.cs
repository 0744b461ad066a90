/*
 * Checks that the local inbound repository lists a fax from InboundFolder, takes its numbers from
 * the file name, streams its bytes and deletes it from disk.
 */
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
using Xunit;

namespace TeldeDex.Data.Tests;

public class IncomingFileLocalTests
{
    [Fact]
    public async Task ListsOpensAndDeletesInboundFiles()
    {
        var root = BesideExecutable.NewFolder();
        var inbound = Directory.CreateDirectory(Path.Combine(root, "in")).FullName + Path.DirectorySeparatorChar;
        // In this name the second underscore-separated part is To and the third is From, as the
        // assertion below checks.
        File.WriteAllBytes(Path.Combine(inbound, "abc_15551234_18005550000_1.pdf"), new byte[] { 1, 2, 3 });
        // The repository reads mappings.json beside the executable, so it is written there before
        // the repository is built.
        BesideExecutable.Write("mappings.json", JsonSerializer.Serialize(new
        {
            OutboundFolder = Path.Combine(root, "out"),
            Default = Path.Combine(root, "unsorted"),
            InboundFolder = inbound
        }));
        var repository = new IncomingFileLocalRepository(new MappingJsonRepository(new JsonSerializerOptions()));

        var file = Assert.Single(await repository.ListIncomingFilesAsync());
        Assert.Equal(("15551234", "18005550000", "abc_15551234_18005550000_1.pdf"), (file.To, file.From, file.FileName));

        using (var stream = await repository.GetFileStreamAsync(file))
        using (var copy = new MemoryStream())
        {
            await stream.CopyToAsync(copy);
            Assert.Equal(new byte[] { 1, 2, 3 }, copy.ToArray());
        }

        await repository.DeleteFileAsync(file);
        // Deleting removes the file itself, so the inbound folder ends up empty.
        Assert.Empty(Directory.GetFiles(inbound));
    }
}

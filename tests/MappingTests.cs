/*
 * Checks that building the mapping repository creates Sent, Success and Failure under
 * OutboundFolder. It also checks that GetByToAsync picks the first mapping whose To and From
 * prefixes match, otherwise Default, expands the path placeholders and creates the folder.
 */
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
using TeldeDex.Data.Models;
using Xunit;

namespace TeldeDex.Data.Tests;

public class MappingTests
{
    [Fact]
    public async Task RoutesByFirstMatchingPrefixesElseDefault()
    {
        var root = BesideExecutable.NewFolder();
        BesideExecutable.Write("mappings.json", JsonSerializer.Serialize(new
        {
            OutboundFolder = Path.Combine(root, "out"),
            Default = Path.Combine(root, "unsorted", "{{to}}-{{from_full}}"),
            Mappings = new[]
            {
                new { To = "1555", From = "1800", Path = Path.Combine(root, "{{to}}-{{from}}", "{{to_full}}-{{from_full}}") },
                new { To = "1555", From = "", Path = Path.Combine(root, "{{to}}", "other") },
            }
        }));
        var mappings = new MappingJsonRepository(new JsonSerializerOptions());

        foreach (var folder in new[] { "Sent", "Success", "Failure" })
            Assert.True(Directory.Exists(Path.Combine(root, "out", folder)));

        // The first fax matches both mappings but gets the first, which gives
        // 1555-1800/15551234-18005550000. So {{to}}/{{from}} become the prefixes and the _full
        // forms the whole numbers. From 12125550000 fails the 1800 prefix and falls to the second
        // mapping. 16665550000 matches neither and uses Default.
        var cases = new[]
        {
            ("15551234", "18005550000", Path.Combine(root, "1555-1800", "15551234-18005550000")),
            ("15551234", "12125550000", Path.Combine(root, "1555", "other")),
            ("16665550000", "18005550000", Path.Combine(root, "unsorted", "16665550000-18005550000")),
        };
        foreach (var (to, from, expected) in cases)
        {
            var mapping = await mappings.GetByToAsync(new IncomingFile { To = to, From = from, Key = "k" });
            Assert.Equal(expected, mapping.Path);
            Assert.True(Directory.Exists(expected));
        }
    }
}

/*
 * Loads mappings.json from the application base directory once, then makes sure the outbound
 * folder and its Sent, Success and Failure subfolders exist. GetByToAsync routes an incoming file
 * to a mapping. A mapping is a candidate when its To is a prefix of the file's To, and the first
 * candidate whose From is a prefix of the file's From wins. If none does, the default path is
 * used. Placeholders in the chosen path and printer are then filled in, and the target directory
 * is created.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using TeldeDex.Data.Interfaces;
using TeldeDex.Data.Models;

namespace TeldeDex.Data;

public class MappingJsonRepository : IMappingRepository
{
    readonly MappingsFile _mappingsFile;

    public string OutboundFolder => _mappingsFile.OutboundFolder;
    public string InboundFolder => _mappingsFile.InboundFolder;

    public MappingJsonRepository(JsonSerializerOptions jsonOptions)
    {
        var currentFolder = Path.GetDirectoryName(AppContext.BaseDirectory);

        var file = new FileInfo(Path.Combine(currentFolder, "mappings.json"));

        using var fs = file.Open(FileMode.Open, FileAccess.Read);
        _mappingsFile = JsonSerializer.Deserialize<MappingsFile>(fs, jsonOptions);

        if (!Directory.Exists(OutboundFolder)) Directory.CreateDirectory(OutboundFolder);
        if (!Directory.Exists(Path.Combine(OutboundFolder, "Sent")))
            Directory.CreateDirectory(Path.Combine(OutboundFolder, "Sent"));
        if (!Directory.Exists(Path.Combine(OutboundFolder, "Success")))
            Directory.CreateDirectory(Path.Combine(OutboundFolder, "Success"));
        if (!Directory.Exists(Path.Combine(OutboundFolder, "Failure")))
            Directory.CreateDirectory(Path.Combine(OutboundFolder, "Failure"));
    }

    public async Task<Mapping> GetByToAsync(IncomingFile file)
    {
        var defaultMapping = new Mapping() { From = file.From, To = file.To, Path = _mappingsFile.Default };

        // File order breaks ties. For example, mappings with To '55' and To '555' both match a
        // file sent to '5551', and the one listed earlier is tried first.
        var mappings = _mappingsFile.Mappings.Where(m => file.To.StartsWith(m.To));

        var match = mappings.FirstOrDefault(m => file.From.StartsWith(m.From));

        // A fresh Mapping is built so that filling in placeholders never changes the mapping
        // loaded from the file.
        var mapping = match is null
            ? defaultMapping
            : new Mapping() { From = match.From, To = match.To, Path = match.Path, Printer = match.Printer };

        // The Path getter has already replaced {{to}} and {{from}} with the mapping's own
        // prefixes; {{to_full}} and {{from_full}} take the file's full numbers.
        if (!string.IsNullOrEmpty(mapping.Path))
            mapping.Path = mapping.Path.Replace("{{to_full}}", file.To).Replace("{{from_full}}", file.From);
        else
            mapping.Path = _mappingsFile.Default;

        if (!string.IsNullOrEmpty(mapping.Printer))
            mapping.Printer = mapping.Printer.Replace("{{to_full}}", file.To).Replace("{{from_full}}", file.From);

        if (!Directory.Exists(mapping.Path)) Directory.CreateDirectory(mapping.Path);

        return mapping;
    }

    public async Task<IEnumerable<Mapping>> GetAllAsync()
    {
        return _mappingsFile.Mappings;
    }
}

/*
 * Root of mappings.json: the mapping list (empty when the file has none), a default path, and the
 * outbound and inbound folders.
 */
using System.Collections.Generic;

namespace TeldeDex.Data.Models;

public class MappingsFile
{
    public MappingsFile()
    {
        Mappings = new List<Mapping>();
    }

    public List<Mapping> Mappings { get; set; }

    public required string Default { get; set; }

    public required string OutboundFolder { get; set; }

    public string InboundFolder { get; set; }
}

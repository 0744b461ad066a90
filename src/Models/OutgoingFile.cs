/*
 * An outbound fax file with its numbers and local path, plus the send result and that result's S3
 * key once they are known.
 */
using TeldeDex.IO.Models;

namespace TeldeDex.Data.Models;

public class OutgoingFile
{
    public string From { get; set; }
    public string To { get; set; }
    public string Path { get; set; }
    public Fax? Result { get; set; }
    public string? ResultKey { get; set; }
}

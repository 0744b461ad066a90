/*
 * A blacklist rule matched by To and From number prefixes, with an ApplyTo list.
 */
namespace TeldeDex.Data.Models;

public class BlacklistEntry
{
    public required string ToPrefix { get; set; }

    public required string FromPrefix { get; set; }

    public required string[] ApplyTo { get; set; }
}

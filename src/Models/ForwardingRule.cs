/*
 * A forwarding rule matched by To and From prefixes and a page range, naming the numbers to
 * forward to and from.
 */
namespace TeldeDex.Data.Models;

public class ForwardingRule
{
    public required string ToPrefix { get; set; }

    public required string FromPrefix { get; set; }

    public required int MinPages { get; set; }

    public int? MaxPages { get; set; }

    public required string ForwardTo { get; set; }

    public required string ForwardFrom { get; set; }
}

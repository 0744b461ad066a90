/*
 * A routing rule whose Path and Printer getters replace {{to}} and {{from}} with this mapping's
 * own To and From on every read, while the raw templates stay stored.
 */
namespace TeldeDex.Data.Models;

public class Mapping
{
    public required string From { get; set; }

    public required string To { get; set; }

    private string? _path;
    public string? Path { get => _path?.Replace("{{to}}", To).Replace("{{from}}", From); set => _path = value; }

    private string? _printer;
    public string? Printer { get => _printer?.Replace("{{to}}", To).Replace("{{from}}", From); set => _printer = value; }
}

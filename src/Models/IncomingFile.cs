/*
 * An incoming fax's numbers and storage key; FileName is the last '/' segment of the key.
 */
using System.Linq;

namespace TeldeDex.Data.Models;

public class IncomingFile
{
    public string? From { get; set; }
    public string? To { get; set; }
    public required string Key { get; set; }

    public string FileName => Key.Split('/').Last();
}

/*
 * Resolves the routing mapping for an incoming file and exposes the paths of the inbound and
 * outbound folders.
 */
using System.Threading.Tasks;
using TeldeDex.Data.Models;

namespace TeldeDex.Data.Interfaces;

public interface IMappingRepository
{
    Task<Mapping?> GetByToAsync(IncomingFile file);

    string OutboundFolder { get; }
    string InboundFolder { get; }
}

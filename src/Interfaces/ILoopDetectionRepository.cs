/*
 * Keeps a file hash for each fax key, for a given number of hours.
 */
using System.Threading.Tasks;

namespace TeldeDex.Data.Interfaces;

public interface ILoopDetectionRepository
{
    Task<string?> GetHashAsync(string faxKey);
    Task StoreAsync(string faxKey, string fileHash, int ttlHours);
}

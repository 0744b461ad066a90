/*
 * Contract that asynchronously returns the blacklist entries for a given user.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TeldeDex.Data.Models;

namespace TeldeDex.Data.Interfaces;

public interface IBlacklistRepository
{
    Task<IEnumerable<BlacklistEntry>> GetEntriesAsync(string user);
}

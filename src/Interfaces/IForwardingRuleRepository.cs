/*
 * Contract that asynchronously returns the forwarding rules for a given user.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TeldeDex.Data.Models;

namespace TeldeDex.Data.Interfaces;

public interface IForwardingRuleRepository
{
    Task<IEnumerable<ForwardingRule>> GetRulesAsync(string user);
}

/*
 * Contract for the outbound fax flow: list local files, upload them, fetch the send results, then
 * settle each one as success or error.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TeldeDex.Data.Models;

namespace TeldeDex.Data.Interfaces;

public interface IOutgoingFileRepository
{
    Task<IEnumerable<OutgoingFile>> ListOutgoingFilesAsync();
    Task UploadFileAsync(OutgoingFile file);
    Task<IEnumerable<OutgoingFile>> GetResultsAsync();
    Task SuccessFileAsync(OutgoingFile file);
    Task ErrorFileAsync(OutgoingFile file);
}

/*
 * Contract for an inbox of incoming fax files: list them, then open or delete each one through its
 * IncomingFile record.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using TeldeDex.Data.Models;

namespace TeldeDex.Data.Interfaces;

public interface IIncomingFileRepository
{
    Task<IEnumerable<IncomingFile>> ListIncomingFilesAsync();

    Task<Stream> GetFileStreamAsync(IncomingFile file);

    Task DeleteFileAsync(IncomingFile file);
}

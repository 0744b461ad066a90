/*
 * Treats the mapping's inbound folder as a local fax inbox. Listing builds an IncomingFile for
 * each file from its name and stores a forward-slash key. Opening and deleting turn that key back
 * into a path by changing the slashes to backslashes and appending it to the inbound folder.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using TeldeDex.Data.Interfaces;
using TeldeDex.Data.Models;

namespace TeldeDex.Data;
public partial class IncomingFileLocalRepository : IIncomingFileRepository
{
    readonly IMappingRepository _mappings;

    public IncomingFileLocalRepository(IMappingRepository mappings)
    {
        _mappings = mappings;
    }

    public async Task<Stream> GetFileStreamAsync(IncomingFile file)
    {
        return File.Open(_mappings.InboundFolder + file.Key.Replace("/", "\\"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
    }

    public async Task DeleteFileAsync(IncomingFile file)
    {
        File.Delete(_mappings.InboundFolder + file.Key.Replace("/", "\\"));
    }

    public async Task<IEnumerable<IncomingFile>> ListIncomingFilesAsync()
    {
        var files = Directory.GetFiles(_mappings.InboundFolder);
        var incomingFiles = new List<IncomingFile>();

        foreach (var file in files)
        {
            var relativeFile = file.Replace(_mappings.InboundFolder, "");
            // The file name is split on underscores: part 1 becomes To and part 2 becomes From, so
            // every name needs at least three parts. For example, 'a_111_222_b.pdf' gives To '111'
            // and From '222'.
            var fileSplit = relativeFile.Split('\\').Last().Split("_");

            incomingFiles.Add(new IncomingFile
            {
                To = fileSplit[1],
                From = fileSplit[2],
                Key = relativeFile.Replace("\\", "/")
            });
        }
        return incomingFiles;
    }
}

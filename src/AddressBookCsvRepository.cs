/*
 * Reads every address book row from a CSV file once, during construction, and serves that fixed
 * list through Entries, so later edits to the file are not seen.
 */
using CsvHelper;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TeldeDex.Data.Interfaces;
using TeldeDex.Data.Models;

namespace TeldeDex.Data;

public partial class AddressBookCsvRepository : IAddressBookRepository
{
    readonly IEnumerable<AddressBookEntry> _entries;

    public AddressBookCsvRepository(string filePath)
    {
        using var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        using var reader = new StreamReader(stream);
        using var csvReader = new CsvReader(reader, CultureInfo.InvariantCulture, false);

        // ToList materializes the rows now, because the CSV reader and the file stream are
        // disposed when the constructor returns.
        _entries = csvReader.GetRecords<AddressBookEntry>().ToList();
    }

    IEnumerable<AddressBookEntry> IAddressBookRepository.Entries => _entries;
}

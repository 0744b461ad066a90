using System.Collections.Generic;
using System.Linq;
using TeldeDex.Data.Interfaces;
using TeldeDex.Data.Models;

namespace TeldeDex.Data;

/// <summary>
/// The lookups shared by both address books, over the entries each one holds.
/// </summary>
public abstract class AddressBookLookup
{
    IEnumerable<AddressBookEntry> Entries => ((IAddressBookRepository)this).Entries;

    public IEnumerable<AddressBookEntry> GetByName(string name) => Entries.Where(e => e.Name == name);

    public IEnumerable<AddressBookEntry> GetByFaxNumber(string number) => Entries.Where(e => e.FaxNumber == number);
}

public partial class AddressBookCsvRepository : AddressBookLookup { }

public partial class AddressBookMemoryRepository : AddressBookLookup { }

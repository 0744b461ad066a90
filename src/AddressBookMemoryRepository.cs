/*
 * Serves an address book that is always empty: the list is created here, and nothing in this class
 * adds to it.
 */
using System.Collections.Generic;
using TeldeDex.Data.Interfaces;
using TeldeDex.Data.Models;

namespace TeldeDex.Data;

public partial class AddressBookMemoryRepository : IAddressBookRepository
{
    readonly IEnumerable<AddressBookEntry> _entries;

    public AddressBookMemoryRepository()
    {
        _entries = new List<AddressBookEntry> ();
    }

    IEnumerable<AddressBookEntry> IAddressBookRepository.Entries => _entries; 
}

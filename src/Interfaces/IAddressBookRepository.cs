/*
 * Contract for an address book: the full set of entries, plus lookups by name and by fax number.
 */
using System.Collections.Generic;
using TeldeDex.Data.Models;

namespace TeldeDex.Data.Interfaces;
public interface IAddressBookRepository
{
    IEnumerable<AddressBookEntry> Entries { get; }

    IEnumerable<AddressBookEntry> GetByName(string name);
    IEnumerable<AddressBookEntry> GetByFaxNumber(string number);
}

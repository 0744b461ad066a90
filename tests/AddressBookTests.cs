/*
 * Checks that the CSV address book finds entries by exact name and by fax number, and returns
 * nothing for an unknown number. It also checks that the in-memory book has no entry for the
 * number used.
 */
using System.IO;
using System.Linq;
using TeldeDex.Data.Interfaces;
using Xunit;

namespace TeldeDex.Data.Tests;

public class AddressBookTests
{
    [Fact]
    public void LooksUpByNameAndByFaxNumber()
    {
        var csv = Path.Combine(BesideExecutable.NewFolder(), "book.csv");
        File.WriteAllText(csv,
            "Name,PointOfContact,FaxNumber\n" +
            "Acme,Ann,15551234\n" +
            "Acme Billing,Bob,15551234\n" +
            "Globex,Gil,18005550000\n");
        IAddressBookRepository book = new AddressBookCsvRepository(csv);

        Assert.Equal("Gil", Assert.Single(book.GetByName("Globex")).PointOfContact);
        // Two rows share 15551234, so both come back, in the order they appear in the CSV.
        Assert.Equal(new[] { "Acme", "Acme Billing" }, book.GetByFaxNumber("15551234").Select(e => e.Name));
        Assert.Empty(book.GetByFaxNumber("19995550000"));
        Assert.Empty(((IAddressBookRepository)new AddressBookMemoryRepository()).GetByFaxNumber("15551234"));
    }
}

/*
 * One address book row: a name, a point of contact and a fax number.
 */
namespace TeldeDex.Data.Models
{
    public class AddressBookEntry
    {
        public string Name { get; set; }

        public string PointOfContact { get; set; }

        public string FaxNumber { get; set; }
    }
}

/*
 * Holds one client delivery address: city, street and text fields for district, house, apartment,
 * entrance, intercom, floor, phone and comment. Each value is set only by the constructor. Numbers
 * are kept as text, not parsed.
 */
namespace Brarovo.Front.Automation.Tests.Framework.TestData.TestEnums
{
    /// <summary>
    /// A delivery address of a client.
    /// </summary>
    public sealed class DeliveryClientAddress
    {
        public City City { get; }
        /// <summary>
        /// The street carries its own city, and nothing here checks that it matches City.
        /// </summary>
        public Street Street { get; }
        public string District { get; }
        public string HouseNumber { get; }
        public string ApartmentNumber { get; }
        public string Entrance { get; }
        public string IntercomCode { get; }
        public string Floor { get; }
        public string PhoneNumber { get; }
        public string Comment { get; }

        /// <summary>
        /// No argument is checked, so any property may read null.
        /// </summary>
        public DeliveryClientAddress(City city, Street street, string district, string houseNumber, string apartmentNumber, string entrance, string intercomCode, string floor, string phoneNumber, string comment)
        {
            City = city;
            Street = street;
            District = district;
            HouseNumber = houseNumber;
            ApartmentNumber = apartmentNumber;
            Entrance = entrance;
            IntercomCode = intercomCode;
            Floor = floor;
            PhoneNumber = phoneNumber;
            Comment = comment;
        }
    }
}

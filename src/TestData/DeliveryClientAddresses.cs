/*
 * Delivery address fixtures that pair a City with a Street of the same city and add house,
 * apartment, entrance, intercom, floor, phone and comment text. Each value is one shared instance,
 * referenced by a client in DeliveryClients.
 */
using Brarovo.Front.Automation.Tests.Framework.TestData.TestEnums;

using System.Collections.Generic;

namespace Brarovo.Front.Automation.Tests.Framework.TestData
{
    public static class DeliveryClientAddresses
    {
        /// <summary>
        /// Fills every field, district and comment included, with short values.
        /// </summary>
        public static readonly DeliveryClientAddress LeninaMoscowIvanPetrov = new DeliveryClientAddress(
            city: Cities.Moscow,
            street: Streets.LeninaMoscow,
            district: "Район1",
            houseNumber: "1",
            apartmentNumber: "2",
            entrance: "4",
            intercomCode: "6",
            floor: "5",
            phoneNumber: "3",
            comment: "примечание к адресу");

        /// <summary>
        /// Second address of the same client. It uses three-digit numbers and leaves district and
        /// comment empty.
        /// </summary>
        public static readonly DeliveryClientAddress HerzenMoscowIvanPetrov = new DeliveryClientAddress(
            city: Cities.Moscow,
            street: Streets.HerzenMoscow,
            district: string.Empty,
            houseNumber: "101",
            apartmentNumber: "202",
            entrance: "404",
            intercomCode: "606",
            floor: "505",
            phoneNumber: "303",
            comment: string.Empty);

        /// <summary>
        /// Pushes fields to long values: ten-character numbers, words in the intercom and floor
        /// fields, the 60-character street and a comment made of one phrase repeated, ending in
        /// "1".
        /// </summary>
        public static readonly DeliveryClientAddress LongStreetName = new DeliveryClientAddress(
            city: Cities.Moscow,
            street: Streets.LongStreetNameMoscow,
            district: string.Empty,
            houseNumber: "1234567890",
            apartmentNumber: "2345678901",
            entrance: "5544101202",
            intercomCode: "№2323вызов",
            floor: "первый 112",
            phoneNumber: "2233111012",
            comment: "примечание к адресу примечание к адресу примечание к адресу примечание к адресу примечание к адресу примечание к адресу примечание к адресу примечание к адресу примечание к адресу примечание к адресу примечание к адресу примечание к адресу примечание к адресу примечание к адресу примечание к адресу примечание к адресу примечание к адресу примечание к адресу примечание к адресу примечание к адресу примечание к адресу примечание к адресу примечание к адресу примечание к адресу примечание к адресу примечание к адресу1");

        /// <summary>
        /// Same street as the first Ivan Petrov address, but only the house number is filled.
        /// </summary>
        public static readonly DeliveryClientAddress LeninaMoscowIgorPetrov = new DeliveryClientAddress(
            city: Cities.Moscow,
            street: Streets.LeninaMoscow,
            district: string.Empty,
            houseNumber: "3",
            apartmentNumber: string.Empty,
            entrance: string.Empty,
            intercomCode: string.Empty,
            floor: string.Empty,
            phoneNumber: string.Empty,
            comment: string.Empty);

        /// <summary>
        /// The only Kazan address. Its Street also belongs to Cities.Kazan.
        /// </summary>
        public static readonly DeliveryClientAddress BolshayaKrasnayaKazanPetrSergeevich = new DeliveryClientAddress(
            city: Cities.Kazan,
            street: Streets.BolshayaKrasnayaKazan,
            district: string.Empty,
            houseNumber: "125",
            apartmentNumber: string.Empty,
            entrance: "4",
            intercomCode: string.Empty,
            floor: string.Empty,
            phoneNumber: "80",
            comment: string.Empty);

        /// <summary>
        /// Static initializers run in textual order, so this stays below the address fields, which
        /// would otherwise still be null when Enumerate runs.
        /// </summary>
        public static readonly IList<DeliveryClientAddress> DeliveryClientAddressesValues = TestDataHelper.Enumerate<DeliveryClientAddress>(typeof(DeliveryClientAddresses));
    }
}

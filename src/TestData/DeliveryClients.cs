/*
 * Delivery client fixtures, each with a name, surname, phone numbers, allergy and extra info, a
 * blacklist flag, a comment and a list of addresses from DeliveryClientAddresses. The initializers
 * read DeliveryClientAddresses fields, so that class, and through it Streets and Cities, is
 * initialized before these values are built. Comment is null for most clients, string.Empty for
 * one, and text for two. A list built by TestDataHelper.Enumerate over this type closes the class.
 */
using Brarovo.Front.Automation.Tests.Framework.TestData.TestEnums;

using System.Collections.Generic;

namespace Brarovo.Front.Automation.Tests.Framework.TestData
{
    public static class DeliveryClients
    {
        /// <summary>
        /// One phone, no surname, no addresses, and a null comment.
        /// </summary>
        public static readonly DeliveryClient MariyaPavlovna = new DeliveryClient(
            name: "Мария Павловна",
            surname: string.Empty,
            phoneNumbers: new [] { "+79141014510" },
            allergyInfo: string.Empty,
            additionalInfo: string.Empty,
            isInBlackList: false,
            comment: null,
            addresses: new List<DeliveryClientAddress>());

        /// <summary>
        /// Two phone numbers, both starting with +7, and no addresses.
        /// </summary>
        public static readonly DeliveryClient Kseniya = new DeliveryClient(
            name: "Ксения",
            surname: "Мартынова",
            phoneNumbers: new[] { "+71111012233", "+79171112233" },
            allergyInfo: string.Empty,
            additionalInfo: string.Empty,
            isInBlackList: false,
            comment: null,
            addresses: new List<DeliveryClientAddress>());

        /// <summary>
        /// Two addresses and two phones in different country formats. The second phone has twelve
        /// digits after the plus and the first has eleven. It carries comment text while
        /// isInBlackList is false.
        /// </summary>
        public static readonly DeliveryClient Ivan = new DeliveryClient(
            name: "Иван",
            surname: "Петров",
            phoneNumbers: new[]
            {
                "+14564123456",
                "+791114455606"
            },
            allergyInfo: "231",
            additionalInfo: "дополнительные сведения",
            isInBlackList: false,
            comment: "причина черного списка",
            addresses: new List<DeliveryClientAddress>
            {
                DeliveryClientAddresses.LeninaMoscowIvanPetrov,
                DeliveryClientAddresses.HerzenMoscowIvanPetrov
            });

        /// <summary>
        /// Name, surname and allergy info are each exactly 60 characters long, and the phone has
        /// thirteen digits. It is the only blacklisted client, with a long reason in comment and
        /// the long-value address.
        /// </summary>
        public static readonly DeliveryClient ClientWithLongData = new DeliveryClient(
            name: "имя отчество клиента имя отчество клиента имя отчество клиен",
            surname: "фамилия фамилия фамилия фамилия фамилия фамилия фамилия фами",
            phoneNumbers: new[] { "+7910112234564" },
            allergyInfo: "123456789012345678901234567890123456789012345678901234567890",
            additionalInfo: "дополнительные сведения клиента дополнительные сведения клиента дополнительные сведения клиента дополнительные сведения клиента дополнительные сведения клиента дополнительные сведения клиента дополнительные сведения клиента дополнительные сведения клиента дополнительные сведения клиента дополнительные сведения клиента дополнительные сведения клиента дополнительные сведения клиента дополнительные сведения клиента дополнительные сведения клиента дополнительные сведения клиента дополнительные сведе",
            isInBlackList: true,
            comment: "причина черного списка причина черного списка причина черного списка причина черного списка причина черного списка причина черного списка причина черного списка причина черного списка причина черного списка причина черного списка причина черного списка причина черного списка причина черного списка причина черного списка причина черного списка причина черного списка причина черного списка причина черного списка причина черного списка причина черного списка причина черного списка причина черного с",
            addresses: new List<DeliveryClientAddress>
            {
                DeliveryClientAddresses.LongStreetName
            });

        /// <summary>
        /// Shares Ivan's surname and the Lenina street, so neither surname nor street alone tells
        /// these two clients apart.
        /// </summary>
        public static readonly DeliveryClient Igor = new DeliveryClient(
            name: "Игорь",
            surname: "Петров",
            phoneNumbers: new[] { "+71111012234" },
            allergyInfo: string.Empty,
            additionalInfo: string.Empty,
            isInBlackList: false,
            comment: null,
            addresses: new List<DeliveryClientAddress>
            {
                DeliveryClientAddresses.LeninaMoscowIgorPetrov
            });

        /// <summary>
        /// The only client with a Kazan address, and one of two, with Ivan, whose allergy and extra
        /// info are filled.
        /// </summary>
        public static readonly DeliveryClient PetrSergeevich = new DeliveryClient(
            name: "Петр Сергеевич",
            surname: "Трофимов",
            phoneNumbers: new[] { "+71231237979" },
            allergyInfo: "1357",
            additionalInfo: "вечный студент, постоянный клиент",
            isInBlackList: false,
            comment: null,
            addresses: new List<DeliveryClientAddress>
            {
                DeliveryClientAddresses.BolshayaKrasnayaKazanPetrSergeevich
            });

        /// <summary>
        /// Only a name, surname and one phone are set, and the address list is empty.
        /// </summary>
        public static readonly DeliveryClient Andoim = new DeliveryClient(
            name: "Андоим",
            surname: "Авдейов",
            phoneNumbers: new[] { "+45165276685" },
            allergyInfo: string.Empty,
            additionalInfo: string.Empty,
            isInBlackList: false,
            comment: null,
            addresses: new List<DeliveryClientAddress>());

        /// <summary>
        /// Set up like the other minimal clients, with one phone and no addresses. Only its name
        /// text differs.
        /// </summary>
        public static readonly DeliveryClient DeletedClient = new DeliveryClient(
            name: "удаленный гость",
            surname: string.Empty,
            phoneNumbers: new[] { "+11054411000" },
            allergyInfo: string.Empty,
            additionalInfo: string.Empty,
            isInBlackList: false,
            comment: null,
            addresses: new List<DeliveryClientAddress>());

        /// <summary>
        /// The only client that passes string.Empty rather than null for comment.
        /// </summary>
        public static readonly DeliveryClient Pavel = new DeliveryClient(
            name: "Павел",
            surname: "Смирнов",
            phoneNumbers: new[] { "+79234567333" },
            allergyInfo: string.Empty,
            additionalInfo: string.Empty,
            isInBlackList: false,
            comment: string.Empty,
            addresses: new List<DeliveryClientAddress>());

        /// <summary>
        /// Runs after every client field above has been assigned, because static initializers
        /// execute in declaration order.
        /// </summary>
        public static readonly IList<DeliveryClient> DeliveryClientsValues = TestDataHelper.Enumerate<DeliveryClient>(typeof(DeliveryClients));
    }
}

/*
 * Holds one delivery client's name, phones, notes, blacklist flag and addresses in getter-only
 * properties that only the constructor sets.
 */
using System.Collections.Generic;
using Brarovo.Front.Automation.Tests.Framework.TestData.TestEnums;

namespace Brarovo.Front.Automation.Tests.Framework.TestData
{
    /// <summary>
    /// A delivery client with phones and addresses.
    /// </summary>
    public sealed class DeliveryClient
    {
        public string Name { get; }
        public string Surname { get; }
        /// <summary>
        /// The array is stored as passed, not copied, so later changes by the caller show through.
        /// </summary>
        public string[] PhoneNumbers { get; }
        public string AllergyInfo { get; }
        public string AdditionalInfo { get; }
        public bool IsInBlackList { get; }
        public string Comment { get; }
        /// <summary>
        /// The list is stored as passed, not copied, and it stays mutable through this getter.
        /// </summary>
        public List<DeliveryClientAddress> Addresses { get; }

        /// <summary>
        /// No argument is checked, so any property may read null.
        /// </summary>
        public DeliveryClient(string name, string surname, string[] phoneNumbers, string allergyInfo, string additionalInfo, bool isInBlackList, string comment, List<DeliveryClientAddress> addresses)
        {
            Name = name;
            Surname = surname;
            PhoneNumbers = phoneNumbers;
            AllergyInfo = allergyInfo;
            AdditionalInfo = additionalInfo;
            IsInBlackList = isInBlackList;
            Comment = comment;
            Addresses = addresses;
        }
    }
}

using System;
using System.Runtime.Serialization;
using VelmeNia.BuildingSecurity.Mobile.Enum;

namespace VelmeNia.BuildingSecurity.Mobile.Models
{
    /// <summary>
    /// Data contract for one cardholder record as sent by the security server. Each member is bound
    /// to an explicit camelCase JSON name, so renaming a property in C# is safe but changing a
    /// DataMember Name breaks the wire format. Under DataContract rules only the marked members are
    /// serialized. StartTimestamp and ExpireTimestamp are nullable, so a record may carry no
    /// validity window at all, and callers must handle null before comparing dates. CardType binds
    /// to an enum, so a value the server sends that the enum does not define needs care when the
    /// enum changes. Key and PartitionIdentifier are plain strings with no format checked here.
    /// </summary>
    [DataContract]
    public class Cardholder
    {
        #region Properties

        /// <summary>
        /// Gets or sets the partition Identifier
        /// </summary>
        [DataMember(Name = "partitionIdentifier")]
        public string PartitionIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the partition Name
        /// </summary>       
        [DataMember(Name = "partitionName")]
        public string PartitionName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the public
        /// </summary>       
        [DataMember(Name = "isPublic")]
        public bool IsPublic { get; set; }

        /// <summary>
        /// Gets or sets the cardholder Identifier
        /// </summary>       
        [DataMember(Name = "cardholderIdentifier")]
        public string CardholderIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the first name
        /// </summary>       
        [DataMember(Name = "firstName")]
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets the middle name
        /// </summary>       
        [DataMember(Name = "middleName")]
        public string MiddleName { get; set; }

        /// <summary>
        /// Gets or sets the last name
        /// </summary>       
        [DataMember(Name = "lastName")]
        public string LastName { get; set; }

        /// <summary>
        /// Gets or sets the employee identifier
        /// </summary>       
        [DataMember(Name = "employeeIdentifier")]
        public string EmployeeIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the company name
        /// </summary>       
        [DataMember(Name = "companyName")]
        public string CompanyName { get; set; }

        /// <summary>
        /// Gets or sets the department name
        /// </summary>       
        [DataMember(Name = "departmentName")]
        public string DepartmentName { get; set; }

        /// <summary>
        /// Gets or sets The email address
        /// </summary>   
        [DataMember(Name = "emailAddress")]
        public string EmailAddress { get; set; }

        /// <summary>
        /// Gets or sets the phone number
        /// </summary>       
        [DataMember(Name = "phoneNumber")]
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Gets or sets the street address
        /// </summary>       
        [DataMember(Name = "streetAddress")]
        public string StreetAddress { get; set; }

        /// <summary>
        /// Gets or sets the type of card holder.
        /// </summary>       
        [DataMember(Name = "cardType")]
        public CardType CardType { get; set; }

        /// <summary>
        /// Gets or sets the start timestamp
        /// </summary>
        [DataMember(Name = "startTimestamp")]
        public DateTimeOffset? StartTimestamp { get; set; }

        /// <summary>
        /// Gets or sets the expire timestamp
        /// </summary>
        [DataMember(Name = "expireTimestamp")]
        public DateTimeOffset? ExpireTimestamp { get; set; }

        /// <summary>
        /// Gets or sets the key.
        /// </summary>       
        [DataMember(Name ="key")]
        public string Key { get; set; }
        #endregion
    }
}

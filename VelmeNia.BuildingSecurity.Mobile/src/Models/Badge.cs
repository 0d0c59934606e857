using System;
using System.Runtime.Serialization;

namespace VelmeNia.BuildingSecurity.Mobile.Models
{
    /// <summary>
    /// Cardholder badge as read from the server's data, with one property per field. The two
    /// timestamps are nullable, so a field that is absent or null stays null rather than becoming
    /// the minimum date. The int and bool properties are not nullable: a missing field reads as 0
    /// or false, so a zero code or a cleared flag cannot be told apart from a field the server
    /// never sent. PinCode is an int, so leading zeros are lost; a value sent as 0042 reads back as
    /// 42. BadgeNumber is a string and keeps its text as sent. EventPrivilege is a string while
    /// SecurityLevel, IssueLevel and GuardTourPriority are ints, so compare them with the matching
    /// type. UseEnterpriseRights is an int, not a bool, so any value other than 0 and 1 passes
    /// through unchanged. No property is checked on assignment: an expiry before the start, or a
    /// negative level or code, is stored as given. The cardholder name parts are separate and each
    /// may be null. Code that joins them for display must skip a missing middle name.
    /// </summary>
    public class Badge
    {
        /// <summary>
        /// Gets or sets the partition identifier.
        /// </summary>
        /// <value>
        /// The partition identifier.
        /// </value>
        [DataMember(Name = "partitionIdentifier")]
        public string PartitionIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the name of the partition.
        /// </summary>
        /// <value>
        /// The name of the partition.
        /// </value>
        [DataMember(Name = "partitionName")]
        public string PartitionName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="Badge"/> is public.
        /// </summary>
        /// <value>
        ///   <c>true</c> if public; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "isPublic")]
        public bool IsPublic { get; set; }

        /// <summary>
        /// Gets or sets the cardholder identifier.
        /// </summary>
        /// <value>
        /// The cardholder identifier.
        /// </value>
        [DataMember(Name = "cardholderIdentifier")]

        public string CardholderIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the name of the cardholder first.
        /// </summary>
        /// <value>
        /// The name of the cardholder first.
        /// </value>
        [DataMember(Name = "cardholderFirstName")]
        public string CardholderFirstName { get; set; }

        /// <summary>
        /// Gets or sets the name of the cardholder middle.
        /// </summary>
        /// <value>
        /// The name of the cardholder middle.
        /// </value>
        [DataMember(Name = "cardholderMiddleName")]
        public string CardholderMiddleName { get; set; }

        /// <summary>
        /// Gets or sets the name of the cardholder last.
        /// </summary>
        /// <value>
        /// The name of the cardholder last.
        /// </value>
        [DataMember(Name = "cardholderLastName")]
        public string CardholderLastName { get; set; }

        /// <summary>
        /// Gets or sets the start timestamp.
        /// </summary>
        /// <value>
        /// The start timestamp.
        /// </value>
        [DataMember(Name = "startTimestamp")]
        public DateTimeOffset? StartTimestamp { get; set; }

        /// <summary>
        /// Gets or sets the expire timestamp.
        /// </summary>
        /// <value>
        /// The expire timestamp.
        /// </value>
        [DataMember(Name = "expireTimestamp")]
        public DateTimeOffset? ExpireTimestamp { get; set; }

        /// <summary>
        /// Gets or sets the badge number.
        /// </summary>
        /// <value>
        /// The badge number.
        /// </value>
        [DataMember(Name = "badgeNumber")]
        public string BadgeNumber { get; set; }

        /// <summary>
        /// Gets or sets the facility code.
        /// </summary>
        /// <value>
        /// The facility code.
        /// </value>
        [DataMember(Name = "facilityCode")]
        public int FacilityCode { get; set; }

        /// <summary>
        /// Gets or sets the issue level.
        /// </summary>
        /// <value>
        /// The issue level.
        /// </value>
        [DataMember(Name = "issueLevel")]
        public int IssueLevel { get; set; }

        /// <summary>
        /// Gets or sets the pin code.
        /// </summary>
        /// <value>
        /// The pin code.
        /// </value>
        [DataMember(Name = "pinCode")]
        public int PinCode { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        [DataMember(Name = "description")]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the purpose.
        /// </summary>
        /// <value>
        /// The purpose.
        /// </value>
        [DataMember(Name = "purpose")]
        public string Purpose { get; set; }

        /// <summary>
        /// Gets or sets the reason.
        /// </summary>
        /// <value>
        /// The reason.
        /// </value>
        [DataMember(Name = "reason")]
        public string Reason { get; set; }

        /// <summary>
        /// Gets or sets the use enterprise rights.
        /// </summary>
        /// <value>
        /// The use enterprise rights.
        /// </value>
        [DataMember(Name = "useEnterpriseRights")]
        public int UseEnterpriseRights { get; set; }

        /// <summary>
        /// Gets or sets the security level.
        /// </summary>
        /// <value>
        /// The security level.
        /// </value>
        [DataMember(Name = "securityLevel")]
        public int SecurityLevel { get; set; }

        /// <summary>
        /// Gets or sets the event privilege.
        /// </summary>
        /// <value>
        /// The event privilege.
        /// </value>
        [DataMember(Name = "eventPrivilege")]
        public string EventPrivilege { get; set; }

        /// <summary>
        /// Gets or sets the guard tour priority.
        /// </summary>
        /// <value>
        /// The guard tour priority.
        /// </value>
        [DataMember(Name = "guardTourPriority")]
        public int GuardTourPriority { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is disabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is disabled; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "isDisabled")]
        public bool IsDisabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [executive privilege].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [executive privilege]; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "executivePrivilege")]
        public bool ExecutivePrivilege { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="Badge"/> is trace.
        /// </summary>
        /// <value>
        ///   <c>true</c> if trace; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "trace")]
        public bool Trace { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="Badge"/> is override.
        /// </summary>
        /// <value>
        ///   <c>true</c> if override; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "override")]
        public bool Override { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [flag a].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [flag a]; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "flagA")]
        public bool FlagA { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [flag b].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [flag b]; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "flagB")]
        public bool FlagB { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [flag c].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [flag c]; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "flagC")]
        public bool FlagC { get; set; }
    }
}

using VelmeNia.BuildingSecurity.Mobile.Enum;

namespace VelmeNia.BuildingSecurity.Mobile.Models
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Class for Access Message
    /// </summary>
    public class AccessMessage
    {
        /// <summary>
        /// Gets or sets the date of the access
        /// </summary>       
        [DataMember(Name = "accessDateTime")]
        public DateTimeOffset AccessDateTime { get; set; }

        /// <summary>
        /// Gets or sets the Type of the access
        /// </summary>       
        [DataMember(Name = "accessType")]
        public AccessTypeEnum AccessType { get; set; }

        /// <summary>
        /// Gets or sets the terminal id
        /// </summary>       
        [DataMember(Name = "terminalIdentifier")]
        public string TerminalIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the terminal name
        /// </summary>       
        [DataMember(Name = "terminalName")]
        public string TerminalName { get; set; }

        /// <summary>
        /// Gets or sets the badge id
        /// </summary>       
        [DataMember(Name = "badgeIdentifier")]
        public string BadgeIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the badge number
        /// </summary>       
        [DataMember(Name = "badgeNumber")]
        public string BadgeNumber { get; set; }

        /// <summary>
        /// Gets or sets the cardholder id
        /// </summary>       
        [DataMember(Name = "cardholderIdentifier")]
        public string CardholderIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the cardholder first name
        /// </summary>       
        [DataMember(Name = "cardholderFirstName")]
        public string CardholderFirstName { get; set; }

        /// <summary>
        /// Gets or sets the cardholder last name
        /// </summary>       
        [DataMember(Name = "cardholderLastName")]
        public string CardholderLastName { get; set; }

        /// <summary>
        /// Gets or sets the cardholder employee id
        /// </summary>       
        [DataMember(Name = "cardholderEmployeeIdentifier")]
        public string CardholderEmployeeIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the site name
        /// </summary>       
        [DataMember(Name = "siteName")]
        public string SiteName { get; set; }
    }
}

namespace VelmeNia.BuildingSecurity.Mobile.Models
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Class for User
    /// </summary>
    [DataContract]
    public class User
    {
        /// <summary>
        /// Gets or sets the fullname
        /// </summary>
        [DataMember(Name = "fullName")]
        public string FullName { get; set; }

        /// <summary>
        /// Gets or sets the permissions
        /// </summary>
        [DataMember(Name = "permissions")]
        public IEnumerable<string> Permissions { get; set; }

        /// <summary>
        /// Gets or sets the partition
        /// </summary>
        [DataMember(Name = "partitions")]
        public IEnumerable<Partition> Partitions { get; set; }

        /// <summary>
        /// Gets or sets the verification token
        /// </summary>
        [DataMember(Name = "verificationToken")]
        public string VerificationToken { get; set; }
    }
}

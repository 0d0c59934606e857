namespace VelmeNia.BuildingSecurity.Mobile.Models
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// class for partition
    /// </summary>
    [DataContract]
    public class Partition
    {
        /// <summary>
        /// Gets or sets the partition name
        /// </summary>       
        [DataMember(Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the partition identifier
        /// </summary>
        [DataMember(Name = "identifier")]
        public Guid Identifier { get; set; }
    }
}

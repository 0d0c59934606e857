using System.Runtime.Serialization;

namespace VelmeNia.BuildingSecurity.Mobile.Models
{
    /// <summary>
    /// Class for Door Security Level
    /// </summary>
    [DataContract]
    public class DoorSecurityLevel
    {
        /// <summary>
        /// Gets or sets the name
        /// </summary>
        [DataMember(Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the door security level identifier
        /// </summary>
        [DataMember(Name = "identifier")]
        public string Identifier { get; set; }

        /// <summary>
        /// Gets or sets the level
        /// </summary>
        [DataMember(Name = "level")]
        public int Level { get; set; }

        /// <summary>
        /// Gets or sets the color
        /// </summary>
        [DataMember(Name = "color")]
        public string Color { get; set; }
    }
}

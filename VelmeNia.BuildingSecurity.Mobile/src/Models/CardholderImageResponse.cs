namespace VelmeNia.BuildingSecurity.Mobile.Models
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Class for Card holder image response
    /// </summary>
    [DataContract]
    public class CardholderImageResponse
    {
        /// <summary>
        /// Gets or sets the cardholder identifier
        /// </summary>       
        [DataMember(Name = "cardholderIdentifier")]
        public string CardholderIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the image Hash
        /// </summary>       
        [DataMember(Name = "imageHash")]
        public string ImageHash { get; set; }

        /// <summary>
        /// Gets or sets the base64 png image
        /// </summary>       
        [DataMember(Name = "base64PngImage")]
        public string Base64PngImage { get; set; }
    }
}

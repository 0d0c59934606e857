namespace VelmeNia.BuildingSecurity.Mobile.Models
{
    /// <summary>
    /// class for Sign-in Result
    /// </summary>
    public class SigninResult
    {
        /// <summary>
        /// Gets or sets the user
        /// </summary>       
        public User User { get; set; }

        /// <summary>
        /// Gets or sets the signin status
        /// </summary>       
        public SigninStatus Status { get; set; }
    }
}

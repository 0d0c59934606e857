namespace VelmeNia.BuildingSecurity.Mobile.Models
{
    using VelmeNia.BuildingSecurity.Mobile.Enum;

    /// <summary>
    /// Class for defining and controlling access to a Door
    /// </summary>
    public class Door
    {
        /// <summary>
        /// Gets or sets Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets Identifier
        /// </summary>
        public string Identifier { get; set; }

        /// <summary>
        /// Gets or sets DoorStatus
        /// </summary>
        public string DoorStatus { get; set; }

        /// <summary>
        /// Gets or sets Security Color
        /// </summary>
        public string SecurityColor { get; set; }

        /// <summary>
        /// Gets or sets the state of the door
        /// </summary>
        public DoorStateEnum DoorState { get; set; }
    }
}

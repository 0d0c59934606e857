namespace VelmeNia.BuildingSecurity.Mobile.Models
{
    using System;

    /// <summary>
    /// Class for Alarm
    /// </summary>
    public class Alarm
    {
        /// <summary>
        /// Gets or sets the item id
        /// </summary>       
        public string ItemId { get; set; }

        /// <summary>
        /// Gets or sets the alarm type description
        /// </summary>       
        public string AlarmTypeDescription { get; set; }

        /// <summary>
        /// Gets or sets the category
        /// </summary>       
        public string Category { get; set; }

        /// <summary>
        /// Gets or sets the priority
        /// </summary>       
        public int Priority { get; set; }

        /// <summary>
        /// Gets or sets the alarm state
        /// </summary>       
        public AlarmState AlarmState { get; set; }

        /// <summary>
        /// Gets or sets the alarm state description
        /// </summary>       
        public string AlarmStateDescription { get; set; }

        /// <summary>
        /// Gets or sets the condition sequence
        /// </summary>       
        public string ConditionSequence { get; set; }

        /// <summary>
        /// Gets or sets the source state
        /// </summary>       
        public int SourceState { get; set; }

        /// <summary>
        /// Gets or sets the source state description
        /// </summary>       
        public string SourceStateDescription { get; set; }

        /// <summary>
        /// Gets or sets the site
        /// </summary>       
        public string Site { get; set; }

        /// <summary>
        /// Gets or sets the escalation
        /// </summary>       
        public int Escalation { get; set; }

        /// <summary>
        /// Gets or sets the instructions
        /// </summary>       
        public string Instructions { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the description instruction is public
        /// </summary>       
        public bool IsPublicDescription { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the description instruction is pending or not
        /// </summary>       
        public bool IsPending { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the description instruction is Completable or not
        /// </summary>       
        public bool IsCompletable { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the description instruction is Respondable or not
        /// </summary>       
        public bool IsRespondable { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the description is Completed or not
        /// </summary>       
        public bool IsCompleted { get; set; }

        /// <summary>
        /// Gets or sets the Alarm Id
        /// </summary>       
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the description
        /// </summary>       
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the alarm message datetime
        /// </summary>       
        public DateTimeOffset MessageDateTime { get; set; }
    }
}

/*
 * Request body for an alarm action: the alarms to act on, each with its condition sequence, plus a
 * verification token and optional response text.
 */
using System.Collections.Generic;
using System.Linq;

namespace VelmeNia.BuildingSecurity.Mobile.Models
{
	public class AlarmActionInput
	{
		private IEnumerable<AlarmIdSequence> _alarms;

		public AlarmActionInput(IEnumerable<AlarmIdSequence> alarms, string verificationToken, string response = null)
		{
			Alarms = alarms;
			__RequestVerificationToken = verificationToken;
			Response = response;
		}
		public IEnumerable<AlarmIdSequence> Alarms
		{
			// Null alarms read back as an empty sequence, so callers can enumerate without a null
			// check.
			get => _alarms ?? Enumerable.Empty<AlarmIdSequence>();
			private set { _alarms = value; }
		}
		public string Response { get; set; }

		public string __RequestVerificationToken { get; set; }
	}
}

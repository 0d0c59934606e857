// Stand-in for the building-security server: the data it serves, read from a JSON file
// (users, alarms, display options, history, items with statuses, cardholders, badges).
// Changes are kept in memory only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using VelmeNia.BuildingSecurity.Mobile.Enum;
using VelmeNia.BuildingSecurity.Mobile.Models;
using VelmeNia.BuildingSecurity.Mobile.Utility;

namespace SecurityServer
{
    public class UserData
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public string FullName { get; set; }
        public List<string> Permissions { get; set; } = new List<string>();
        public List<Partition> Partitions { get; set; } = new List<Partition>();
    }

    public class Data
    {
        public List<UserData> Users { get; set; } = new List<UserData>();
        public List<Alarm> Alarms { get; set; } = new List<Alarm>();
        public List<string> AlarmResponses { get; set; } = new List<string>();
        public List<AlarmDisplayOption> AlarmDisplayOptions { get; set; } = new List<AlarmDisplayOption>();
        public Dictionary<Guid, List<AlarmHistoryEntry>> AlarmHistory { get; set; } = new Dictionary<Guid, List<AlarmHistoryEntry>>();
        /// <summary>Alarm id → number of older history entries made up at load.</summary>
        public Dictionary<Guid, int> GeneratedHistory { get; set; } = new Dictionary<Guid, int>();
        public List<ItemStatuses> Items { get; set; } = new List<ItemStatuses>();
        public int AccessTimeSeconds { get; set; } = 10;
        public List<Cardholder> Cardholders { get; set; } = new List<Cardholder>();
        /// <summary>Cardholder identifier → base64 PNG.</summary>
        public Dictionary<string, string> CardholderImages { get; set; } = new Dictionary<string, string>();
        /// <summary>Site name → badge id → badge.</summary>
        public Dictionary<string, Dictionary<string, Badge>> Badges { get; set; } = new Dictionary<string, Dictionary<string, Badge>>();

        public static Data Load(string file)
        {
            var data = JsonConvert.DeserializeObject<Data>(File.ReadAllText(file));
            data.CardholderImages = new Dictionary<string, string>(data.CardholderImages, StringComparer.OrdinalIgnoreCase);
            data.Badges = data.Badges.ToDictionary(site => site.Key,
                                                   site => new Dictionary<string, Badge>(site.Value, StringComparer.OrdinalIgnoreCase),
                                                   StringComparer.OrdinalIgnoreCase);
            foreach (var alarm in data.Alarms)
            {
                SetState(alarm, alarm.AlarmState);
                if (!data.AlarmHistory.ContainsKey(alarm.Id))
                {
                    data.AlarmHistory[alarm.Id] = new List<AlarmHistoryEntry>();
                }
            }
            foreach (var generated in data.GeneratedHistory)
            {
                var alarm = data.Alarms.First(a => a.Id == generated.Key);
                var states = new[] { "Pending", "Acknowledged", "Responding" };
                for (var i = 1; i <= generated.Value; i++)
                {
                    // Two entries a minute; within a minute the earlier-made entry has the larger id,
                    // so it comes first in descending order.
                    data.AlarmHistory[alarm.Id].Add(new AlarmHistoryEntry {
                        Id = new Guid(1000 - i, 0, 0, alarm.Id.ToByteArray().Take(8).ToArray()),
                        AlarmTimestamp = alarm.MessageDateTime.AddMinutes(-((i + 1) / 2)),
                        OperatorName = i % 3 == 0 ? "System" : "Night Shift",
                        AlarmStatus = alarm.SourceStateDescription,
                        AlarmState = states[i % 3],
                        Response = i % 3 == 2 ? "Checked, reading " + i : null
                    });
                }
            }
            foreach (var entry in data.Items)
            {
                var statuses = (entry.Statuses ?? Enumerable.Empty<ItemInstanceStatus>()).ToList();
                statuses.ForEach(status => status.ItemId = entry.Item.Key);
                entry.Statuses = statuses;
                var consolidated = statuses.FirstOrDefault(s => s.StatusId == ItemStatus.Consolidated);
                if (consolidated != null)
                {
                    SetDoorState(consolidated, Enum.Parse<DoorStateEnum>(consolidated.StateId, true));
                }
            }
            return data;
        }

        /// <summary>The flags follow the state: Pending can be acknowledged; Acknowledged and
        /// Responding can be responded to and completed; Completed allows nothing.</summary>
        public static void SetState(Alarm alarm, AlarmState state)
        {
            alarm.AlarmState = state;
            alarm.AlarmStateDescription = state.ToString();
            alarm.IsPending = state == AlarmState.Pending;
            alarm.IsRespondable = state == AlarmState.Acknowledged || state == AlarmState.Responding;
            alarm.IsCompletable = alarm.IsRespondable;
            alarm.IsCompleted = state == AlarmState.Completed;
        }

        public static void SetDoorState(ItemInstanceStatus consolidated, DoorStateEnum state)
        {
            // "ConsolidatedUnlockedAndClosed" reads "Unlocked and closed".
            var words = Regex.Replace(state.ToString().Replace("Consolidated", ""), "(?<!^)([A-Z])", " $1");
            consolidated.StateId = state.ToString();
            consolidated.StateValue = (int)state;
            consolidated.StateText = consolidated.DisplayableStatus = words.Substring(0, 1) + words.Substring(1).ToLowerInvariant();
        }
    }
}

using System.Collections.Generic;
using Newtonsoft.Json;

namespace WSBuilder
{
    /// <summary>
    /// A player as both tables see it. Every zone list holds card numbers, in order, with the top
    /// card last. StageList has one entry per stage slot, null where the slot is empty.
    /// </summary>
    public class Player
    {
        public enum Turn
        {
            Start,
            Re,
            End
        }

        public string Name { get; set; }
        public string IpAddress { get; set; }
        public string Password { get; set; }
        public List<string> DeckList { get; set; } = new List<string>();
        public List<string> HandList { get; set; } = new List<string>();
        public List<string> StockList { get; set; } = new List<string>();
        public List<string> ClockList { get; set; } = new List<string>();
        public List<string> MemoryList { get; set; } = new List<string>();
        public List<string> WaitingRoomList { get; set; } = new List<string>();
        public List<string> DamageList { get; set; } = new List<string>();
        public List<string> ClimaxList { get; set; } = new List<string>();
        public List<string> TriggerList { get; set; } = new List<string>();
        public string[] StageList { get; set; } = new string[5];
        public int Level { get; set; }
        public Turn Turns { get; set; }
        public bool isFirst { get; set; }
        public bool isSecond { get; set; }

        [JsonConstructor]
        public Player(string name, string ip)
        {
            Name = name;
            IpAddress = ip;
        }

        public Player(string name, string ip, List<string> cardNumbers) : this(name, ip)
        {
            DeckList.AddRange(cardNumbers);
        }
    }
}

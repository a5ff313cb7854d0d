using System.Collections.Generic;

namespace WSBuilder
{
    /// <summary>
    /// A hosted room as the lobby announces it: the host's name and address, and the players
    /// waiting to be accepted.
    /// </summary>
    public class Room
    {
        public string Name { get; set; }
        public string Ip { get; set; }
        public List<Player> Pending { get; set; } = new List<Player>();

        public Room(string name, string ip)
        {
            Name = name;
            Ip = ip;
        }
    }
}

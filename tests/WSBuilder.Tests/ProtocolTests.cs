/*
 * Checks the wire format that commands and lobby rooms rest on. A Command is serialized to bytes
 * and read back, both through its byte-array constructor and through plain JSON parsing of a
 * zero-padded receive buffer. Every CommandCode must round-trip through its own distinct text, and
 * unknown text must be refused. Lobby rooms are read with type names turned on but limited by the
 * private binder nested in HostAndJoin, so a type from outside the program is refused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace WSBuilder.Tests
{
    /// <summary>
    /// The rules that what crosses the network rests on.
    /// </summary>
    public class ProtocolTests
    {
        [Fact]
        public void ACommandSurvivesTheTripThroughAReceiveBufferLongerThanItself()
        {
            Player player = new Player("Alice", "10.0.0.1", new List<string> { "WD-001", "WD-009" });
            // Some part of this command must appear on the wire as the quoted word TRASH rather
            // than under its C# name.
            byte[] sent = new Command(CommandCode.To_WaitingRoom, "WD-001", "Hand", 3, player).Serialize();
            Assert.Contains("\"TRASH\"", Encoding.UTF8.GetString(sent));
            // Only the start of a zero-filled buffer far longer than the message is filled, as a
            // receive buffer would be, so the reader must ignore the trailing NUL bytes.
            byte[] buffer = new byte[102400];
            Array.Copy(sent, buffer, sent.Length);

            Command read = new Command(buffer);
            Assert.Equal(CommandCode.To_WaitingRoom, read.Command_Code);
            Assert.Equal("WD-001", (string)read.Data1);
            // Data3 comes back as a boxed int, so the direct unboxing cast holds; Data4 comes back
            // as a JObject and has to be converted to Player.
            Assert.Equal(3, (int)read.Data3);
            Assert.Equal(new List<string> { "WD-001", "WD-009" }, ((JObject)read.Data4).ToObject<Player>().DeckList);
            Assert.Null(read.Data5);

            // The lobby parses the decoded buffer, NUL characters and all.
            Command parsed = JsonConvert.DeserializeObject<Command>(Encoding.UTF8.GetString(buffer));
            // The lobby path has to tolerate the trailing NUL characters as well.
            Assert.Equal(CommandCode.To_WaitingRoom, parsed.Command_Code);
        }

        [Fact]
        public void EveryCodeTravelsAsItsOwnText()
        {
            List<CommandCode> codes = Enum.GetValues(typeof(CommandCode)).Cast<CommandCode>().ToList();
            // If two codes shared the same text, reading that text could never tell them apart, so
            // the texts must be distinct.
            List<string> texts = codes.Select(CommandAttribute.TextOf).ToList();
            Assert.Equal(texts.Count, texts.Distinct().Count());
            // Each code is sent with no data and read back through the byte constructor; it must
            // come back as the same code.
            Assert.All(codes, code => Assert.Equal(code, new Command(new Command(code).Serialize()).Command_Code));
            // Text that names no code throws SerializationException instead of falling back to a
            // default code.
            Assert.Throws<System.Runtime.Serialization.SerializationException>(() => new Command(Encoding.UTF8.GetBytes("{\"Command_Code\":\"NO_SUCH\"}")));
        }

        static JsonSerializerSettings LobbySettings()
        {
            // LocalTypeBinder is private and nested in HostAndJoin, so it is found by reflection
            // and built with Activator. This puts the lobby's own binder under test.
            Type binder = typeof(HostAndJoin).GetNestedType("LocalTypeBinder", BindingFlags.NonPublic);
            return new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.All,
                TypeNameAssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple,
                Binder = (System.Runtime.Serialization.SerializationBinder)Activator.CreateInstance(binder)
            };
        }

        [Fact]
        public void ARoomCrossesWithItsTypeNamesAndAForeignTypeIsRefused()
        {
            Room room = new Room("Dave", "10.0.0.2");
            room.Pending.Add(new Player("Erin", "10.0.0.9"));
            // The room is written with full type names in the same simple-assembly style, so every
            // nested object carries a $type the binder must accept.
            string json = JsonConvert.SerializeObject(room, Formatting.Indented, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.All, TypeNameAssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple });

            // Fifty NULs are appended to stand for the unused tail of a receive buffer.
            Room read = JsonConvert.DeserializeObject<Room>(json + new string('\0', 50), LobbySettings());
            Assert.Equal("Dave", read.Name);
            Assert.Equal("Erin", read.Pending.Single().Name);

            // A $type naming a framework type outside the program must make the binder throw
            // JsonSerializationException, not create the object.
            string foreign = "{\"$type\":\"System.IO.FileInfo, mscorlib\",\"Name\":\"x\"}";
            Assert.Throws<JsonSerializationException>(() => JsonConvert.DeserializeObject<Room>(foreign, LobbySettings()));
        }
    }
}

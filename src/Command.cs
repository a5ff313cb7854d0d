using System.Runtime.Serialization;
using System.Text;
using Newtonsoft.Json;

namespace WSBuilder
{
    /// <summary>
    /// One message between lobbies or tables: a code and up to six values, sent as JSON text.
    /// The code travels as its CommandAttribute text. Values arrive as JSON values: strings,
    /// numbers, or JObject and JArray for objects and lists.
    /// </summary>
    public class Command
    {
        [JsonIgnore]
        public CommandCode Command_Code { get; set; }

        [JsonIgnore]
        public CommandCode CommandCode
        {
            get { return Command_Code; }
        }

        [JsonProperty("Command_Code")]
        private string CodeText
        {
            get { return CommandAttribute.TextOf(Command_Code); }
            set { Command_Code = CommandAttribute.CodeOf(value); }
        }

        public dynamic Data1 { get; set; }
        public dynamic Data2 { get; set; }
        public dynamic Data3 { get; set; }
        public dynamic Data4 { get; set; }
        public dynamic Data5 { get; set; }
        public dynamic Data6 { get; set; }

        public Command()
        {
        }

        public Command(CommandCode code)
        {
            Command_Code = code;
        }

        public Command(CommandCode code, object data1) : this(code)
        {
            Data1 = data1;
        }

        public Command(CommandCode code, object data1, object data2) : this(code, data1)
        {
            Data2 = data2;
        }

        public Command(CommandCode code, object data1, object data2, object data3) : this(code, data1, data2)
        {
            Data3 = data3;
        }

        public Command(CommandCode code, object data1, object data2, object data3, object data4) : this(code, data1, data2, data3)
        {
            Data4 = data4;
        }

        public Command(CommandCode code, object data1, object data2, object data3, object data4, object data5) : this(code, data1, data2, data3, data4)
        {
            Data5 = data5;
        }

        /// <summary>
        /// Reads a command from a receive buffer. The buffer may be longer than the message; the
        /// NUL bytes after it are ignored. Text that is no command raises SerializationException.
        /// </summary>
        public Command(byte[] buffer)
        {
            string json = Encoding.UTF8.GetString(buffer).TrimEnd('\0');
            try
            {
                JsonConvert.PopulateObject(json, this);
            }
            catch (JsonException e)
            {
                throw new SerializationException(e.Message, e);
            }
        }

        public byte[] Serialize()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this));
        }
    }
}

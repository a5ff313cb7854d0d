using System;
using System.Linq;
using System.Reflection;

namespace WSBuilder
{
    /// <summary>
    /// The text a CommandCode member travels as on the network.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class CommandAttribute : Attribute
    {
        public string Text { get; private set; }

        public CommandAttribute(string text)
        {
            Text = text;
        }

        public static string TextOf(CommandCode code)
        {
            FieldInfo field = typeof(CommandCode).GetField(code.ToString());
            CommandAttribute attribute = field == null ? null : field.GetCustomAttribute<CommandAttribute>();
            if (attribute == null)
                throw new ArgumentException("No command text for " + code);
            return attribute.Text;
        }

        public static CommandCode CodeOf(string text)
        {
            FieldInfo field = typeof(CommandCode).GetFields(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(f => f.GetCustomAttribute<CommandAttribute>().Text == text);
            if (field == null)
                throw new ArgumentException("Unknown command text: " + text);
            return (CommandCode)field.GetValue(null);
        }
    }
}

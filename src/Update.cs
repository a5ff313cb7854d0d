namespace WSBuilder
{
    static class Update
    {
        /// <summary>
        /// Turns card text into RTF body text: it is escaped as the table escapes names, and line
        /// breaks become \line.
        /// </summary>
        public static string symbolEncryption(string text)
        {
            return screen.EscapeRtf(text).Replace("\r\n", "\n").Replace("\n", @"\line ");
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Newtonsoft.Json;

namespace WSBuilder
{
    /// <summary>
    /// The main window: the card catalogue and the player's deck, and the way to the lobby.
    /// </summary>
    public partial class Form1 : Form
    {
        public List<Card> newData = new List<Card>();
        List<Card> deck = new List<Card>();

        public Form1()
        {
            InitializeComponent();
            newData = JsonConvert.DeserializeObject<List<Card>>(File.ReadAllText("Resources/cards.json"));
            foreach (string cardNo in File.ReadAllLines("Resources/deck.txt"))
            {
                if (cardNo.Trim() != "")
                    deck.Add(newData.FindByNo(cardNo.Trim()));
            }
            foreach (Card card in deck)
                deckListBox.Items.Add(card.CardNo + "  " + card.CardName);
            lblDeck.Text = "Deck: " + deck.Count + " cards from a catalogue of " + newData.Count;
        }

        private void btnDuel_Click(object sender, EventArgs e)
        {
            HostAndJoin lobby = new HostAndJoin(deck);
            lobby.Owner = this;
            lobby.Show();
            Visible = false;
        }

        /// <summary>
        /// Writes a settings file with an empty player name beside the program.
        /// </summary>
        public static void CreateSettingFile()
        {
            XmlDocument xmldoc = new XmlDocument();
            XmlElement root = xmldoc.CreateElement("setting");
            root.AppendChild(xmldoc.CreateElement("player-name"));
            xmldoc.AppendChild(root);
            xmldoc.Save(Path.Combine(Application.StartupPath, "setting.xml"));
        }

        public static Image BinaryToImage(string path)
        {
            return new Bitmap(new MemoryStream(File.ReadAllBytes(path)));
        }

        /// <summary>
        /// The RTF line that names a climax's trigger in the card details.
        /// </summary>
        public static string GetClimaxTriggerText(string trigger)
        {
            return @"\b Climax Trigger: \b0 " + WSBuilder.Update.symbolEncryption(trigger);
        }
    }
}

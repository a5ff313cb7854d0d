namespace WSBuilder
{
    /// <summary>
    /// One card of the catalogue. Zones on the table hold these, and the network carries only
    /// CardNo. A card made without a picture shows the card back, so an unknown card can still be
    /// drawn face down.
    /// </summary>
    public class Card
    {
        public string CardNo { get; set; }
        public string CardName { get; set; }
        public string CardType { get; set; } = "";
        public string CardImg { get; set; } = "back.png";
        public int CardPower { get; set; }
        public string CardTrigger { get; set; }
        public string CardText { get; set; }
        public string CardSoul { get; set; }
        public string CardLevel { get; set; }
        public string CardCost { get; set; }
        public string CardColor { get; set; }
        public string CardTrail1 { get; set; }
        public string CardTrail2 { get; set; }
        public string CardTitle { get; set; }
        public int Grade { get; set; }

        public Card Clone()
        {
            return (Card)MemberwiseClone();
        }
    }
}

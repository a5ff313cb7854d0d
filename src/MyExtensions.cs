/*
 * Extension helpers over card lists: an in-place random shuffle, and conversions between full
 * cards, placeholder cards that carry only a card number, and plain number lists. Conversions back
 * to full cards go through FindByNo against a given data list, so their entries are Clone results
 * from that list.
 */
namespace WSBuilder {
    using System;
    using System.Collections.Generic;

    static class MyExtensions
    {
        /// <summary>
        /// Fisher–Yates: with n walking down from Count-1, each position swaps with a random index
        /// from 0 to n. For three items n takes 2, then 1, so there are two swaps. Lists of 0 or 1
        /// items are left unchanged.
        /// </summary>
        public static void Shuffle<T>(this IList<T> list) {
            Random rng = new Random();
            int n = list.Count;
            while (n > 1)
            {
                n--;
                int k = rng.Next(n + 1);
                T value = list[k];
                list[k] = list[n];
                list[n] = value;
            }
        }
        /// <summary>
        /// Matches without regard to case by lowering both numbers. Returns Clone() of the first
        /// match, or null when nothing matches.
        /// </summary>
        public static Card FindByNo(this IList<Card> list, string cardNo) {
            foreach(Card card in list) {
                if (card.CardNo.ToLower() == cardNo.ToLower()) {
                    return card.Clone();
                }
            }
            return null;
        }
        public static List<Card> getVirtualList(this IList<Card> list) {
            List<Card> cards = new List<Card>();
            Card virtualCard;
            foreach(Card realCard in list) {
                virtualCard = new Card();
                virtualCard.CardNo = realCard.CardNo;
                cards.Add(virtualCard);
            }
            return cards;
        }
        /// <summary>
        /// A number with no match in data adds a null entry, so the result keeps the input's count
        /// and order.
        /// </summary>
        public static List<Card> getRealList(this IList<Card> list, List<Card> data) {
            List<Card> cards = new List<Card>();
            Card realCard;
            foreach (Card virtualCard in list) {
                realCard = FindByNo(data, virtualCard.CardNo);
                cards.Add(realCard);
            }
            return cards;
        }
        public static List<string> getListNo(this IList<Card> list) {
            List<string> listNo = new List<string>();
            foreach (Card card in list) {
                listNo.Add(card.CardNo);
            }
            return listNo;
        }
        public static List<Card> getListCard(this IList<string> list, List<Card> data) {
            List<Card> listCard = new List<Card>();
            Card card;
            foreach (string cardNo in list) {
                card = FindByNo(data, cardNo);
                listCard.Add(card);
            }
            return listCard;
        }
    }
}

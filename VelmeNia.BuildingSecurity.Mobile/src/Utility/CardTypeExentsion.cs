/*
 * Turns a CardType into a display string through an extension method, so callers can write
 * cardType.ToCardTypeString().
 */
namespace VelmeNia.BuildingSecurity.Mobile.Utility
{
    using Enum;

    public static class CardTypeExentsion
    {
        public static string ToCardTypeString(this CardType cardType)
        {
            switch (cardType)
            {
                case CardType.Regular:
                    return "Regular";
                case CardType.Visitor:
                    return "Visitor";
                // Any other value, including an integer cast to CardType that matches no case,
                // yields None.
                default:
                    return "None";

            }
        }
    }
}

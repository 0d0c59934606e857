/*
 * Distinguishes regular cards from visitor cards, stored as 0 and 1.
 */
namespace VelmeNia.BuildingSecurity.Mobile.Enum
{
    public enum CardType
    {
        Regular = 0,
        Visitor = 1
    }
}

/// <summary>
/// Four suits plus a red and a black joker, as enum values.
/// </summary>
public enum Suit
{
    Spades,
    Hearts,
    Diamonds,
    Clubs,
    RedJoker,
    BlackJoker
}

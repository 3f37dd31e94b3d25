/// <summary>
/// 卡片.
/// </summary>
public class Card
{
    //卡片花色.
    public Suit CardSuit;
    //卡片值.
    public int Value;


    public Card()
    {
        
    }
}


/// <summary>
/// 5张卡片对应的统计
/// </summary>
public class CardStatistics
{
    //卡片值.
    public int Value;
    //值统计.
    public int Count;

    public CardStatistics()
    {

    }
}

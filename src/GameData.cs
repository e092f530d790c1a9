public class GameData : Singleton<GameData>
{
    public GameplayItemSet gameplayItemSet;

    public void UseItem(string itemId, int amount)
    {
        gameplayItemSet.Items.Find(f => f.itemId == itemId).remainingUses -= amount;
    }
}

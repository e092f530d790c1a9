/// <summary>
/// Plain data for an in-app purchase item: its name, its id, and its Shiny and Exp amounts.
/// </summary>
public class DK_IAPItem {
    public string Name;
    public string Id;
	public int Shiny;
	public int Exp;
}

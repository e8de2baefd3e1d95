/// <summary>
/// One store pack: how many items it gives, for what price.
/// </summary>
[System.Serializable]
public class purchase_meta {
	public int number_of_items;
	public int price;
}

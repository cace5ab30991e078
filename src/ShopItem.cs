/// <summary>
/// A shop item: its store product id (the DLC link), what it grants and whether it is sold out.
/// </summary>
public class ShopItem : ItemBase {

	public class Price {
		public int cpPrice;
		public int medalPrice;
	}

	private ItemName itemName;
	private Price price = new Price();
	public bool soldOut;

	public ShopItem(ItemName itemName, int cpPrice, int medalPrice){
		this.itemName = itemName;
		price.cpPrice = cpPrice;
		price.medalPrice = medalPrice;
	}

	public ItemName GetItemName(){
		return itemName;
	}

	public string GetItemNameAsString(){
		return itemName.ToString();
	}

	public string GetDLClink(){
		return itemName.ToString().ToLower();
	}

	public Price GetPrice(){
		return price;
	}
}

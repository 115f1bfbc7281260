namespace Mirror
{
	/// <summary>
	/// The store's item behind a shop product (IAPProduct.iapItem).
	/// </summary>
	public class UnityIAPProduct
	{
	}
}

/// <summary>
/// The store's purchase data, as the phone's billing returns it.
/// </summary>
public class Purchase {

	public string orderId;
	public string productId;
	public int purchaseState;
}

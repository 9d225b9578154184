// Stand-in for the store's billing service: every purchase is refused as unpaid, and the refusal
// is recorded.
using System.Collections.Generic;

public class BillingManager
{
	public static BillingManager Instance = new BillingManager();

	public List<string> refused = new List<string>();

	public bool Purchase(string productId)
	{
		refused.Add(productId);
		return false;
	}
}

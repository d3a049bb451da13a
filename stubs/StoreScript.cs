// Stand-in for the in-app billing SDK's StoreScript. There is no store here: every purchase answers
// unpaid and credits nothing. Only a test's own call to Paid makes a purchase succeed.
using System;
using UnityEngine;

public class StoreScript : MonoBehaviour
{
	public event Action<string> OnSuccessfullPurchase_Event;

	public void PurchaseProduct (string productId)
	{
		Debug.Log ("Purchase of " + productId + " not paid");
	}

	public void ConsumeProduct (string productId)
	{
		Debug.Log ("Consumed " + productId);
	}

	internal void Paid (string productId)
	{
		OnSuccessfullPurchase_Event (productId);
	}
}

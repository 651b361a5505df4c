// Stand-in for the billing service: the store answers every purchase unpaid unless a test sets AnswerPaid.
using UnityEngine;

public class Purchaser
{
	public static bool AnswerPaid;

	public static readonly Purchaser Instance = new Purchaser ();

	public void BuyProductID (int index)
	{
		if (AnswerPaid) {
			Debug.Log ("Purchase: product " + index + " paid");
			MyAdsManager.myScript.InAppSucces (index);
		} else {
			Debug.Log ("Purchase: product " + index + " was not paid for");
		}
	}
}

/*
 * Loads open buy and sell orders for the auction from the server and settles expired ones.
 * GetOrderCommand, started from Start, rebuilds both lists from a reply of '###'-separated records
 * with ';;;'-separated fields. ExecuteTransaction walks expired sell orders and runs a
 * TransactionCommand for each matching buyer, or marks the seller expired when none matched. It
 * then expires stale buy orders, comparing end times against sysDate.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Bid : MonoBehaviour 
{
	public List<Orderer> listBuyer = new List<Orderer>();		// Danh sach cac buyerـcuaـtabـBid
	public List<Orderer> listSeller = new List<Orderer>();		// Danh sach cac SellerـcuaـtabـBid
	/// <summary>
	/// Server date used as 'now' for expiry. It keeps its default value until GetSysDate parses a
	/// reply.
	/// </summary>
	System.DateTime sysDate;
	
    public Bid()
    {

    }

	private static Bid _instance = null;
	public static Bid Instance
	{
		get
		{
			if (_instance == null)
			{
				GameObject ob = GameObject.Find("Bid");
				_instance = ob.GetComponent<Bid>();
			}
			return _instance;
		}
	}
	
	// Use this for initialization
	void Start () 
	{
		CoroutineManager.Start(GetOrderCommand());
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	IEnumerator GetSysDate()
	{
		string formData = "action=GetDate\n";
		
		NetworkingManager.NetworkingResult result = new NetworkingManager.NetworkingResult();
		yield return GameManager.Instance.DoPost("auction.php", formData, false, result);
		string message = result.response;

		Debug.Log(message);
		
		System.DateTime date;
		if(System.DateTime.TryParse(message, out date)) {
			sysDate = date;
		}
	}
	
	IEnumerator ExecuteTransaction()
	{
		bool found = false;
		Invoker invok=new Invoker ();
		
		// Seller ban card tim Buyer de giao dich
		foreach(Orderer seller in listSeller) 
		{
			// A sell order is settled only when it is unfinished, past its end time and has
			// quantity left.
			if (!seller.isDone && seller.timeEnd <= sysDate && seller.qty > 0) 
			{
				Debug.Log(seller.Name + " ban card " + seller.Card + " da het han vao hoi " + seller.timeEnd.ToString());
				found = false;
				for (int i = 0; i<listBuyer.Count; i++)
				{
					if (listBuyer[i].Card == seller.Card && listBuyer[i].qty > 0) 
					{
						Orderer buyer = listBuyer[i];
						
						// A buyer matches on the same card with a price at least the seller's, is
						// unfinished, has quantity left, and the seller is not busy; one seller
						// may trade with several buyers in one pass.
						if (!buyer.isDone && seller.price <= buyer.price && buyer.qty>0 && !seller.Busy) 
						{
							ICommand cmd = new TransactionCommand(seller, buyer);
							invok.SetCommand(cmd);
							invok.Execute();
							
							yield return 2.0f;
							found = true;
						}
					}
				}
				
				if (!found) 
				{
					ICommand cmd = new SetExpireCommand(seller);
					invok.SetCommand(cmd);
					invok.Execute();

					yield return 1.0f;
				}
			}
		}
		
		foreach(Orderer buyer in listBuyer) 
		{
			if (!buyer.isDone && buyer.timeEnd <= sysDate)
			{
				ICommand cmd = new SetExpireCommand(buyer);
				invok.SetCommand(cmd);
				invok.Execute();
				yield return 1.0f;
			}
		}
		
		yield return null;
	}
	
	public IEnumerator GetOrderCommand()
	{
		string formData = "action=GetOrderCommand\n";
		
		NetworkingManager.NetworkingResult result = new NetworkingManager.NetworkingResult();
		yield return GameManager.Instance.DoPost("auction.php", formData, true, result);
		string message = result.response;
				
		// Both lists are replaced before parsing, so a NULL or separator-free reply leaves them
		// empty.
		listBuyer = new List<Orderer>();
		listSeller = new List<Orderer>();
		
		Debug.Log("AA " + message);

		if(!message.ToUpper().StartsWith("NULL") && message.IndexOf("###")>-1) 
		{
			string[] arr=message.Split(new string []{"###"},System.StringSplitOptions.RemoveEmptyEntries);
			foreach (string str in arr) 
			{	
				string[] arrProperty=str.Split (new string []{";;;"},System.StringSplitOptions.None);
				// Fields 1, 2 and 8 go to the constructor; 3 is quantity, 4 price, 6 end time, 7
				// transaction id, and 9 an optional expire value. A leading '1' marks a buy and
				// '0' a sell; other records are dropped.
				Orderer player=new Orderer(arrProperty[8],arrProperty[2],arrProperty[1]);
				player.qty=int.Parse(arrProperty[3]);
				player.price=int.Parse(arrProperty[4]);
				player.timeEnd=System.DateTime.Parse(arrProperty[6]);
				player.transactionID=int.Parse(arrProperty[7]);
				decimal dc_tmp;
				if (decimal.TryParse(arrProperty[9], out dc_tmp)) {
					player.expire = dc_tmp;
				}
				if (str.StartsWith("1"))
				{
					player.isBuy=true;
					listBuyer.Add(player);
				}
				else if (str.StartsWith("0"))
				{
					player.isBuy=false;
					listSeller.Add(player);
				}
			}
		}
	}
}

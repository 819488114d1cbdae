/*
 * Holds one player's buy or sell order for a card and talks to the auction server about it. Send,
 * Edit, Perform and SetExpire each start a coroutine through CoroutineManager that builds
 * newline-separated key=value form data, posts it to auction.php through
 * GameManager.Instance.DoPost, and then checks the reply. A reply starting with "OK" triggers that
 * request's success step: a confirmation plus an order refresh for Send and Edit, clearing Busy
 * for Perform, and setting isDone for SetExpire. Any other reply is shown to the user as it
 * stands. Because the request bodies are iterators, fields such as qty, price, expire and
 * transactionID are read when the coroutine first steps, not when the method is called.
 */
using UnityEngine;
using System.Collections;
using System;
/// <summary>
/// Orderer an order to buy or sell a card.
/// </summary>
public class Orderer
{
    /// <summary>
    /// Server id of this order; Edit and SetExpire send it as "id", and Perform sends it as
    /// "idSell".
    /// </summary>
    public int transactionID;
    public int qty;
    public int price;
    public decimal expire;
    public bool isBuy;
    /// <summary>
    /// Set to true after the server accepts SetExpire, and by TransactionCommand.AfterExec once a
    /// match is settled.
    /// </summary>
    public bool isDone;
    public DateTime timeEnd;
    /// <summary>
    /// TransactionCommand sets this to true before calling Perform; only an "OK" reply to
    /// ExecTransaction clears it, so an error reply leaves it set.
    /// </summary>
    public bool Busy;
    public MonoBehaviour behaviour;
    private string player = string.Empty;
    private string playerID = string.Empty;
    private string card = string.Empty;
    /// <summary>
    /// Player id, name and card are fixed at construction and exposed only through the read-only
    /// ID, Name and Card properties.
    /// </summary>
    public Orderer(string playerID, string player, string card)
    {
        this.playerID = playerID;
        this.player = player;
        this.card = card;
    }

    /// <summary>
    /// Gets the ID.
    /// </summary>
    /// <value>The ID.</value>
    public string ID { get { return playerID; } }

    /// <summary>
    /// Gets the name of the this player
    /// </summary>
    /// <value>The name.</value>
    public string Name { get { return player; } }

    /// <summary>
    /// Gets the card.
    /// </summary>
    /// <value>The card.</value>
    public string Card { get { return card; } }

    /// <summary>
    /// Perform the transaction with the specified buyer, buy order, qty and price.
    /// </summary>
    /// <param name="buyerID">Buyer identifier.</param>
    /// <param name="idBuy">Identifier buy.</param>
    /// <param name="qtySell">Quantity.</param>
    /// <param name="priceSell">Price.</param>
    public void Perform(string buyerID, int idBuy, int qtySell, int priceSell)
    {
        // Acts as the seller side of a match: quantity and price come from the arguments, not from
        // this order's qty and price fields.
        if (behaviour == null) {
            CoroutineManager.Start(Request(buyerID, idBuy, qtySell, priceSell));
        } else {
            CoroutineManager.Start(Request(buyerID, idBuy, qtySell, priceSell));
        }
    }
    /// <summary>
    /// Sends the specified card.
    /// </summary>
    public virtual void Send()
    {
        // Submits a new order built from the current card, qty, price, expire and isBuy values.
        if (behaviour == null) {
            CoroutineManager.Start(Request());
        } else {
            CoroutineManager.Start(Request());
        }
    }

    /// <summary>
    /// Edits the specified transaction Id.
    /// </summary>
    public virtual void Edit()
    {
        // Changes the server order identified by transactionID; the form carries qty, price and
        // expire but not card or isBuy.
        if (behaviour == null) {
            CoroutineManager.Start(Request(transactionID));
        } else {
            CoroutineManager.Start(Request(transactionID));
        }

    }

    /// <summary>
    /// Sets the expire.
    /// </summary>
    public virtual void SetExpire()
    {
        // Asks the server to expire the order identified by transactionID.
        if (behaviour == null) {
            CoroutineManager.Start(ExpireCommand(transactionID));
        } else {
            CoroutineManager.Start(ExpireCommand(transactionID));
        }
    }
    /// <summary>
    /// This overload takes no arguments and builds the "Order" request used by Send.
    /// </summary>
    private System.Collections.IEnumerator Request()
    {
        // Example: name P1, card C1, qty 3, price 50 and isBuy true give
        // "name=P1\ncard=C1\nqty=3\nprice=50\nexpire=…\nisBuy=1\naction=Order\n".
        string formData = "name=" + player + "\n";
        formData += "card=" + card.ToString() + "\n";
        formData += "qty=" + qty.ToString() + "\n";
        formData += "price=" + price.ToString() + "\n";
        formData += "expire=" + expire.ToString() + "\n";
        formData += "isBuy=" + (isBuy?"1":"0") + "\n";
        formData += "action=Order\n";
        Debug.Log(formData);
        // DoPost fills this result object, so its response is only read after the yield below
        // resumes.
        NetworkingManager.NetworkingResult result = new NetworkingManager.NetworkingResult();
        // The coroutine stays suspended here until the post finishes, which makes result.response
        // available on the next line.
        yield return GameManager.Instance.DoPost("auction.php", formData, true, result);
        string message = result.response;
        Debug.Log(message);
        // Success is detected only by an "OK" prefix on the reply.
        if (message.StartsWith("OK")) {
            HeaderMenu.ShowMessageOK("Your order has been submitted.");
            // After success, starts the coroutine returned by Bid.Instance.GetOrderCommand.
            CoroutineManager.Start(Bid.Instance.GetOrderCommand());
        } else {
            HeaderMenu.ShowMessageOK(message);
        }
    }
    /// <summary>
    /// This overload is selected by its single int argument and builds the "Edit" request.
    /// </summary>
    private System.Collections.IEnumerator Request(int transaction_id)
    {
        string formData = "name=" + player + "\n";
        formData += "qty=" + qty.ToString() + "\n";
        formData += "price=" + price.ToString() + "\n";
        formData += "expire=" + expire.ToString() + "\n";
        formData += "id=" + transaction_id.ToString() + "\n";
        formData += "action=Edit\n";
        Debug.Log(formData);
        NetworkingManager.NetworkingResult result = new NetworkingManager.NetworkingResult();
        yield return GameManager.Instance.DoPost("auction.php", formData, true, result);
        string message = result.response;
        Debug.Log(message);
        if (message.StartsWith("OK")) {
            HeaderMenu.ShowMessageOK("Your order has been edited.");
            CoroutineManager.Start(Bid.Instance.GetOrderCommand());
        } else {
            HeaderMenu.ShowMessageOK(message);
        }
    }

    /// <summary>
    /// This overload is selected by its four arguments and builds the "ExecTransaction" request
    /// used by Perform.
    /// </summary>
    private System.Collections.IEnumerator Request(string buyerID,int idBuy, int qtySell, int priceSell)
    {
        // This order supplies the seller id and the sell order id (idSell); the caller supplies
        // the buyer id and the buy order id.
        string formData = "sellerID=" + playerID.ToString() + "\n";
        formData += "buyerID=" + buyerID + "\n";
        formData += "idSell=" + transactionID.ToString() + "\n";
        formData += "idBuy=" + idBuy.ToString() + "\n";
        formData += "qty=" + qtySell.ToString() + "\n";
        formData += "price=" + priceSell.ToString() + "\n";
        formData += "card=" + card + "\n";
        formData += "action=ExecTransaction\n";
        Debug.Log(formData);
        NetworkingManager.NetworkingResult result = new NetworkingManager.NetworkingResult();
        yield return GameManager.Instance.DoPost("auction.php", formData, true, result);
        string message = result.response;
        Debug.Log(message);
        if (message.StartsWith("OK")) {
            // Success shows no message; it only marks the seller as free again.
            Busy = false;

        } else {
            HeaderMenu.ShowMessageOK(message);
        }
    }

    /// <summary>
    /// Sends only the order id and the action, so no other field of this order matters here.
    /// </summary>
    private System.Collections.IEnumerator ExpireCommand(int transaction_id)
    {
        string formData = "id=" + transaction_id.ToString() + "\n";
        formData += "action=SetExpire\n";
        Debug.Log(formData);
        NetworkingManager.NetworkingResult result = new NetworkingManager.NetworkingResult();
        yield return GameManager.Instance.DoPost("auction.php", formData, true, result);
        string message = result.response;
        Debug.Log(message);
        if (message.StartsWith("OK")) {
            isDone = true;
        } else {
            HeaderMenu.ShowMessageOK(message);
        }
    }
}

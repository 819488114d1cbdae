/*
 * Matches a seller's order against a buyer's order: Execute marks the seller busy and has it post
 * an ExecTransaction.
 */
using UnityEngine;
class TransactionCommand : ICommand
{
    Orderer seller, buyer;
    public TransactionCommand(Orderer seller, Orderer buyer)
    {
        this.seller = seller; this.buyer = buyer;
    }
    public void Execute()
    {
        seller.Busy = true;
        // The smaller quantity is traded; for example seller 10 and buyer 4 gives 4, and equal
        // quantities use seller.qty.
        int qty = (seller.qty > buyer.qty) ? buyer.qty : seller.qty;
        seller.Perform(buyer.ID, buyer.transactionID, qty, buyer.price);
    }
    /// <summary>
    /// Settles quantities locally; for example seller 10 and buyer 4 leaves the seller with 6 and
    /// the buyer with 0, and both orders are marked done.
    /// </summary>
    private void AfterExec()
    {
        if (seller.qty > buyer.qty) {
            seller.qty -= buyer.qty;
            buyer.qty = 0;
        } else {
            buyer.qty -= seller.qty;
            seller.qty = 0;
        }
        buyer.isDone = true;
        seller.isDone = true;
    }
}

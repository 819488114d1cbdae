/*
 * Command that asks its Orderer to submit itself as a new order.
 */
using UnityEngine;
class OrderCommand : ICommand
{
    Orderer player;
    public OrderCommand(Orderer player)
    {
        this.player = player;
    }
    public void Execute()
    {
        player.Send();
    }
}

/*
 * Command that asks its Orderer to send an edit of its current order.
 */
using UnityEngine;
class EditCommand : ICommand
{
    Orderer player;
    public EditCommand(Orderer player)
    {
        this.player = player;
    }
    public void Execute()
    {
        player.Edit();
    }
    
}

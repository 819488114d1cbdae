/// <summary>
/// Command that asks its Orderer to mark its order as expired on the server.
/// </summary>
class SetExpireCommand : ICommand
{
    Orderer player;
    public SetExpireCommand(Orderer player)
    {
        this.player = player;
    }
    public void Execute()
    {
        player.SetExpire();
    }
}

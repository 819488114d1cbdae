/// <summary>
/// Holds one command at a time and runs it on Execute; does nothing until SetCommand has been
/// called.
/// </summary>
class Invoker
{
    ICommand command;
    public Invoker()
    {

    }

    public void SetCommand(ICommand cmd)
    {
        command = cmd;
    }

    public void Execute()
    {
        if (command != null)
            command.Execute();
    }
}

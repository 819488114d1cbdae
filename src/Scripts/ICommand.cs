// An auction house request, run by the Invoker.
public interface ICommand
{
	void Execute();
}

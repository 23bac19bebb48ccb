// Stand-in for the vendor's Rendario.EventArgs<T> (outside code, not here): event data of one value,
// what the instrument's state events (stage, specimen holder loading, dewar) carry.
namespace Rendario
{
	public class EventArgs<T> : System.EventArgs
	{
		public EventArgs(T data)
		{
			Data = data;
		}

		public T Data { get; }
	}
}

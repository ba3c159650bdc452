/// <summary>
/// Base for the packet handlers; sendError replaces the buffer content with an error id followed by
/// a message, using id 2000 when none is given.
/// </summary>
public class PacketData
{
	protected virtual void sendError(DataQueue buffer, string str)
	{
		buffer.Clear();
		buffer.Add(2000);
		buffer.Add(str);
	}

	protected virtual void sendError(DataQueue buffer, int error_id, string str)
	{
		if (buffer != null)
		{
			buffer.Clear();
			buffer.Add(error_id);
			buffer.Add(str);
		}
	}
}

namespace GNET.Common
{
	/// <summary>
	/// A bean or protocol that writes itself to a stream and reads itself back in the same order.
	/// </summary>
	public interface Marshal
	{
		OctetsStream marshal(OctetsStream os);
		OctetsStream unmarshal(OctetsStream os);
	}
	
	/// <summary>
	/// Thrown when a stream holds fewer bytes than a read needs.
	/// </summary>
	public class MarshalException : System.Exception
	{
	}
}

// marks a static method that native code calls back (IL2CPP keeps it callable)
[System.AttributeUsage(System.AttributeTargets.Method)]
public class MonoPInvokeCallbackAttribute : System.Attribute
{
	public MonoPInvokeCallbackAttribute(System.Type type)
	{
	}
}

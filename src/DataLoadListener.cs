public interface DataLoadListener
{
	/// <summary>
	/// Called when a load ends; result is the code the loading code passes.
	/// </summary>
	void onLoadResult(int result);
}

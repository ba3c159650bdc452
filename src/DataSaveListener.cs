public interface DataSaveListener
{
	/// <summary>
	/// Called when a save ends; result is the code the saving code passes.
	/// </summary>
	void onSaveResult(int result);
}

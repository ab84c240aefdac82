/// <summary>
/// Internal class with only an empty constructor; it holds no state.
/// </summary>
internal class EmptyHelper
{
	public EmptyHelper()
	{
	}
}

/// <summary>
/// Pairs an int number with an enabled flag, each read and set through same-named overloads.
/// </summary>
internal sealed class Descriptor
{
	private int number;

	private bool enabled;

	public int Number()
	{
		return number;
	}

	public void Number(int value)
	{
		number = value;
	}

	public bool Enabled()
	{
		return enabled;
	}

	public void Enabled(bool value)
	{
		enabled = value;
	}
}

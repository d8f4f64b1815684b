/// <summary>
/// Holds a container's flag byte, label, count, offset, and Counter and Descriptor arrays, each
/// read and written through a same-named getter and setter overload. The setters keep the passed
/// array reference rather than a copy.
/// </summary>
internal sealed class ContainerInfo
{
	private byte flags;

	private Counter[] blocks;

	private string label;

	private Descriptor[] descriptors;

	private int count;

	private int offset;

	public Counter[] Blocks()
	{
		return blocks;
	}

	public void Blocks(Counter[] value)
	{
		blocks = value;
	}

	public Descriptor[] Descriptors()
	{
		return descriptors;
	}

	public void Descriptors(Descriptor[] value)
	{
		descriptors = value;
	}

	public string Label()
	{
		return label;
	}

	public void Label(string value)
	{
		label = value;
	}

	public int Count()
	{
		return count;
	}

	public void Count(int value)
	{
		count = value;
	}

	public int Offset()
	{
		return offset;
	}

	public void Offset(int value)
	{
		offset = value;
	}

	public byte Flags()
	{
		return flags;
	}

	public void Flags(byte value)
	{
		flags = value;
	}

	/// <summary>
	/// Each HasBit check masks one flag bit; for flags 0x0A (8 + 2), this and HasBit2 return true
	/// and HasBit16 returns false.
	/// </summary>
	public bool HasBit8()
	{
		return (Flags() & 8) != 0;
	}

	public bool HasBit2()
	{
		return (Flags() & 2) != 0;
	}

	public bool HasBit16()
	{
		return (Flags() & 0x10) != 0;
	}
}

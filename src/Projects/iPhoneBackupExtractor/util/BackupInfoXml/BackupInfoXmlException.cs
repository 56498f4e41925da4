using System;

public sealed class CorruptDataException : DataFormatException
{
	public CorruptDataException(string message) : base(message)
	{
	}
	public CorruptDataException(string message, Exception e) : base(message, e)
	{
	}
}

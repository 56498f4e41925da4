using System;

public class DataFormatException : System.ApplicationException
{
	public DataFormatException(string message) : base(message) {
	}
	public DataFormatException(string message, Exception e) : base(message, e) {
	}
}

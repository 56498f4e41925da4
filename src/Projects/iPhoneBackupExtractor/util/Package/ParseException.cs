using System;

public class ParseException : System.ApplicationException
{
	public ParseException(string message) : base(message) {
	}
}

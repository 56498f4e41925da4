using System;

public static class StringHelper
{
	/// <summary>Finds the first index of a byte pattern at or after an offset.</summary>
	/// <returns>The index, or -1 when the pattern is not found.</returns>
	public static Int32 IndexOfBytes(byte[] data, byte[] pattern, Int32 offset)
	{
		for (int i = Math.Max(offset, 0); i <= data.Length - pattern.Length; i++) {
			int j = 0;
			while (j < pattern.Length && data[i + j] == pattern[j]) {
				j++;
			}
			if (j == pattern.Length) {
				return i;
			}
		}
		return -1;
	}

	/// <summary>Formats a count with digit grouping.</summary>
	public static string FormatLong(Int64 value)
	{
		return value.ToString("N0");
	}

	public static string ToStringOrEmpty(object value)
	{
		return value == null ? String.Empty : value.ToString();
	}

	/// <summary>The characters after the last dot of a file name, or null when it has none.</summary>
	public static string GetSuffixAfterDot(char[] path)
	{
		for (int i = path.Length - 1; i >= 0 && path[i] != '/' && path[i] != '\\'; i--) {
			if (path[i] == '.') {
				return new string(path, i + 1, path.Length - i - 1);
			}
		}
		return null;
	}
}

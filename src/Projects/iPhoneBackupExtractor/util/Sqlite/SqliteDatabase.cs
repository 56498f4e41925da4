using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Mono.Data.Sqlite;

/// <summary>Reads the SQLite databases of a backup and writes what they hold as CSV.</summary>
public static class SqliteDatabase
{
	private static readonly char[] QuotedChars = new char[] { ',', '"', '\r', '\n' };

	/// <summary>Runs a query; the rows in order, keyed from 0, each with its columns as text (NULL as null).</summary>
	public static Dictionary<Int32, String[]> RunQuery(String databasePath, String query)
	{
		String[] columns;
		return RunQuery(databasePath, query, out columns);
	}

	private static Dictionary<Int32, String[]> RunQuery(String databasePath, String query, out String[] columns)
	{
		Dictionary<Int32, String[]> rows = new Dictionary<Int32, String[]>();
		using (SqliteConnection connection = new SqliteConnection("Data Source=" + databasePath + ";Version=3"))
		{
			connection.Open();
			using (SqliteCommand command = new SqliteCommand(query, connection))
			using (SqliteDataReader reader = command.ExecuteReader())
			{
				columns = new String[reader.FieldCount];
				for (Int32 i = 0; i < columns.Length; i++)
				{
					columns[i] = reader.GetName(i);
				}
				while (reader.Read())
				{
					String[] row = new String[reader.FieldCount];
					for (Int32 i = 0; i < row.Length; i++)
					{
						row[i] = reader.IsDBNull(i) ? null : Convert.ToString(reader.GetValue(i), System.Globalization.CultureInfo.InvariantCulture);
					}
					rows.Add(rows.Count, row);
				}
			}
		}
		return rows;
	}

	/// <summary>Appends one CSV field and its comma; a field with a comma, quote or line break is quoted.</summary>
	public static void AppendField(StringBuilder builder, String value)
	{
		value = StringHelper.ToStringOrEmpty(value);
		if (value.IndexOfAny(QuotedChars) > -1)
		{
			builder.Append('"').Append(value.Replace("\"", "\"\"")).Append('"');
		}
		else
		{
			builder.Append(value);
		}
		builder.Append(',');
	}

	/// <summary>Turns stored seconds into a date: since 2001-01-01 (Apple's epoch), else since 1970-01-01.</summary>
	public static DateTime DecodeDate(String value, Boolean appleEpoch)
	{
		Double seconds = Double.Parse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
		return new DateTime(appleEpoch ? 2001 : 1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds);
	}

	/// <summary>
	/// Writes the result of a query on a package's database as a CSV file in the folder, with the column
	/// names as its header and the chart's replacements applied to the values of their columns.
	/// </summary>
	public static void ExportTable(String folder, String packagePath, String fileName, String query, Dictionary<Int32, Dictionary<String, String>> chart)
	{
		PackageFile package = PackageFile.Open(packagePath);
		String databasePath = Path.Combine(folder, Path.GetFileName(package.FilePath));
		File.WriteAllBytes(databasePath, package.GetContents());
		try
		{
			String[] columns;
			Dictionary<Int32, String[]> rows = RunQuery(databasePath, query, out columns);
			StringBuilder builder = new StringBuilder();
			AppendLine(builder, columns, new Dictionary<Int32, Dictionary<String, String>>());
			foreach (String[] row in rows.Values)
			{
				AppendLine(builder, row, chart);
			}
			File.WriteAllText(Path.Combine(folder, fileName), builder.ToString());
		}
		finally
		{
			File.Delete(databasePath);
		}
	}

	private static void AppendLine(StringBuilder builder, String[] fields, Dictionary<Int32, Dictionary<String, String>> chart)
	{
		for (Int32 i = 0; i < fields.Length; i++)
		{
			String value = StringHelper.ToStringOrEmpty(fields[i]);
			if (chart.ContainsKey(i) && chart[i].ContainsKey(value))
			{
				value = chart[i][value];
			}
			AppendField(builder, value);
		}
		builder.Remove(builder.Length - 1, 1).Append('\n');
	}
}

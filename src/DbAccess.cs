using Mono.Data.Sqlite;

/// SQLiteへのアクセス. OperatingDB opens one for each read or write and closes it after.
public class DbAccess
{
	private SqliteConnection dbConnection;
	private SqliteCommand dbCommand;
	private SqliteDataReader reader;

	/// Opens the connection at once.
	public DbAccess (string connectionString)
	{
		dbConnection = new SqliteConnection (connectionString);
		dbConnection.Open ();
	}

	/// SELECT * FROM tableName WHERE column = value, the value as a parameter.
	public SqliteDataReader Select (string tableName, string column, string value)
	{
		dbCommand = dbConnection.CreateCommand ();
		dbCommand.CommandText = "SELECT * FROM " + tableName + " WHERE " + column + " = @value";
		dbCommand.Parameters.AddWithValue ("@value", value);
		reader = dbCommand.ExecuteReader ();
		return reader;
	}

	/// Sets each column to its value in the rows where selectKey = selectValue, all as parameters.
	public void UpdateInto (string tableName, string[] cols, string[] colsValues, string selectKey, string selectValue)
	{
		dbCommand = dbConnection.CreateCommand ();
		string query = "UPDATE " + tableName + " SET ";
		for (int i = 0; i < cols.Length; i++) {
			query += (i > 0 ? ", " : "") + cols [i] + " = @v" + i;
			dbCommand.Parameters.AddWithValue ("@v" + i, colsValues [i]);
		}
		dbCommand.CommandText = query + " WHERE " + selectKey + " = @key";
		dbCommand.Parameters.AddWithValue ("@key", selectValue);
		dbCommand.ExecuteNonQuery ();
	}

	/// The value is given as an SQL literal (quoted, inner quotes doubled) and goes in as it is.
	public void UpdateItem (string tableName, string column, string value, string selectKey, string selectValue)
	{
		dbCommand = dbConnection.CreateCommand ();
		dbCommand.CommandText = "UPDATE " + tableName + " SET " + column + " = " + value + " WHERE " + selectKey + " = @key";
		dbCommand.Parameters.AddWithValue ("@key", selectValue);
		dbCommand.ExecuteNonQuery ();
	}

	public void CloseSqlConnection ()
	{
		if (reader != null) {
			reader.Close ();
		}
		reader = null;
		if (dbCommand != null) {
			dbCommand.Dispose ();
		}
		dbCommand = null;
		if (dbConnection != null) {
			dbConnection.Close ();
		}
		dbConnection = null;
	}
}

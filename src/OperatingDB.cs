/*
 * Keeps the app's SQLite database in the persistent data folder and moves single values between
 * its tables and the shared DataInfo singleton. Each read or write method first calls
 * CreateDataBase, which copies the packaged DB.db out of the app assets when no file exists yet
 * and opens a new DbAccess. The method then runs its query and closes the connection. Reads store
 * results into DataInfo fields and writes take their values from DataInfo fields, so callers set
 * the field before a write and read it after a read. The tables used are Collection, Start, HP and
 * ShanHaiGo.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Mono.Data.Sqlite;

/// DB操作
public class OperatingDB:MonoSingleton<OperatingDB>
{
	/// <summary>
	/// Replaced by a new DbAccess on every CreateDataBase call, so it is only usable between that
	/// call and the CloseSqlConnection that follows it.
	/// </summary>
	public DbAccess db;
	/// <summary>
	/// Full path of DB.db under Application.persistentDataPath, set by CreateDataBase; CopyDB also
	/// uses it as the place to write the copied bytes.
	/// </summary>
	private string appDBPath;

	/// DBを作成する.
	public void CreateDataBase ()
	{
		//DBパスを指定（取り出し）
		appDBPath = UnityEngine.Application.persistentDataPath + "/DB.db";
		//DBファイルがない場合はassetsフォルダ内にあるファイルをコピーする
		if (!File.Exists (appDBPath)) {
			// CopyDB is run to its end here, so the connection below opens the copied file.
			IEnumerator copy = CopyDB ();
			// MoveNext returns false only after File.WriteAllBytes in CopyDB has run.
			while (copy.MoveNext ()) {
			}
		}
		//DBファイルへアクセス
		db = new DbAccess ("URI=file:" + appDBPath);
	}

	/// アプリ起動時に指定したDBをコピーする
	private IEnumerator CopyDB ()
	{
		/// loadPathはanrdoidの場合
		string loadPath = "jar:file://" + UnityEngine.Application.dataPath + "!/assets/DB.db";
		/// WWWクラスを使用して読み込みを行う
		UnityEngine.WWW www = new UnityEngine.WWW (loadPath);
		//ファイルが見つかるまで待つ
		yield return www;
		// The MoveNext loop in CreateDataBase does not wait on the yielded www, so this loop holds
		// until the load reports isDone before its bytes are read.
		while (!www.isDone) {
		}
		//読み込んだファイルをバイト型の配列に格納する

		File.WriteAllBytes (appDBPath, www.bytes);
	}

	/// コレクション表示読み込み
	public void CollectionDetailRead ()
	{
		CreateDataBase ();
		// Reads the Detail column for the Collection table keyed on ID "1". If several rows come
		// back, the last one's value is kept; if none do, CollectionDetailRead keeps whatever it
		// held before.
		SqliteDataReader sqReader = db.Select ("Collection", "ID", "1");
		while (sqReader.Read()) {
			MonoSingleton<DataInfo>.instance.CollectionDetailRead = sqReader.GetValue (sqReader.GetOrdinal ("Detail")).ToString ();
		}
		// Pairs with the connection opened in CreateDataBase; the reader has been read to its end
		// before this point.
		db.CloseSqlConnection ();
	}
	/// コレクション表示書き込み
	public void CollectionDetailWrite ()
	{
		CreateDataBase ();
		// The new Detail text must already be in DataInfo.CollectionDetailWrite before this method
		// is called.
		db.UpdateInto ("Collection", new string[]{ "Detail" }, new string[]{ MonoSingleton<DataInfo>.instance.CollectionDetailWrite }, "ID", "1");
		db.CloseSqlConnection ();
	}
	/// 遊び方表示読み込み
	public void StartStatusRead ()
	{
		CreateDataBase ();
		// Row "1" of Start holds both the Status column read here and the Sound column read by
		// StartSoundRead.
		SqliteDataReader sqReader = db.Select ("Start", "ID", "1");
		while (sqReader.Read()) {
			MonoSingleton<DataInfo>.instance.StartStatusRead = sqReader.GetValue (sqReader.GetOrdinal ("Status")).ToString ();
		}
		db.CloseSqlConnection ();
	}
	/// 遊び方表示書き込み
	public void StartStatusWrite ()
	{
		CreateDataBase ();
		db.UpdateInto ("Start", new string[]{ "Status" }, new string[]{ MonoSingleton<DataInfo>.instance.StartStatusWrite }, "ID", "1");
		db.CloseSqlConnection ();
	}
	/// 遊び方表示読み込み
	public void StartStatus2Read ()
	{
		CreateDataBase ();
		// Works the same way as StartStatusRead, but for row "2", and stores the result in
		// StartStatus2Read.
		SqliteDataReader sqReader = db.Select ("Start", "ID", "2");
		while (sqReader.Read()) {
			MonoSingleton<DataInfo>.instance.StartStatus2Read = sqReader.GetValue (sqReader.GetOrdinal ("Status")).ToString ();
		}
		db.CloseSqlConnection ();
	}
	/// 遊び方表示書き込み
	public void StartStatus2Write ()
	{
		CreateDataBase ();
		db.UpdateInto ("Start", new string[]{ "Status" }, new string[]{ MonoSingleton<DataInfo>.instance.StartStatus2Write }, "ID", "2");
		db.CloseSqlConnection ();
	}
	/// 遊び方表示読み込み
	public void StartStatusDayRead (string num)
	{
		CreateDataBase ();
		// num is the ID as a string, for example "3", and is passed straight into the query. The
		// result lands in StartStatusDayRead, and the last matching row wins.
		SqliteDataReader sqReader = db.Select ("Start", "ID", num);
		while (sqReader.Read()) {
			MonoSingleton<DataInfo>.instance.StartStatusDayRead = sqReader.GetValue (sqReader.GetOrdinal ("Status")).ToString ();
		}
		db.CloseSqlConnection ();
	}
	/// 遊び方表示書き込み
	public void StartStatusDayWrite (string num)
	{
		CreateDataBase ();
		// Writes StartStatusDayWrite into the Status column of the Start row whose ID is num.
		db.UpdateInto ("Start", new string[]{ "Status" }, new string[]{ MonoSingleton<DataInfo>.instance.StartStatusDayWrite }, "ID", num);
		db.CloseSqlConnection ();
	}
	/// BGM読み込み
	public void StartSoundRead ()
	{
		CreateDataBase ();
		// The login screen's BGM flag is the Sound column of Start row "1"; LoginController treats
		// "1" as on.
		SqliteDataReader sqReader = db.Select ("Start", "ID", "1");
		while (sqReader.Read()) {
			MonoSingleton<DataInfo>.instance.StartSoundRead = sqReader.GetValue (sqReader.GetOrdinal ("Sound")).ToString ();
		}
		db.CloseSqlConnection ();
	}
	/// BGM書き込み
	public void StartSoundWrite ()
	{
		CreateDataBase ();
		// Stores the "1" or "0" that LoginController.OnClickSound places in StartSoundWrite.
		db.UpdateInto ("Start", new string[]{ "Sound" }, new string[]{ MonoSingleton<DataInfo>.instance.StartSoundWrite }, "ID", "1");
		db.CloseSqlConnection ();

	}
	/// SE01読み込み
	public void StartSound2Read ()
	{
		CreateDataBase ();
		// The Sound column of row "2" backs StartSound2Read, and row "3" is read by
		// StartSound3Read below.
		SqliteDataReader sqReader = db.Select ("Start", "ID", "2");
		while (sqReader.Read()) {
			MonoSingleton<DataInfo>.instance.StartSound2Read = sqReader.GetValue (sqReader.GetOrdinal ("Sound")).ToString ();
		}
		db.CloseSqlConnection ();
	}
	/// SE01書き込み
	public void StartSound2Write ()
	{
		CreateDataBase ();
		db.UpdateInto ("Start", new string[]{ "Sound" }, new string[]{ MonoSingleton<DataInfo>.instance.StartSound2Write }, "ID", "2");
		db.CloseSqlConnection ();
	}
	/// SE02読み込み
	public void StartSound3Read ()
	{
		CreateDataBase ();
		SqliteDataReader sqReader = db.Select ("Start", "ID", "3");
		while (sqReader.Read()) {
			MonoSingleton<DataInfo>.instance.StartSound3Read = sqReader.GetValue (sqReader.GetOrdinal ("Sound")).ToString ();
		}
		db.CloseSqlConnection ();
	}
	/// SE02書き込み
	public void StartSound3Write ()
	{
		CreateDataBase ();
		db.UpdateInto ("Start", new string[]{ "Sound" }, new string[]{ MonoSingleton<DataInfo>.instance.StartSound3Write }, "ID", "3");
		db.CloseSqlConnection ();
	}
	/// 報圧捕獲時刻読み込み
	public void ReadHPTime (string num)
	{
		CreateDataBase ();
		// Reads the Time column of the HP row with ID num into ReadHPTime.
		SqliteDataReader sqReader = db.Select ("HP", "ID", num);
		while (sqReader.Read()) {
			MonoSingleton<DataInfo>.instance.ReadHPTime = sqReader.GetValue (sqReader.GetOrdinal ("Time")).ToString ();
		}
		db.CloseSqlConnection ();
	}
	/// 報圧捕獲時刻書き込み
	public void WriteHPTime (string num)
	{
		CreateDataBase ();
		// Only the Time column changes here; UpdateHPData writes Time together with the other time
		// columns.
		db.UpdateInto ("HP", new string[]{ "Time" }, new string[]{ MonoSingleton<DataInfo>.instance.WriteHPTime }, "ID", num);
		db.CloseSqlConnection ();
	}

	/// 出現ゲート代表団名読み込み
	public void ShanHaiGoNameRead ()
	{
		CreateDataBase ();
		SqliteDataReader sqReader = db.Select ("ShanHaiGo", "ID", "1");
		while (sqReader.Read()) {
			// The Name of ShanHaiGo row "1" goes to ReadUnionID; rows "2" and "3" below fill
			// ReadUnionIDName and ReadUnionIDHead.
			MonoSingleton<DataInfo>.instance.ReadUnionID = sqReader.GetValue (sqReader.GetOrdinal ("Name")).ToString ();
		}
		db.CloseSqlConnection ();
	}
	/// 出現ゲート代表団名書き込み
	public void ShanHaiGoNameWrite ()
	{
		CreateDataBase ();
		// Names are written with UpdateItem, which takes one column and one value directly, while
		// the status writers below pass one-element arrays to UpdateInto.
		db.UpdateItem ("ShanHaiGo", "Name", MonoSingleton<DataInfo>.instance.WriteUnionID, "ID", "1");
		db.CloseSqlConnection ();
	}
	/// 出現ゲート副代表団名読み込み
	public void ShanHaiGoName2Read ()
	{
		CreateDataBase ();
		SqliteDataReader sqReader = db.Select ("ShanHaiGo", "ID", "2");
		while (sqReader.Read()) {
			MonoSingleton<DataInfo>.instance.ReadUnionIDName = sqReader.GetValue (sqReader.GetOrdinal ("Name")).ToString ();
		}
		db.CloseSqlConnection ();
	}
	/// 出現ゲート副代表団名書き込み
	public void ShanHaiGoName2Write ()
	{
		CreateDataBase ();
		db.UpdateItem ("ShanHaiGo", "Name", MonoSingleton<DataInfo>.instance.WriteUnionIDName, "ID", "2");
		db.CloseSqlConnection ();
	}
	/// 代表団団長名読み込み
	public void ShanHaiGoName3Read ()
	{
		CreateDataBase ();
		SqliteDataReader sqReader = db.Select ("ShanHaiGo", "ID", "3");
		while (sqReader.Read()) {
			MonoSingleton<DataInfo>.instance.ReadUnionIDHead = sqReader.GetValue (sqReader.GetOrdinal ("Name")).ToString ();
		}
		db.CloseSqlConnection ();
	}
	/// 代表団団長名書き込み
	public void ShanHaiGoName3Write ()
	{
		CreateDataBase ();
		db.UpdateItem ("ShanHaiGo", "Name", MonoSingleton<DataInfo>.instance.WriteUnionIDHead, "ID", "3");
		db.CloseSqlConnection ();
	}
	/// 出現ゲート捕獲状態読み込み
	public void ShanHaiGoStatusRead ()
	{
		CreateDataBase ();
		SqliteDataReader sqReader = db.Select ("ShanHaiGo", "ID", "1");
		while (sqReader.Read()) {
			// Rows "1" to "6" and "10" of ShanHaiGo each have their own Status read and write pair
			// with a dedicated DataInfo field. Any other ID goes through ShanHaiGoStatu1xRead and
			// ShanHaiGoStatu1xWrite.
			MonoSingleton<DataInfo>.instance.ShanHaiGoStatusRead = sqReader.GetValue (sqReader.GetOrdinal ("Status")).ToString ();
		}
		db.CloseSqlConnection ();
	}
	/// 出現ゲート捕獲状態書き込み
	public void ShanHaiGoStatusWrite ()
	{
		CreateDataBase ();
		db.UpdateInto ("ShanHaiGo", new string[]{"Status"}, new string[]{MonoSingleton<DataInfo>.instance.ShanHaiGoStatusWrite}, "ID", "1");
		db.CloseSqlConnection ();
	}
	/// 出現ゲート捕獲状態読み込み
	public void ShanHaiGoStatu2Read ()
	{
		CreateDataBase ();
		SqliteDataReader sqReader = db.Select ("ShanHaiGo", "ID", "2");
		while (sqReader.Read()) {
			MonoSingleton<DataInfo>.instance.ShanHaiGoStatus2Read = sqReader.GetValue (sqReader.GetOrdinal ("Status")).ToString ();
		}
		db.CloseSqlConnection ();
	}
	/// 出現ゲート捕獲状態書き込み
	public void ShanHaiGoStatu2Write ()
	{
		CreateDataBase ();
		db.UpdateInto ("ShanHaiGo", new string[]{"Status"}, new string[]{MonoSingleton<DataInfo>.instance.ShanHaiGoStatus2Write}, "ID", "2");
		db.CloseSqlConnection ();
	}
	/// 出現ゲート捕獲状態読み込み
	public void ShanHaiGoStatu3Read ()
	{
		CreateDataBase ();
		SqliteDataReader sqReader = db.Select ("ShanHaiGo", "ID", "3");
		while (sqReader.Read()) {
			MonoSingleton<DataInfo>.instance.ShanHaiGoStatus3Read = sqReader.GetValue (sqReader.GetOrdinal ("Status")).ToString ();
		}
		db.CloseSqlConnection ();
	}
	/// 出現ゲート捕獲状態書き込み
	public void ShanHaiGoStatu3Write ()
	{
		CreateDataBase ();
		db.UpdateInto ("ShanHaiGo", new string[]{"Status"}, new string[]{MonoSingleton<DataInfo>.instance.ShanHaiGoStatus3Write}, "ID", "3");
		db.CloseSqlConnection ();
	}
	/// 出現ゲート捕獲状態読み込み
	public void ShanHaiGoStatu4Read ()
	{
		CreateDataBase ();
		SqliteDataReader sqReader = db.Select ("ShanHaiGo", "ID", "4");
		while (sqReader.Read()) {
			MonoSingleton<DataInfo>.instance.ShanHaiGoStatus4Read = sqReader.GetValue (sqReader.GetOrdinal ("Status")).ToString ();
		}
		db.CloseSqlConnection ();
	}
	/// 出現ゲート捕獲状態書き込み
	public void ShanHaiGoStatu4Write ()
	{
		CreateDataBase ();
		db.UpdateInto ("ShanHaiGo", new string[]{"Status"}, new string[]{MonoSingleton<DataInfo>.instance.ShanHaiGoStatus4Write}, "ID", "4");
		db.CloseSqlConnection ();
	}
	/// 出現ゲート捕獲状態読み込み
	public void ShanHaiGoStatu5Read ()
	{
		CreateDataBase ();
		SqliteDataReader sqReader = db.Select ("ShanHaiGo", "ID", "5");
		while (sqReader.Read()) {
			MonoSingleton<DataInfo>.instance.ShanHaiGoStatus5Read = sqReader.GetValue (sqReader.GetOrdinal ("Status")).ToString ();
		}
		db.CloseSqlConnection ();
	}
	/// 出現ゲート捕獲状態書き込み
	public void ShanHaiGoStatu5Write ()
	{
		CreateDataBase ();
		db.UpdateInto ("ShanHaiGo", new string[]{"Status"}, new string[]{MonoSingleton<DataInfo>.instance.ShanHaiGoStatus5Write}, "ID", "5");
		db.CloseSqlConnection ();
	}
	/// 出現ゲート捕獲状態読み込み
	public void ShanHaiGoStatu6Read ()
	{
		CreateDataBase ();
		SqliteDataReader sqReader = db.Select ("ShanHaiGo", "ID", "6");
		while (sqReader.Read()) {
			MonoSingleton<DataInfo>.instance.ShanHaiGoStatus6Read = sqReader.GetValue (sqReader.GetOrdinal ("Status")).ToString ();
		}
		db.CloseSqlConnection ();
	}
	/// 出現ゲート捕獲状態書き込み
	public void ShanHaiGoStatu6Write ()
	{
		CreateDataBase ();
		db.UpdateInto ("ShanHaiGo", new string[]{"Status"}, new string[]{MonoSingleton<DataInfo>.instance.ShanHaiGoStatus6Write}, "ID", "6");
		db.CloseSqlConnection ();
	}
	/// 出現ゲート捕獲状態読み込み
	public void ShanHaiGoStatu10Read ()
	{
		CreateDataBase ();
		SqliteDataReader sqReader = db.Select ("ShanHaiGo", "ID", "10");
		while (sqReader.Read()) {
			MonoSingleton<DataInfo>.instance.ShanHaiGoStatus10Read = sqReader.GetValue (sqReader.GetOrdinal ("Status")).ToString ();
		}
		db.CloseSqlConnection ();
	}
	/// 出現ゲート捕獲状態書き込み
	public void ShanHaiGoStatu10Write ()
	{
		CreateDataBase ();
		db.UpdateInto ("ShanHaiGo", new string[]{"Status"}, new string[]{MonoSingleton<DataInfo>.instance.ShanHaiGoStatus10Write}, "ID", "10");
		db.CloseSqlConnection ();
	}
	/// 出現ゲート捕獲状態読み込み
	public void ShanHaiGoStatu1xRead (string IDnum)
	{
		CreateDataBase ();
		// IDnum can select any ShanHaiGo row, but every row shares the single
		// ShanHaiGoStatus1xRead field, so reading two IDs one after the other leaves only the
		// second value.
		SqliteDataReader sqReader = db.Select ("ShanHaiGo", "ID", IDnum);
		while (sqReader.Read()) {
			MonoSingleton<DataInfo>.instance.ShanHaiGoStatus1xRead = sqReader.GetValue (sqReader.GetOrdinal ("Status")).ToString ();
		}
		db.CloseSqlConnection ();
	}
	/// 出現ゲート捕獲状態書き込み
	public void ShanHaiGoStatu1xWrite (string IDnum)
	{
		CreateDataBase ();
		// The caller sets ShanHaiGoStatus1xWrite first; the same field serves whichever row IDnum
		// names.
		db.UpdateInto ("ShanHaiGo", new string[]{"Status"}, new string[]{MonoSingleton<DataInfo>.instance.ShanHaiGoStatus1xWrite}, "ID", IDnum);
		db.CloseSqlConnection ();
	}
	/// 出現ゲート無料試用読み込み
	public void ShanHaiGoOneXRead (string IDnum)
	{
		CreateDataBase ();
		SqliteDataReader sqReader = db.Select ("ShanHaiGo", "ID", IDnum);
		while (sqReader.Read()) {
			// Reads the One column, not Status, of ShanHaiGo row IDnum into ShanHaiGoOneXRead.
			MonoSingleton<DataInfo>.instance.ShanHaiGoOneXRead = sqReader.GetValue (sqReader.GetOrdinal ("One")).ToString ();
		}
		db.CloseSqlConnection ();
	}
	/// 出現ゲート無料試用書き込み
	public void ShanHaiGoOneXWrite (string IDnum)
	{
		CreateDataBase ();
		// Writes ShanHaiGoOneXWrite into the One column of row IDnum.
		db.UpdateInto ("ShanHaiGo", new string[]{"One"}, new string[]{MonoSingleton<DataInfo>.instance.ShanHaiGoOneXWrite}, "ID", IDnum);
		db.CloseSqlConnection ();
	}

	/// DB更新
	public void UpdateHPData (string numID)
	{
		CreateDataBase ();
		// Six separate updates are sent on the same open connection, one column each, in the order
		// Hour, Minute, Hour2, Minute2, Time, isCatch. All six DataInfo values must be set
		// beforehand.
		db.UpdateInto ("HP", new string[]{ "Hour" }, new string[]{ MonoSingleton<DataInfo>.instance.UpdateHPDataHour }, "ID", numID);
		db.UpdateInto ("HP", new string[]{ "Minute" }, new string[]{ MonoSingleton<DataInfo>.instance.UpdateHPDataMinute }, "ID", numID);

		db.UpdateInto ("HP", new string[]{ "Hour2" }, new string[]{ MonoSingleton<DataInfo>.instance.UpdateHPDataHour2 }, "ID", numID);
		db.UpdateInto ("HP", new string[]{ "Minute2" }, new string[]{ MonoSingleton<DataInfo>.instance.UpdateHPDataMinute2 }, "ID", numID);

		db.UpdateInto ("HP", new string[]{ "Time" }, new string[]{ MonoSingleton<DataInfo>.instance.UpdateHPDataTime }, "ID", numID);
		db.UpdateInto ("HP", new string[]{ "isCatch" }, new string[]{ MonoSingleton<DataInfo>.instance.UpdateHPDataisCatch }, "ID", numID);

		db.CloseSqlConnection ();
	}
	/// 報圧捕獲数読み込み
	public void ReadHPCount (string numID)
	{
		CreateDataBase ();
		SqliteDataReader sqReader = db.Select ("HP", "ID", numID);
		while (sqReader.Read()) {
			// Count comes back as text through ToString, so callers get, for example, "3" rather
			// than a number.
			MonoSingleton<DataInfo>.instance.ReadHPCounts = sqReader.GetValue (sqReader.GetOrdinal ("Count")).ToString ();
		}
		db.CloseSqlConnection ();
	}
	/// 報圧捕獲数書き込み
	public void WriteHPCount (string numID)
	{
		CreateDataBase ();
		db.UpdateInto ("HP", new string[]{ "Count" }, new string[]{ MonoSingleton<DataInfo>.instance.WriteHPCounts }, "ID", numID);
		db.CloseSqlConnection ();
	}
	/// 捕獲履歴検索
	public void ReadHPID (string numID)
	{
		CreateDataBase ();
		// Filters HP by the Hour column, not by ID, so numID is an hour value here and may match
		// many rows.
		SqliteDataReader sqReader = db.Select ("HP", "Hour", numID);
		while (sqReader.Read()) {
			MonoSingleton<DataInfo>.instance.HPIDRead = sqReader.GetValue (sqReader.GetOrdinal ("ID")).ToString ();
			// Each matching row appends one entry to each of the eight lists, so index i in every
			// list refers to the same row. This method never clears them, so results from repeated
			// calls add up unless the caller empties the lists first.
			MonoSingleton<DataInfo>.instance.HPIDReads.Add (MonoSingleton<DataInfo>.instance.HPIDRead);
			MonoSingleton<DataInfo>.instance.HPHourRead = sqReader.GetValue (sqReader.GetOrdinal ("Hour")).ToString ();
			MonoSingleton<DataInfo>.instance.HPHourReads.Add (MonoSingleton<DataInfo>.instance.HPHourRead);
			MonoSingleton<DataInfo>.instance.HPHour2Read = sqReader.GetValue (sqReader.GetOrdinal ("Hour2")).ToString ();
			MonoSingleton<DataInfo>.instance.HPHour2Reads.Add (MonoSingleton<DataInfo>.instance.HPHour2Read);
			MonoSingleton<DataInfo>.instance.HPMinuteRead = sqReader.GetValue (sqReader.GetOrdinal ("Minute")).ToString ();
			MonoSingleton<DataInfo>.instance.HPMinuteReads.Add (MonoSingleton<DataInfo>.instance.HPMinuteRead);
			MonoSingleton<DataInfo>.instance.HPMinute2Read = sqReader.GetValue (sqReader.GetOrdinal ("Minute2")).ToString ();
			MonoSingleton<DataInfo>.instance.HPMinute2Reads.Add (MonoSingleton<DataInfo>.instance.HPMinute2Read);
			MonoSingleton<DataInfo>.instance.HPTimeRead = sqReader.GetValue (sqReader.GetOrdinal ("Time")).ToString ();
			MonoSingleton<DataInfo>.instance.HPTimeReads.Add (MonoSingleton<DataInfo>.instance.HPTimeRead);
			MonoSingleton<DataInfo>.instance.HPisCatchRead = sqReader.GetValue (sqReader.GetOrdinal ("isCatch")).ToString ();
			MonoSingleton<DataInfo>.instance.HPisCatchReads.Add (MonoSingleton<DataInfo>.instance.HPisCatchRead);
			MonoSingleton<DataInfo>.instance.HPCountRead = sqReader.GetValue (sqReader.GetOrdinal ("Count")).ToString ();
			MonoSingleton<DataInfo>.instance.HPCountReads.Add (MonoSingleton<DataInfo>.instance.HPCountRead);
		}
		db.CloseSqlConnection ();
	}
	/// 報圧回収日時検索
	public void ReadHPHourID (string numID)
	{
		CreateDataBase ();
		// Also filters by Hour but keeps only each match's ID, appended to HPHourIDReads, which is
		// not cleared here.
		SqliteDataReader sqReader = db.Select ("HP", "Hour", numID);
		while (sqReader.Read()) {
			MonoSingleton<DataInfo>.instance.HPHourIDRead = sqReader.GetValue (sqReader.GetOrdinal ("ID")).ToString ();
			MonoSingleton<DataInfo>.instance.HPHourIDReads.Add (MonoSingleton<DataInfo>.instance.HPHourIDRead);
		}
		db.CloseSqlConnection ();
	}
	/// 報圧回収日時検索
	public void ReadHPMinuteID (string numID)
	{
		CreateDataBase ();
		// Filters HP by Minute; the matching IDs are appended to HPMinuteIDReads, which this
		// method does not clear.
		SqliteDataReader sqReader = db.Select ("HP", "Minute", numID);
		while (sqReader.Read()) {
			MonoSingleton<DataInfo>.instance.HPMinuteIDRead = sqReader.GetValue (sqReader.GetOrdinal ("ID")).ToString ();
			MonoSingleton<DataInfo>.instance.HPMinuteIDReads.Add (MonoSingleton<DataInfo>.instance.HPMinuteIDRead);
		}
		db.CloseSqlConnection ();
	}
	/// 捕獲時刻検索
	public void ReadHPHour2ID (string numID)
	{
		CreateDataBase ();
		// Looks up the row by ID and keeps only its Hour2 value; ReadHPMinute2ID below does the
		// same for Minute2.
		SqliteDataReader sqReader = db.Select ("HP", "ID", numID);
		while (sqReader.Read()) {
			MonoSingleton<DataInfo>.instance.HPHour2IDRead = sqReader.GetValue (sqReader.GetOrdinal ("Hour2")).ToString ();
		}
		db.CloseSqlConnection ();
	}
	/// 捕獲時刻検索
	public void ReadHPMinute2ID (string numID)
	{
		CreateDataBase ();
		SqliteDataReader sqReader = db.Select ("HP", "ID", numID);
		while (sqReader.Read()) {
			MonoSingleton<DataInfo>.instance.HPMinute2IDRead = sqReader.GetValue (sqReader.GetOrdinal ("Minute2")).ToString ();
		}
		db.CloseSqlConnection ();
	}
	/// 報圧捕獲状態読み込み
	public void ReadHPisCatch (string numID)
	{
		CreateDataBase ();
		SqliteDataReader sqReader = db.Select ("HP", "ID", numID);
		while (sqReader.Read()) {
			// Reads the isCatch column of row numID as text into ReadHPisCatch.
			MonoSingleton<DataInfo>.instance.ReadHPisCatch = sqReader.GetValue (sqReader.GetOrdinal ("isCatch")).ToString ();
		}
		db.CloseSqlConnection ();
	}
	/// 報圧捕獲状態書き込み
	public void WriteHPisCatch (string numID)
	{
		CreateDataBase ();
		// Writes WriteHPisCatch into isCatch alone; UpdateHPData sets it together with the time
		// columns.
		db.UpdateInto ("HP", new string[]{ "isCatch" }, new string[]{ MonoSingleton<DataInfo>.instance.WriteHPisCatch }, "ID", numID);
		db.CloseSqlConnection ();
	}

}

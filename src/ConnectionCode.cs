using System.Collections;
using UnityEngine;

/// <summary>
/// Talks to the game's data server: downloads the data table into DataCode, and reports how it
/// went in connection_status, which ResourceCode waits on.
/// </summary>
public class ConnectionCode : MonoBehaviour {
	public const int CONNECTION_STATUS_0_NULL = 0;
	public const int CONNECTION_STATUS_1000_CONNECTING = 1000;
	public const int CONNECTION_STATUS_2000_CONNECTION_SUCCESS = 2000;
	public const int CONNECTION_STATUS_3000_CONNECTION_ERROR = 3000;

	public static int connection_status = CONNECTION_STATUS_0_NULL;

	/// <summary>
	/// The data table's address: an inspector setting, set in the scene.
	/// </summary>
	public string url_data_table = string.Empty;

	/// <summary>
	// テーブル取得
	// </summary>
	public virtual IEnumerator connectionDataTable () {
		connection_status = CONNECTION_STATUS_1000_CONNECTING;

		WWW www = new WWW (url_data_table);
		yield return www;

		// A download error, or a table that does not parse, is an error.
		if (www.error == null && DataCode.setTable (www.text)) {
			connection_status = CONNECTION_STATUS_2000_CONNECTION_SUCCESS;
		} else {
			Debug.Log ("=== DATA TABLE ERROR === " + www.error);
			connection_status = CONNECTION_STATUS_3000_CONNECTION_ERROR;
		}
	}

	public virtual void connectionNull () {
		connection_status = CONNECTION_STATUS_0_NULL;
	}

	/// <summary>
	// 質問iを現在の質問にする
	// </summary>
	public static void setQA (int i) {
		DataCode.DATA_QA_MES = DataCode.qa_mes[i];
		DataCode.DATA_QA_YES = DataCode.qa_yes[i];
		DataCode.DATA_QA_NO = DataCode.qa_no[i];
	}
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

/// <summary>
/// The data table from the game's data server. Each field in capitals is filled from the line of
/// the table with its name; ITEM lines give the 60 items and QA lines the survey's questions, in
/// order. DATA_QA_MES, DATA_QA_YES and DATA_QA_NO hold the question that ConnectionCode.setQA
/// picked.
/// </summary>
public class DataCode {
	//罠の回数・時間(秒)
	public static int TRAP_COUNT0;
	public static int TRAP_COUNT1;
	public static int TRAP_COUNT2;
	public static int TRAP_COUNT3;
	public static int TRAP_COUNT4;
	public static float TRAP_TIME0;
	public static float TRAP_TIME1;
	public static float TRAP_TIME2;
	public static float TRAP_TIME3;
	public static float TRAP_TIME4;

	//インタースティシャル回数
	public static int INTERSTITIAL_COUNT0;
	public static int INTERSTITIAL_COUNT1;
	public static int INTERSTITIAL_COUNT2;
	public static int INTERSTITIAL_COUNT3;
	public static int INTERSTITIAL_COUNT4;

	//コイン
	public static int FIRST_COIN;
	public static int LOGIN_BONUS_COIN;
	public static int QA_COIN;
	public static int BET_MAX;

	//レビュー表示の起動回数(10個)
	public static int[] DIALOG_REVIEW_SHOWS = new int[10];
	public static string DIALOG_REVIEW_MESSAGE = string.Empty;
	public static string ANDROID_REVIEW_URL = string.Empty;

	//アンケート
	public static int QA_SHOW_COUNT;
	public static int QA_USE_MAX;

	//ローカルプッシュ(秒後)
	public static int LOCAL_PUSH_SHORT;
	public static int LOCAL_PUSH_LONG;

	//シェア
	public static string TWITTER_MESSAGE0 = string.Empty;
	public static string TWITTER_MESSAGE1 = string.Empty;
	public static int[] CHANGE_IMAGE_NAME_TO_ID = new int[60];

	//アイテム
	public static string[] item_title = new string[0];
	public static int[] item_img1 = new int[0];
	public static int[] item_img2 = new int[0];

	//アンケートの質問
	public static string[] qa_mes = new string[0];
	public static string[] qa_yes = new string[0];
	public static string[] qa_no = new string[0];

	//現在の質問
	public static string DATA_QA_MES = string.Empty;
	public static string DATA_QA_YES = string.Empty;
	public static string DATA_QA_NO = string.Empty;

	public static string getItemData_TITLE (int index) {
		return item_title[index];
	}

	public static int getItemData_IMG1 (int index) {
		return item_img1[index];
	}

	public static int getItemData_IMG2 (int index) {
		return item_img2[index];
	}

	/// <summary>
	/// Reads the table: UTF-8 text, one entry a line, tab-separated, the name first and then its
	/// value or values; '#' starts a comment line. Returns false and changes nothing when a line
	/// does not parse, or when there are not 60 items and 360 questions.
	/// </summary>
	public static bool setTable (string text) {
		Dictionary<FieldInfo, object> values = new Dictionary<FieldInfo, object> ();
		List<string> title = new List<string> ();
		List<int> img1 = new List<int> ();
		List<int> img2 = new List<int> ();
		List<string> mes = new List<string> ();
		List<string> yes = new List<string> ();
		List<string> no = new List<string> ();
		FieldInfo field;

		try {
			foreach (string line in text.Split ('\n')) {
				string[] cols = line.TrimEnd ('\r').Split ('\t');
				if (cols[0] == string.Empty || cols[0].StartsWith ("#")) {
					continue;
				}
				if (cols[0] == "ITEM" && cols.Length == 4) {
					title.Add (cols[1]);
					img1.Add (int.Parse (cols[2]));
					img2.Add (int.Parse (cols[3]));
					continue;
				}
				if (cols[0] == "QA" && cols.Length == 4) {
					mes.Add (cols[1]);
					yes.Add (cols[2]);
					no.Add (cols[3]);
					continue;
				}
				field = typeof(DataCode).GetField (cols[0]);
				if (field.FieldType == typeof(int) && cols.Length == 2) {
					values[field] = int.Parse (cols[1], CultureInfo.InvariantCulture);
				} else if (field.FieldType == typeof(float) && cols.Length == 2) {
					values[field] = float.Parse (cols[1], CultureInfo.InvariantCulture);
				} else if (field.FieldType == typeof(string) && cols.Length == 2) {
					values[field] = cols[1];
				} else if (field.FieldType == typeof(int[]) && cols.Length >= 2) {
					values[field] = Array.ConvertAll (cols[1..], int.Parse);
				} else {
					return false;
				}
			}
		} catch (Exception) {
			return false;
		}
		if (title.Count != 60 || mes.Count != 360) {
			return false;
		}

		foreach (KeyValuePair<FieldInfo, object> pair in values) {
			pair.Key.SetValue (null, pair.Value);
		}
		item_title = title.ToArray ();
		item_img1 = img1.ToArray ();
		item_img2 = img2.ToArray ();
		qa_mes = mes.ToArray ();
		qa_yes = yes.ToArray ();
		qa_no = no.ToArray ();
		return true;
	}
}

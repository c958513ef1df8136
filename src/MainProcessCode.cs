/*
 * Acts as the central Unity component that holds the game's global state and drives the active
 * screen each frame. Awake finds the six screen components and the connection component under
 * "System", creates the hidden trap and review overlays, then loads and saves the persisted player
 * data and adds one to the launch count. LateUpdate runs a fixed priority chain: a pending screen
 * change, a wait timer, a rectangle ad countdown, the ad close button, a trap block and the review
 * dialog, and only then the current screen's process call, after which input is cleared. The
 * static fields carry the current screen, timers, rectangle state and persisted data, and the
 * public methods offer input, animation, ad, save, share and analytics helpers.
 */
using UnityEngine;
using UnityEngine.UI;


[System.Serializable]
public class MainProcessCode : MonoBehaviour
{


	/// <summary>
	/// Static references filled by Awake through GameObject.Find, so they are null until this
	/// component's Awake has run.
	/// </summary>
	[System.NonSerialized]
	public static ConnectionCode					connectionCode;				// 通信
	[System.NonSerialized]
	public static ResourceCode						resourceCode;				// リソース読み込み
	[System.NonSerialized]
	public static MenuCode							menuCode;					// メニュー
	[System.NonSerialized]
	public static LibCode							libCode;					// 図鑑
	[System.NonSerialized]
	public static HiLowCode							hiLowCode;					// ハイロー
	[System.NonSerialized]
	public static GachaCode							gachaCode;					// ガチャ
	[System.NonSerialized]
	public static ResultCode						resultCode;					// リザルト

	public Sprite[]									spriteCard = new Sprite[52];

	public Sprite									spriteCardBack;

	public Sprite[]									spriteItem1 = new Sprite[60];

	public Sprite[]									spriteItem2 = new Sprite[60];

	public Sprite[]									spriteCapsuleColors = new Sprite[4];

	public Sprite[]									spriteThumbernails = new Sprite[60];			// サムネイル

	public Sprite									spriteTumbernail_off;		// サムネイルオフ時

	[System.NonSerialized]
	public static GameObject						objectFadeBase;				// フェードベースオブジェクト

	public GameObject								prefabFadeBase;				// フェードベースプレハブ

	[System.NonSerialized]
	public static GameObject				objectRectangleTrapBase;			// 矩形罠ベースオブジェクト

	public GameObject								prefabRectangleTrapBase;	// 矩形罠ベースプレハブ

	[System.NonSerialized]
	public static GameObject				objectReviewBase;


	// レビュー表示

	public GameObject								prefabReviewBase;			// レビューベースプレハブ

	/// <summary>
	/// Main screen identifiers, 1000 apart; STATE_NULL doubles as "no pending change" for
	/// change_state and "not started" for main_state, so it can never name a real screen.
	/// </summary>
	public const int							STATE_NULL					= 0;
	public const int							STATE_RESOURCE				= 1000;
	public const int							STATE_MENU					= 2000;
	public const int							STATE_LIB					= 3000;
	public const int							STATE_HILOW					= 4000;
	public const int							STATE_GACHA					= 5000;
	public const int							STATE_RESULT				= 6000;

	/// <summary>
	/// The screens' sub-states. They also go to setChangeState as its type: 0 fades, 1 switches
	/// at once.
	/// </summary>
	public const int							MAINPROCESS_1000_RESOURCE_MAIN			= 0;
	public const int							MAINPROCESS_1000_RESOURCE_CONNECTING	= 1;
	public const int							MAINPROCESS_1000_RESOURCE_NEXT			= 2;
	public const int							MAINPROCESS_1000_RESOURCE_ERROR			= 3;
	public const int							MAINPROCESS_2000_MENU_MAIN				= 0;
	public const int							MAINPROCESS_3000_LIB_MAIN				= 0;
	public const int							MAINPROCESS_3000_LIB_RESULT				= 1;
	public const int							MAINPROCESS_4000_HILOW_MAIN				= 0;
	public const int							MAINPROCESS_5000_GACHA_MAIN				= 0;
	public const int							MAINPROCESS_5000_GACHA_RESULT			= 1;
	public const int							MAINPROCESS_6000_RESULT_MAIN			= 0;

	/// <summary>
	/// Rectangle modes used by showRectangle: a normal ad after 0.1 s, a trap after a given time,
	/// and a counted trap that becomes a trap only when its counter runs out.
	/// </summary>
	public const int							RECTANGLE_TYPE_NORMAL		= 0;
	public const int							RECTANGLE_TYPE_TRAP			= 1;
	public const int							RECTANGLE_TYPE_COUNT_TRAP	= 2;

	/// <summary>
	/// Ad slot numbers sent to the rectangle ad object: slot 0 for the normal display, slot 1 for
	/// the one shown beside the trap overlay.
	/// </summary>
	public const int							NATIVE_EXPRESS_AD_TYPE_NORMAL	= 0;
	public const int							NATIVE_EXPRESS_AD_TYPE_COUNT	= 1;

	public const int							RESULT_NULL					= 0;
	public const int							RESULT_MISS					= 1000;
	public const int							RESULT_SUCCESS				= 2000;

	public const float							CHANGE_STATE_TIMER_SPEED	= 0.5f;
	
	[System.NonSerialized]
	public static int							sub_state;					// サブステータス

	[System.NonSerialized]
	public static int						main_state = STATE_NULL;		// メインステータス

	/// <summary>
	/// Target screen waiting for updateChangeState; STATE_NULL while no change is pending.
	/// </summary>
	[System.NonSerialized]
	public static int						change_state = STATE_NULL;		// チェンジステータス

	[System.NonSerialized]
	public static float							wait_timer;					// 待ち時間

	/// <summary>
	/// OnApplicationPause acts only when this equals 123456, which LateUpdate sets on its
	/// STATE_NULL dispatch, so pauses before that do nothing.
	/// </summary>
	[System.NonSerialized]
	public static int							suspend_resume_key;			// サスペンド・レジュームキー

	/// <summary>
	/// Seconds left before a pending change fires: 0.5 for a fade, 0 for an instant switch.
	/// </summary>
	[System.NonSerialized]
	public static float							change_state_timer;			// チェンジステータスタイム

	/// <summary>
	/// Type given to setChangeState; 0 means a fade, so updateChangeState plays fade_in when the
	/// change fires.
	/// </summary>
	[System.NonSerialized]
	public static int						change_state_type;			// チェンジステータスタイプ

	/// <summary>
	/// While true, LateUpdate handles only the review dialog's yes and no buttons and skips the
	/// current screen's process.
	/// </summary>
	[System.NonSerialized]
	public static bool							show_review;				// レビュー表示

	/// <summary>
	/// One of the RECTANGLE_TYPE values; while it is RECTANGLE_TYPE_TRAP, LateUpdate stops before
	/// screen processing until hideRectangle resets it.
	/// </summary>
	[System.NonSerialized]
	public static int						rectangle_type;				// 矩形表示タイプ

	/// <summary>
	/// When true, a normal rectangle whose timer ends shows no ad.
	/// </summary>
	[System.NonSerialized]
	public static bool						rectangle_ignore;			// 矩形表示無視

	/// <summary>
	/// Countdown in seconds; any nonzero value makes runRectangle report busy, which ends
	/// LateUpdate early.
	/// </summary>
	[System.NonSerialized]
	public static float							rectangle_timer;			// 矩形表示タイム

	[System.NonSerialized]
	public static bool							interstitial_load;			// インタースティシャル読込

	[System.NonSerialized]
	public static int							item_get;					// アイテム取得

	[System.NonSerialized]
	public static int							lib_page;					// 図鑑ページ

	[System.NonSerialized]
	public static int							transaction_result;			// トランザクション結果

	/// <summary>
	/// Per-index counters for counted traps, indexed 0 to 4 by showRectangle and refilled from
	/// DataCode.TRAP_COUNT0 to TRAP_COUNT4.
	/// </summary>
	[System.NonSerialized]
	public static int[]						trap_counts = new int[5];	// 罠カウント

	[System.NonSerialized]
	public static int[]						interstitial_counts = new int[5];		// インタースティシャルカウント

	[System.NonSerialized]
	public static int						qa_show_count;				// QA表示回数

	/// <summary>
	/// Button code left by UI handlers, -1 meaning none; checkUIButtonInput reads and resets it so
	/// each press is seen once.
	/// </summary>
	[System.NonSerialized]
	public static int						ui_button_input_status = -1;// 入力状態

	/// <summary>
	/// Fields named data_ are written by saveData and read back by loadData.
	/// </summary>
	[System.NonSerialized]
	public static float							data_volume;				// 音量

	[System.NonSerialized]
	public static int							data_is_review;				// レビューしたか

	[System.NonSerialized]
	public static int							data_coin;				// ゲーム内通貨

	/// <summary>
	/// One entry per item, 60 in all; getItemNum and getItemPercent count only entries equal to 1.
	/// </summary>
	[System.NonSerialized]
	public static int[]						data_items = new int[60];	// 取得アイテムリスト

	[System.NonSerialized]
	public static int[]						data_looks = new int[60];	// 閲覧アイテムリスト

	[System.NonSerialized]
	public static string						data_today				= string.Empty;				// 今日の日付

	[System.NonSerialized]
	public static int							data_retention;				// リテンション

	/// <summary>
	/// Stored under its own check key by loadFirebaseData and saveFirebaseData, apart from the
	/// data_ fields; firebaseLaunch adds 1 on each Awake.
	/// </summary>
	[System.NonSerialized]
	public static int						firebase_launch_count;		// 起動回数



	/// <summary>
	/// Order matters: the screen references and overlays must exist before LateUpdate runs,
	/// loadData comes before saveData so the saved values are the loaded ones or, on a first run,
	/// the defaults, and the launch count is loaded before firebaseLaunch adds to it.
	/// </summary>
	public void Awake()
	{

		// Application.targetFrameRate is only honoured with vSyncCount at 0, which is why vsync is
		// turned off below.
		float						target_frame_rate				= 60.0f;

		int							i;


		// タイムスケールリセット
		Time.timeScale					= 1.0f;

		// バッテリー保持
		Application.targetFrameRate		= ( int )target_frame_rate;

		// VsyncCountは0
		QualitySettings.vSyncCount		= 0;

		// GameObject.Find returns null for a missing path and GetComponent would then throw, so
		// every one of these objects must exist under "System" in the scene.
		connectionCode				= ( ConnectionCode )GameObject.Find( "System/ConnectionCode" ).GetComponent( typeof( ConnectionCode ) );
		resourceCode				= ( ResourceCode )GameObject.Find( "System/ResourceCode" ).GetComponent( typeof( ResourceCode ) );
		menuCode					= ( MenuCode )GameObject.Find( "System/MenuCode" ).GetComponent( typeof( MenuCode ) );
		libCode						= ( LibCode )GameObject.Find( "System/LibCode" ).GetComponent( typeof( LibCode ) );
		hiLowCode					= ( HiLowCode )GameObject.Find( "System/HiLowCode" ).GetComponent( typeof( HiLowCode ) );
		gachaCode					= ( GachaCode )GameObject.Find( "System/GachaCode" ).GetComponent( typeof( GachaCode ) );
		resultCode					= ( ResultCode )GameObject.Find( "System/ResultCode" ).GetComponent( typeof( ResultCode ) );


		// Each overlay is created once and hidden; later code only toggles it with SetActive.
		objectRectangleTrapBase		= Instantiate( prefabRectangleTrapBase ) as GameObject;
		objectRectangleTrapBase.SetActive( false );

		objectReviewBase			= Instantiate( prefabReviewBase ) as GameObject;
		objectReviewBase.SetActive( false );


		// ローカルデータ読み込み
		loadData();

		// ローカルデータ保存
		saveData();

		// ローカルデータ保存(firebase)読み込み
		loadFirebaseData();

		// ローカルデータ保存(firebase)保存
		saveFirebaseData();

		// 起動回数
		firebaseLaunch();

	}



	/// <summary>
	/// Divides the real screen size by the design size per axis; a 1080 by 1920 screen with a 540
	/// by 960 design gives (2.0, 2.0). The division is in float, so a zero design size yields
	/// infinity instead of throwing.
	/// </summary>
	public Vector2 AutoResize( int screenWidth, int screenHeight )
	{

		float				resize_X = 0.0f;
		float				resize_Y = 0.0f;

		Vector2				resize_ratio = new Vector2();
	
	
		// 解像度に合わせて描画サイズをリサイズ
		resize_X			= ( float )Screen.width / ( float )screenWidth;
		resize_Y			= ( float )Screen.height / ( float )screenHeight;
		

		resize_ratio		= new Vector2( resize_X, resize_Y );
		Debug.Log( "resizeRatio:" + resize_ratio );

		return resize_ratio;

	}


	/// <summary>
	/// Calls destroy on every screen component except the connection one, then forces a garbage
	/// collection.
	/// </summary>
	public void destroyAll()
	{

		resourceCode.destroy();

		
		menuCode.destroy();


		libCode.destroy();


		hiLowCode.destroy();


		gachaCode.destroy();


		resultCode.destroy();


		System.GC.Collect();

	}


	/// <summary>
	/// On suspend it cancels all scheduled local notifications, schedules the short and long ones
	/// again with DataCode.LOCAL_PUSH_SHORT and LOCAL_PUSH_LONG, sends suspend and saves the data_
	/// fields; on resume it only logs. SendMessage resolves receivers by string, so these names
	/// must match the target methods.
	/// </summary>
	public void OnApplicationPause( bool pauseStatus )
	{ 
   
		if( suspend_resume_key == 123456 )
		{

			if( pauseStatus == true )
			{

				Debug.Log("=== OnApplicationPause is Suspend!");


				// プッシュ通知キャンセル
				GameObject.Find("SimpleAndroidNotificationsCode").SendMessage(  "CancelAll" );


				// プッシュ通知設定
				GameObject.Find("SimpleAndroidNotificationsCode").SendMessage(  "ScheduleNormal_short", DataCode.LOCAL_PUSH_SHORT );
				GameObject.Find("SimpleAndroidNotificationsCode").SendMessage(  "ScheduleNormal_long", DataCode.LOCAL_PUSH_LONG );
				

				// サスペンド処理
				GameObject.Find("IgaworksAndroidInit").SendMessage("suspend");


				// ローカルデータ保存
				saveData();
				
			}
			else
			{
				
				Debug.Log("=== OnApplicationPause is Resume!");
			
			}
		}
	} 


	public void OnApplicationQuit()
	{

	}
	

	/// <summary>
	/// Records a screen change for updateChangeState. Type 0 (equal to STATE_NULL) creates the fade
	/// object if needed, starts fade_out and waits 0.5 s; type 1 waits 0; any other type keeps the
	/// current timer. main_state is not touched here, and a second call before the change fires
	/// replaces the pending state and type.
	/// </summary>
	public void setChangeState( int state, int type )
	{
		Animation				anim;



		if( type == STATE_NULL )
		{
			if( objectFadeBase == null )
			{
				objectFadeBase					= Instantiate( prefabFadeBase ) as GameObject;
			}
			
			// フェード動作開始
			setAnimation( ( Animation )objectFadeBase.transform.FindChild( "anim" ).GetComponent( typeof( Animation ) ), "fade_out" );


			// フェード時間は0.5秒
			change_state_timer				= 0.5f;
		}

		if( type == 1 )
		{
			
			// フェード時間は0秒
			change_state_timer				= 0;


		}
		
		change_state						= state;

		change_state_type					= type;
		
	}

	/// <summary>
	/// Returns true every frame a change is pending, including the one where it fires, so
	/// LateUpdate skips everything else. With a 0.5 s fade at 60 fps the timer reaches 0 after
	/// about 30 frames; then fade_in starts, the target screen's init runs and change_state goes
	/// back to STATE_NULL. A state with no case is cleared without any init.
	/// </summary>
	public bool updateChangeState()
	{

		Animation				anim;


		bool					ret_flag				= false;


		if( change_state != STATE_NULL )
		{

			ret_flag					= true;


			change_state_timer			-= Time.deltaTime * 1.0f;

			if( change_state_timer <= 0 )
			{

				if( change_state_type == STATE_NULL )
				{
					// フェード動作開始
					setAnimation( ( Animation )objectFadeBase.transform.FindChild( "anim" ).GetComponent( typeof( Animation ) ), "fade_in" );
					
				}
				
				switch( change_state )
				{
					case STATE_RESOURCE:
						resourceCode.init();

					break;

					case STATE_MENU:
						menuCode.init();

					break;

					case STATE_LIB:
						libCode.init();

					break;

					case STATE_HILOW:
						hiLowCode.init();

					break;

					case STATE_GACHA:
						gachaCode.init();

					break;

					case STATE_RESULT:
						resultCode.init();

					break;
				}
				
				change_state				= STATE_NULL;
				
			}
		}

		return ret_flag;

	}

	/// <summary>
	/// Checks both input slots and clears each one holding code, so the press is consumed and a
	/// later check for the same code this frame returns false.
	/// </summary>
	public bool checkInput( int code )
	{

		int						i;


		bool					ret_flag				= false;


		for( i = 0; i < 2; i++ )
		{
			if( InputCode.input_status[ i ] == code )
			{
				InputCode.input_status[ i ]			= 0;
				ret_flag							= true;
			}
		}

		return ret_flag;
	}

	/// <summary>
	/// Same test as checkInput but leaves the slots as they are, so the press stays available to
	/// later checks.
	/// </summary>
	public bool checkInputNotChangeNull( int code )
	{

		int						i;


		bool					ret_flag				= false;


		for( i = 0; i < 2; i++ )
		{
			if( InputCode.input_status[ i ] == code )
			{
				ret_flag							= true;
			}
		}

		return ret_flag;
	}

	/// <summary>
	/// Maps a cell button code to its offset from INPUT_BUTTON_CELL, 0 to 20 inclusive, or -1 if
	/// neither slot holds one; INPUT_BUTTON_CELL + 7 gives 7, and when both slots match, slot 1
	/// wins. The slots are not cleared.
	/// </summary>
	public int checkCellInput()
	{

		int						i;


		int						ret_index				= -1;


		for( i = 0; i < 2; i++ )
		{
			if( InputCode.input_status[ i ] >= InputCode.INPUT_BUTTON_CELL && InputCode.input_status[ i ] <= InputCode.INPUT_BUTTON_CELL + 20 )
			{
				Debug.Log( InputCode.input_status[ i ] - InputCode.INPUT_BUTTON_CELL );
				ret_index				= InputCode.input_status[ i ] - InputCode.INPUT_BUTTON_CELL;
				
			}
		}

		return ret_index;

	}

	public int checkUIButtonInput()
	{

		int ret_index				= -1;

		ret_index					= ui_button_input_status;

		ui_button_input_status		= -1;


		return ret_index;
		
	}
	
	public int getItemNum()
	{

		int						i;

		int						ret_num					= 0;


		for( i = 0; i < 60; i++ )
		{
			if( data_items[ i ] == 1 )
			{
				ret_num++;
			}
		}

		return ret_num;

	}

	/// <summary>
	/// Share of the 60 items owned, as text with one decimal: 15 owned gives 25.0, and 1 owned
	/// gives 1.666..., shown as 1.7. The decimal separator follows the current culture.
	/// </summary>
	public string getItemPercent()
	{

		int						i;

		int						cnt_num					= 0;

		float					res_num_float			= 0;

		string					ret_comp				= string.Empty;
		

		for( i = 0; i < 60; i++ )
		{
			if( data_items[ i ] == 1 )
			{
				cnt_num++;
			}
		}

		res_num_float			= ( float )cnt_num / ( float )60;

		res_num_float			*= 100;

		ret_comp				= res_num_float.ToString( "f1" );

		return ret_comp;

	}


	/// <summary>
	/// Each step can end the frame before the next: a pending change, then a wait timer, then a
	/// rectangle countdown. The wait-timer branch clears input so presses made while waiting are
	/// dropped.
	/// </summary>
	public void LateUpdate()
	{

		if( updateChangeState() == true )
		{
			return;
		}


		// 待ち時間が存在する場合
		if( wait_timer != 0 )
		{
			wait_timer -= Time.deltaTime * 1.0f;
			
			// Clamping to 0 ends the wait, since any nonzero value, negative included, keeps this
			// branch active.
			if( wait_timer <= 0 )
			{
				wait_timer			= 0;
			}


			// 入力リセット
			InputCode.clearInput();


			// 以降の処理は行わない
			return;
			
		}


		// 矩形進行中の場合
		if( runRectangle() == true )
		{
			return;
		}


		// Checked before the trap test so a trap rectangle can still be dismissed; hideRectangle
		// resets rectangle_type to normal, which lets later frames go on.
		if( checkInput( InputCode.INPUT_BUTTON_AD_CLOSE ) == true )
		{

			SoundCode.playSE( SoundCode.SE_ID0, true );
				
			hideRectangle();

		}


		// 矩形が罠表示の場合は進行させない（戻るボタン対策）
		if( rectangle_type == RECTANGLE_TYPE_TRAP )
		{
			return;
		}


		if( show_review == true )
		{
			
			// Both answers close the dialog; only yes goes on to reviewCall.
			if( checkInput( InputCode.INPUT_BUTTON_YES ) == true )
			{
				
				SoundCode.playSE( SoundCode.SE_ID0, true );
				
				show_review				= false;
				
				showReview( false );

				// レビューを行う
				reviewCall();


			}


			if( checkInput( InputCode.INPUT_BUTTON_NO ) == true )
			{
				
				SoundCode.playSE( SoundCode.SE_ID0, true );
				
				show_review				= false;
				
				showReview( false );
				
				
			}

			
		}
		else
		{
		
			switch( main_state )
			{
				// Runs while main_state is STATE_NULL: applies the stored volume, enables pause
				// handling and starts the resource screen directly instead of through
				// setChangeState, so no fade plays.
				case STATE_NULL:
					SoundCode.setBGMVolume( data_volume );
					SoundCode.setSEVolume( data_volume );
					
					suspend_resume_key		= 123456;
						
					resourceCode.init();

					break;

				case STATE_RESOURCE:
					resourceCode.process();
					
					break;
						
				case STATE_MENU:
					menuCode.process();
					
					break;

				case STATE_LIB:
					libCode.process();
					
					break;

				case STATE_HILOW:
					hiLowCode.process();
					
					break;

				case STATE_GACHA:
					gachaCode.process();
					
					break;

				case STATE_RESULT:
					resultCode.process();

					break;


			}
	
			// 入力を消去
			InputCode.clearInput();
	
		}

	}



	/// <summary>
	/// Rewinds the clip to the start at speed 1 before playing, so a clip left reversed or half
	/// played restarts forward. The indexer returns null for an unknown clip name, and setting its
	/// properties then throws.
	/// </summary>
	public void setAnimation( Animation anim, string anim_str )
	{
		
		anim[ anim_str ].speed = 1.0f;
		anim[ anim_str ].time = 0.0f;
		anim.Play( anim_str );
		
	}

	/// <summary>
	/// Rewinds like setAnimation but keeps whatever speed the clip was last given.
	/// </summary>
	public void setAnimationNonSetSpeed( Animation anim, string anim_str )
	{
		
		anim[ anim_str ].time = 0.0f;
		anim.Play( anim_str );
		
	}

	/// <summary>
	/// Resets the named clip to time 0 at speed 1, but Stop() with no argument stops every clip on
	/// the component, not only the named one.
	/// </summary>
	public void stopAnimation( Animation anim, string anim_str )
	{

		anim[ anim_str ].speed = 1.0f;
		anim[ anim_str ].time = 0.0f;
		anim.Stop();
	}
	
	public bool checkIsPlayAnimation( Animation anim, string anim_str )
	{
		
		bool			ret_flag			= false;
		
		
		if( anim.IsPlaying( anim_str ) == true )
		{
			ret_flag						= true;
		}

		return ret_flag;
		
	}
	
	/// <summary>
	/// Sets the named clip's enabled flag directly; unlike setAnimation it neither rewinds nor
	/// calls Play.
	/// </summary>
	public void enabledAnimation( Animation anim, string anim_str, bool flag )
	{

		anim[ anim_str ].enabled = flag;

	}




	// ローカルデータ読み込み
	public void loadData()
	{

		int					i;
		
		int					data_check;


		
		// ローカルデータを検査する
		data_check					= PlayerPrefs.GetInt( "check" );

		// GetInt returns 0 for a missing key, so "check" is 0 only before any save; this first run
		// sets volume 1.0 and 1000 coins and marks the store as initialised.
		if( data_check == 0 )
		{

			Debug.Log("=== RESET DATA ===");
			
			PlayerPrefs.SetInt( "check", 1 );


			// データ初期化
			data_volume					= 1.0f;
			data_is_review				= 0;
			data_coin					= 1000;

			for( i = 0; i < 60; i++ )
			{
				data_items[ i ]			= 0;
			}
			data_today					= string.Empty;
			data_retention				= 0;

		}
		else
		{
			
			Debug.Log("=== CONTINUE DATA ===");
			
			
			// ローカルデータ読み込み
			data_volume					= PlayerPrefs.GetFloat( "data_volume" );
			// Written with SetFloat in saveData, so it must be read with GetFloat and cast;
			// PlayerPrefs keeps int and float entries apart, so both sides have to stay paired.
			data_is_review				= ( int )PlayerPrefs.GetFloat( "data_is_review" );
			data_coin					= PlayerPrefs.GetInt( "data_coin" );

			for( i = 0; i < 60; i++ )
			{
				// Keys are built per index, for example "data_items[5]", matching the names
				// saveData writes.
				data_items[ i ]			= PlayerPrefs.GetInt( "data_items[" + i + "]" );
			}
			data_today					= PlayerPrefs.GetString( "data_today" );
			
			for( i = 0; i < 60; i++ )
			{
				data_looks[ i ]			= PlayerPrefs.GetInt( "data_looks[" + i + "]" );
			}
			data_retention				= PlayerPrefs.GetInt( "data_retention" );

		}

	}

	// ローカルデータ保存
	public void saveData()
	{

		int					i;



		Debug.Log("=== SAVE DATA ===");
		
		// Writing "check" here makes the next loadData take the continue branch.
		PlayerPrefs.SetInt( "check", 1 );


		// ローカルデータ保存
		PlayerPrefs.SetFloat( "data_volume", data_volume );
		PlayerPrefs.SetFloat( "data_is_review", ( float )data_is_review );
		PlayerPrefs.SetInt( "data_coin", data_coin );

		for( i = 0; i < 60; i++ )
		{
			PlayerPrefs.SetInt( "data_items[" + i + "]", data_items[ i ] );
		}
		PlayerPrefs.SetString( "data_today", data_today );

		for( i = 0; i < 60; i++ )
		{
			PlayerPrefs.SetInt( "data_looks[" + i + "]", data_looks[ i ] );
		}
		PlayerPrefs.SetInt( "data_retention", data_retention );

	}

	// レビュー
	public void reviewCall()
	{
		
		// The flag is set and saved before the store page opens, so it is kept even if the app is
		// then suspended or closed.
		data_is_review					= 1;
		
		saveData();
		
		Application.OpenURL( DataCode.ANDROID_REVIEW_URL );
		
	}

	// レビュー表示
	public void showReview( bool flag )
	{
		
		bool				on_flag		= true;



		// The message text is set again each time the dialog is shown; hiding only deactivates it.
		if( flag == on_flag )
		{
			( ( Text )objectReviewBase.transform.FindChild( "base/Canvas/Text" ).GetComponent( typeof( Text ) ) ).text = DataCode.DIALOG_REVIEW_MESSAGE;
			
			objectReviewBase.SetActive( true );
		}
		else
		{
			objectReviewBase.SetActive( false );
		}
	}



	// ローカルデータ読み込み(firebase)
	public void loadFirebaseData()
	{

		int					i;

		int					data_check;
		
		
		// ローカルデータを検査する
		data_check					= PlayerPrefs.GetInt( "firebase_check" );

		// Its own "firebase_check" key lets the launch count start at 0 independently of the main
		// data reset.
		if( data_check == 0 )
		{

			Debug.Log("=== FIREBASE RESET DATA ===");
			
			PlayerPrefs.SetInt( "firebase_check", 1 );


			// データ初期化
			firebase_launch_count		= 0;

		}
		else
		{
			
			Debug.Log("=== FIREBASE CONTINUE DATA ===");
			
			
			// ローカルデータ読み込み
			firebase_launch_count		= PlayerPrefs.GetInt( "firebase_launch_count" );

		}

	}

	// ローカルデータ保存(firebase)
	public void saveFirebaseData()
	{

		int					i;



		Debug.Log("=== FIREBASE SAVE DATA ===");
		
		PlayerPrefs.SetInt( "firebase_check", 1 );


		// ローカルデータ保存
		PlayerPrefs.SetInt( "firebase_launch_count", firebase_launch_count );

	}


	/// <summary>
	/// Sends text, then file name, then share to the share object, in that order. Type 0 uses the
	/// item's first image with the suffix "-1", type 1 the second image with "-2"; an id of 12
	/// gives "12-1.png". Any other type sends nothing.
	/// </summary>
	public void shareCall( int type, int index )
	{

		string				res_comp				= null;
		
		string				file_name				= null;



		if( type == 0 )
		{

			res_comp						= DataCode.TWITTER_MESSAGE0.Replace( "<title>", DataCode.getItemData_TITLE( index ) );

			GameObject.Find("Sap2Tcp2Share").SendMessage("setText", res_comp);

			GameObject.Find("Sap2Tcp2Share").SendMessage("setName",
			                                  string.Empty + DataCode.CHANGE_IMAGE_NAME_TO_ID[DataCode.getItemData_IMG1(index)] + "-1" + ".png");

			GameObject.Find("Sap2Tcp2Share").SendMessage("share");

		}

		if( type == 1 )
		{

			res_comp						= DataCode.TWITTER_MESSAGE1.Replace( "<title>", DataCode.getItemData_TITLE( index ) );

			GameObject.Find("Sap2Tcp2Share").SendMessage("setText", res_comp);

			GameObject.Find("Sap2Tcp2Share").SendMessage("setName",
			                                    string.Empty + DataCode.CHANGE_IMAGE_NAME_TO_ID[DataCode.getItemData_IMG2(index)] + "-2" + ".png");

			GameObject.Find("Sap2Tcp2Share").SendMessage("share");

		}


	}


	/// <summary>
	/// A single space goes in as the second argument in both calls; with an empty texture_str the
	/// image argument is left out.
	/// </summary>
	public void snsLinkTwitter( string str, string texture_str )
	{
		
		// 画像を設定しない場合は " "を指定する必要あり
		if( texture_str == string.Empty )
		{
			SocialConnector.Share( str, " " );
		}
		else
		{
			SocialConnector.Share( str, " ", texture_str );
		}
		
	}


	/// <summary>
	/// Clears any pending rectangle without touching the ad objects, unlike hideRectangle.
	/// </summary>
	public void initRectangle()
	{

		rectangle_type					= RECTANGLE_TYPE_NORMAL;
		
		rectangle_ignore					= false;

		rectangle_timer						= 0;

	}

	/// <summary>
	/// Prepares a countdown for runRectangle; index is used only for counted traps and must be 0 to
	/// 4. With trap_counts[1] at 3, the first two counted calls give a normal rectangle after 0.1 s
	/// and the third drops it to 0, refills it from TRAP_COUNT1 and gives a trap after trap_time. A
	/// counter still at its initial 0 goes to -1 and triggers a trap at once. An unknown trap_type
	/// leaves the fields as they were.
	/// </summary>
	public void showRectangle( int trap_type, float trap_time, int index, bool ignore_flag )
	{

		int				i;



	
		if( trap_type == RECTANGLE_TYPE_COUNT_TRAP )
		{

			trap_counts[ index ]				-= 1;

			if( trap_counts[ index ] <= 0 )
			{
				switch( index )
				{
					case 0:
						trap_counts[ index ]	= DataCode.TRAP_COUNT0;
						break;

					case 1:
						trap_counts[ index ]	= DataCode.TRAP_COUNT1;
						break;

					case 2:
						trap_counts[ index ]	= DataCode.TRAP_COUNT2;
						break;

					case 3:
						trap_counts[ index ]	= DataCode.TRAP_COUNT3;
						break;

					case 4:
						trap_counts[ index ]	= DataCode.TRAP_COUNT4;
						break;
				}
				
				rectangle_type					= RECTANGLE_TYPE_TRAP;
				rectangle_ignore				= false;
				rectangle_timer					= trap_time;
				
			}
			else
			{
				
				rectangle_type					= RECTANGLE_TYPE_NORMAL;
				
				rectangle_ignore				= ignore_flag;
				
				rectangle_timer					= 0.1f;
				
			}
			
		}
		else
		if( trap_type == RECTANGLE_TYPE_NORMAL )
		{
			rectangle_type						= RECTANGLE_TYPE_NORMAL;

			rectangle_ignore					= false;

			rectangle_timer						= 0.1f;
		}
		else
		if( trap_type == RECTANGLE_TYPE_TRAP )
		{
			rectangle_type						= RECTANGLE_TYPE_TRAP;

			rectangle_ignore					= false;

			rectangle_timer						= trap_time;
		}


		// On a device whose model contains "iPad" every request becomes a normal 0.1 s rectangle,
		// and runRectangle and hideRectangle make no ad calls there.
		if( SystemInfo.deviceModel.Contains( "iPad" ) == true )
		{
			Debug.Log( "#########:yes iPad" );

			rectangle_type						= RECTANGLE_TYPE_NORMAL;
			
			rectangle_ignore					= false;
			
			rectangle_timer						= 0.1f;
		}
		else
		{
			Debug.Log( "#########:no iPad" );
		}


	}

	public int checkTypeRectangle()
	{
		return rectangle_type;
	}


	/// <summary>
	/// Returns true while the timer is still running; the frame it expires returns false, so
	/// LateUpdate goes on that same frame. On expiry, outside iPad, a normal unignored rectangle
	/// hides the banner and shows slot 0, and a trap shows the overlay, hides the banner and slot 0
	/// and shows slot 1; an ignored normal one shows nothing.
	/// </summary>
	public bool runRectangle()
	{

		if( rectangle_timer != 0 )
		{
			rectangle_timer							-= Time.deltaTime * 1.0f;

			if( rectangle_timer <= 0 )
			{
				rectangle_timer						= 0;

				if( SystemInfo.deviceModel.Contains( "iPad" ) == true )
				{
					Debug.Log( "#########:yes iPad" );
				}
				else
				{

					Debug.Log( "#########:no iPad" );


					if( rectangle_type == RECTANGLE_TYPE_NORMAL && rectangle_ignore == false )
					{
						// バナー広告消去
						GameObject.Find("AdMobBannerCode").SendMessage( "HideBanner" );
						
						// ラージサイズの矩形広告表示
						GameObject.Find("AdMobMediumRectangleCode").SendMessage("ShowMediumRectangle", NATIVE_EXPRESS_AD_TYPE_NORMAL );
					}


					// 罠画像の場合
					if( rectangle_type == RECTANGLE_TYPE_TRAP )
					{

						// 罠ベース表示
						objectRectangleTrapBase.SetActive( true );


						// バナー広告消去
						GameObject.Find("AdMobBannerCode").SendMessage( "HideBanner" );

						// ラージサイズの矩形広告削除
						GameObject.Find("AdMobMediumRectangleCode").SendMessage("HideMediumRectangle", NATIVE_EXPRESS_AD_TYPE_NORMAL );

						// ミディアムサイズの矩形広告表示
						GameObject.Find("AdMobMediumRectangleCode").SendMessage("ShowMediumRectangle", NATIVE_EXPRESS_AD_TYPE_COUNT );


					}	

				}
				
			}
		}


		if( rectangle_timer == 0 )
		{
			return false;
		}


		return true;
		
	}

	/// <summary>
	/// Outside iPad it hides the trap overlay, shows the banner again and hides both slots, then
	/// for a normal or trap type destroys and sets each slot in turn. The rectangle fields are
	/// reset on every device.
	/// </summary>
	public void hideRectangle()
	{

		if( SystemInfo.deviceModel.Contains( "iPad" ) == true )
		{
			Debug.Log( "#########:yes iPad" );
		}
		else
		{

			Debug.Log( "#########:no iPad" );

			
			// 罠ベース削除
			objectRectangleTrapBase.SetActive( false );



			// 罠用バナー広告表示(バナー)
			GameObject.Find("AdMobBannerCode").SendMessage( "ShowBanner" );



			// すべての広告を消去する
			GameObject.Find("AdMobMediumRectangleCode").SendMessage("HideMediumRectangle", NATIVE_EXPRESS_AD_TYPE_NORMAL );

			GameObject.Find("AdMobMediumRectangleCode").SendMessage("HideMediumRectangle", NATIVE_EXPRESS_AD_TYPE_COUNT );

			if( rectangle_type == RECTANGLE_TYPE_NORMAL )
			{

				// ラージサイズの矩形広告削除
				GameObject.Find("AdMobMediumRectangleCode").SendMessage("DestroyMediumRectangle", NATIVE_EXPRESS_AD_TYPE_NORMAL );


				GameObject.Find("AdMobMediumRectangleCode").SendMessage("SetMediumRectangle", NATIVE_EXPRESS_AD_TYPE_NORMAL );
				
				
				
				// ミディアムサイズの矩形広告削除
				GameObject.Find("AdMobMediumRectangleCode").SendMessage("DestroyMediumRectangle", NATIVE_EXPRESS_AD_TYPE_COUNT );
				



				GameObject.Find("AdMobMediumRectangleCode").SendMessage("SetMediumRectangle", NATIVE_EXPRESS_AD_TYPE_COUNT );

			}

			if( rectangle_type == RECTANGLE_TYPE_TRAP )
			{

				// ラージサイズの矩形広告削除
				GameObject.Find("AdMobMediumRectangleCode").SendMessage("DestroyMediumRectangle", NATIVE_EXPRESS_AD_TYPE_NORMAL );

				GameObject.Find("AdMobMediumRectangleCode").SendMessage("SetMediumRectangle", NATIVE_EXPRESS_AD_TYPE_NORMAL );
				
				
				
				// ミディアムサイズの矩形広告削除
				GameObject.Find("AdMobMediumRectangleCode").SendMessage("DestroyMediumRectangle", NATIVE_EXPRESS_AD_TYPE_COUNT );
				





				GameObject.Find("AdMobMediumRectangleCode").SendMessage("SetMediumRectangle", NATIVE_EXPRESS_AD_TYPE_COUNT );

			}
		

		}
		
		
		rectangle_type					= RECTANGLE_TYPE_NORMAL;
		
		rectangle_ignore				= false;
		
		rectangle_timer					= 0;

			
	}



	public string getToday()
	{
		// "D" is the current culture's long date pattern, so the text differs between locales;
		// compare it only with strings made the same way.
		return System.DateTime.Today.ToString( "D" );
	}



	// firebase
	public void firebaseLaunch()
	{


		// 起動回数を増やす
		firebase_launch_count					+= 1;

		// データ保存
		saveFirebaseData();



		// The count is saved before sending; the event text has three comma-separated fields, and
		// on a fifth launch the last field is 5.
		GameObject.Find("FirebaseAnalyticsCode").SendMessage( "AnalyticsSend", "起動,起動," + string.Empty + firebase_launch_count  );
				

	}

	public void firebaseCardGet( int card )
	{
		
		// The card number is appended to the first field and also sent as the last; card 7 gives a
		// first field ending in 7 and a last field of 7.
		GameObject.Find("FirebaseAnalyticsCode").SendMessage( "AnalyticsSend", "カード取得" + card + "," + "カード取得" + "," + string.Empty + card  );
		
	}



	public void checkAndSendRetention()
	{



	}

	/// <summary>
	/// Raises data_retention in memory and sends it; it is stored only by a later saveData.
	/// </summary>
	public void debugSendRetention()
	{

		// リテンションを増やす
		data_retention							+= 1;

		GameObject.Find("FirebaseAnalyticsCode").SendMessage( "AnalyticsSend", "リテンション,リテンション," + string.Empty + data_retention  );

	}

}

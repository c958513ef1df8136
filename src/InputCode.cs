/*
 * Turns one touch, or the left mouse button when input_type is 0, into per-frame statuses and
 * coordinates held in static arrays that other scripts read. Update picks the branch by
 * input_type. A press on a collider enlarges that object and remembers it, and dragging onto empty
 * space shrinks and forgets it. A release over a collider, while an object is remembered, calls
 * checkInputUp, which swaps INPUT_UP for a button code when the released-on object has the same
 * name as the pressed one. Start must run first, since it finds the camera and sets single mode.
 */
using UnityEngine;

public class InputCode : MonoBehaviour {

	//操作項目：タップ座標、タップした物体、重なったコライダー一覧、タップした座標のRay、Rayが最初にぶつかるコライダーのデータ、
	private Vector2 tapPoint2D;
	private Collider2D collition2D;
	private RaycastHit2D hit2D;
	/// <summary>
	/// Object pressed and enlarged by the current press. It stays set across frames until a
	/// release, a cancel or a drag onto empty space shrinks it back and clears it, and checkInputUp
	/// compares the released-on object's name with it.
	/// </summary>
	private GameObject hitObject2D;
	private int first, last;

	/// <summary>
	/// Converts screen positions to world points for OverlapPoint and the raycast; every branch of
	/// Update depends on it.
	/// </summary>
	private Camera Camera;

	public static GameObject selectedGameObject;

	/// <summary>
	/// Stored in mode; in single mode, slot 1 is cleared after each Update whenever it holds the
	/// same status as slot 0.
	/// </summary>
	public const int MODE_SINGLE = 0;
	public const int MODE_DOUBLE = 1000;

	/// <summary>
	/// Values of input_status. A press that lands on a collider is cleared to INPUT_NULL in the
	/// same frame, and a release may replace INPUT_UP with one of the button codes below.
	/// </summary>
	public const int INPUT_NULL = 0;
	public const int INPUT_DOWN = 1000;
	public const int INPUT_DOWNING = 2000;
	public const int INPUT_UP = 3000;

	/// <summary>
	/// Absolute scales, not factors: a pressed object is set to 0.95, and on release or slide-off
	/// to 0.88, whatever its scale was before.
	/// </summary>
	public const float SCALE_ZOOM = 0.95f;
	public const float SCALE_OFF = 0.88f;

	/// <summary>
	/// Codes that checkInputUp writes into input_status, each one matched to a GameObject named
	/// exactly like the constant.
	/// </summary>
	public const int INPUT_BUTTON_REVIEW = 20000000;
	public const int INPUT_BUTTON_SOUND_ON = 20000001;
	public const int INPUT_BUTTON_SOUND_OFF = 20000002;
	public const int INPUT_BUTTON_START = 20000003;
	public const int INPUT_BUTTON_BACK = 20000004;
	public const int INPUT_BUTTON_AD_CLOSE = 20000005;
	public const int INPUT_BUTTON_RETRY = 20000006;
	public const int INPUT_BUTTON_YES = 20000007;
	public const int INPUT_BUTTON_NO = 20000008;
	public const int INPUT_BUTTON_END = 20000009;
	public const int INPUT_BUTTON_NEXT = 20000010;
	public const int INPUT_BUTTON_LEFT = 20000011;
	public const int INPUT_BUTTON_RIGHT = 20000012;
	public const int INPUT_BUTTON_OK = 20000013;
	public const int INPUT_BUTTON_QA = 20000014;
	public const int INPUT_BUTTON_SHARE = 20000015;

	public const int INPUT_BUTTON_HOWTO = 20000016;
	public const int INPUT_BUTTON_CLOSE = 20000017;
	public const int INPUT_BUTTON_ANDROID_QA = 20000018;

	public const int INPUT_BUTTON_LIB = 30000000;
	public const int INPUT_BUTTON_HILOW = 30000001;
	public const int INPUT_BUTTON_GACHA = 30000002;
	public const int INPUT_BUTTON_HI = 30000003;
	public const int INPUT_BUTTON_LOW = 30000004;
	public const int INPUT_BUTTON_BET100 = 30000005;
	public const int INPUT_BUTTON_BET500 = 30000006;
	public const int INPUT_BUTTON_BET1000 = 30000007;
	public const int INPUT_BUTTON_RESET = 30000008;
	public const int INPUT_BUTTON_CAPSULE = 30000009;

	/// <summary>
	/// Base for catalogue cells: a cell named INPUT_BUTTON_CELL_7 reports 40000007.
	/// </summary>
	public const int INPUT_BUTTON_CELL = 40000000;

	public static int mode;
	/// <summary>
	/// Two slots indexed by touch; Update fills only slot 0, because it caps the touch count and
	/// the mouse loop at one.
	/// </summary>
	public static int[] input_status = new int[2];
	public static int[] input_down_status = new int[2];

	/// <summary>
	/// Holds the press time from realtimeSinceStartup after a down, and the held duration after an
	/// up: pressed at 12.5 s and released at 12.8 s gives 0.3.
	/// </summary>
	public static float[] input_time = new float[2];

	/// <summary>
	/// 1 reads touches and 0 (INPUT_NULL) reads the mouse; Start sets 1.
	/// </summary>
	private int input_type;

	/// <summary>
	/// Set to 0 whenever the pressed object is dropped; nothing in this class sets another value.
	/// </summary>
	public static int[] input_rollover_status = new int[2];
	
	/// <summary>
	/// Screen pixel coordinates truncated to int for the down point, the latest drag point and the
	/// up point; the world arrays below hold the camera-converted points.
	/// </summary>
	public static int[] input_down_x = new int[2];
	public static int[] input_down_y = new int[2];
	public static int[] input_now_x = new int[2];
	public static int[] input_now_y = new int[2];
	public static int[] input_up_x = new int[2];
	public static int[] input_up_y = new int[2];
	public static float[] input_world_down_x = new float[2];
	public static float[] input_world_down_y = new float[2];
	public static float[] input_world_now_x = new float[2];
	public static float[] input_world_now_y = new float[2];
	public static float[] input_world_up_x = new float[2];
	public static float[] input_world_up_y = new float[2];
	/// <summary>
	/// World distance moved since the previous drag sample, measured before input_world_now is
	/// overwritten.
	/// </summary>
	public static float[] input_world_downing_distance = new float[2];

	public virtual void Start () {
		input_type = 1;
		// If no object exists at this path, Find returns null and this line throws.
		Camera = GameObject.Find ("System/Main Camera").GetComponent<Camera>();
		setMode(MODE_SINGLE);
	}
	
	public virtual void Update () {
		int i = 0;
		int tc = 0;

		if( input_type == 1 ){
			//タッチ数を格納する
			tc = Input.touchCount;
			// Only the first touch is read. With no touches the loop is skipped and input_status
			// keeps its last value, so a release code stays until clearInput or the next touch
			// changes it.
			if( tc > 1 )tc = 1;

			//現在のタッチデータから、指定データを取り出す
			for( i=0; i<tc; i++ ){
				//タッチされた
				if( Input.GetTouch(i).phase == TouchPhase.Began ){
					input_status[i] = INPUT_DOWN;
					// Multiplying by 1 leaves the value unchanged; the release branch turns this
					// stamp into a duration.
					input_time[i] = Time.realtimeSinceStartup * 1;

					//ワールド座標開始	
					this.tapPoint2D = Camera.ScreenToWorldPoint(Input.GetTouch(i).position);					
					//タップ座標を含むコライダーを調べる
					this.collition2D = Physics2D.OverlapPoint(this.tapPoint2D);

					//スクリーンタップ座標開始（どこでも使える座標)
					input_down_x[i] = ( int )( Input.GetTouch(i).position.x );
					input_down_y[i] = ( int )( Input.GetTouch(i).position.y );
					input_now_x[i] = ( int )( Input.GetTouch(i).position.x );
					input_now_y[i] = ( int )( Input.GetTouch(i).position.y );
					//ワールド座標記憶開始座標
					input_world_down_x[i] = this.tapPoint2D.x;
					input_world_down_y[i] = this.tapPoint2D.y;
					input_world_now_x[i] = this.tapPoint2D.x;
					input_world_now_y[i] = this.tapPoint2D.y;

					//調べた結果、コライダーがあった場合の処理
					if (this.collition2D){
						//Rayを飛ばして当たった物体の情報からオブジェクト名を取り出す
						this.hit2D = Physics2D.Raycast(this.tapPoint2D, -Vector2.up);
						// The ray starts at the tap point and points down. Its collider, not the
						// one OverlapPoint found, is the object enlarged and remembered.
						if(this.hit2D){
							if( input_status[i] == INPUT_DOWN ){
								this.hit2D.collider.gameObject.transform.localScale = new Vector2( SCALE_ZOOM, SCALE_ZOOM );
								//見つけたよ
								this.hitObject2D = this.hit2D.collider.gameObject;
								// Clearing the status at once means a press on a collider is not
								// reported as INPUT_DOWN; a press on empty space keeps INPUT_DOWN
								// for this frame.
								input_status[i] = INPUT_NULL;
							}
						}
					}						
				}
				//タッチ状態が継続している
				else if( Input.GetTouch(i).phase == TouchPhase.Moved ){
					input_status[i] = INPUT_DOWNING;

					//ワールド座標開始	
					this.tapPoint2D = Camera.ScreenToWorldPoint(Input.GetTouch(i).position);					
					//タップ座標を含むコライダーを調べる
					this.collition2D = Physics2D.OverlapPoint(this.tapPoint2D);

					//前のフレームからの移動距離
					input_world_downing_distance[i] = Vector2.Distance(new Vector2(input_world_now_x[i],input_world_now_y[i]),new Vector2(this.tapPoint2D.x,this.tapPoint2D.y));
					//スクリーンタップ座標開始（どこでも使える座標)
					input_now_x[i] = ( int )( Input.GetTouch(i).position.x );
					input_now_y[i] = ( int )( Input.GetTouch(i).position.y );
					//ワールド座標記憶開始座標
					input_world_now_x[i] = this.tapPoint2D.x;
					input_world_now_y[i] = this.tapPoint2D.y;

					//調べた結果、コライダーがあった場合の処理
					if (this.collition2D){
						//Rayを飛ばして当たった物体の情報からオブジェクト名を取り出す
						this.hit2D = Physics2D.Raycast(this.tapPoint2D, -Vector2.up);
						if(this.hit2D){
							// A drag over an object named INPUT_BUTTON_FORWARD keeps
							// INPUT_DOWNING, and over any other hit collider the status is
							// cleared. Moving onto another collider keeps hitObject2D, so the name
							// match in checkInputUp decides the outcome on release.
							if( "INPUT_BUTTON_FORWARD" == this.hit2D.collider.gameObject.name ){}
							else input_status[i] = INPUT_NULL;
						}
					}
					else{
						// Sliding onto empty space cancels the press: the object shrinks back and
						// is forgotten, so a later release over it yields no button code.
						if( this.hitObject2D != null ){
							this.hitObject2D.transform.localScale = new Vector2( SCALE_OFF, SCALE_OFF );
							this.hitObject2D = null;
							input_rollover_status[i] = 0;
						}
					}

				}
				//離された
				else if( Input.GetTouch(i).phase == TouchPhase.Ended ){
					// INPUT_UP remains the result unless checkInputUp finds a matching button
					// below.
					input_status[i] = INPUT_UP;
					input_time[i] = Time.realtimeSinceStartup * 1 - input_time[i];
				
					//ワールド座標開始	
					this.tapPoint2D = Camera.ScreenToWorldPoint(Input.GetTouch(i).position);					
				
					//タップ座標を含むコライダーを調べる
					this.collition2D = Physics2D.OverlapPoint(this.tapPoint2D);
				
					//スクリーンタップ座標開始（どこでも使える座標)
					input_up_x[i] = ( int )( Input.GetTouch(i).position.x );
					input_up_y[i] = ( int )( Input.GetTouch(i).position.y );
					//ワールド座標記憶開始座標
					input_world_up_x[i] = this.tapPoint2D.x;
					input_world_up_y[i] = this.tapPoint2D.y;

					//調べた結果、コライダーがあった場合の処理
					if( this.collition2D ){
						//Rayを飛ばして当たった物体の情報からオブジェクト名を取り出す
						this.hit2D = Physics2D.Raycast(this.tapPoint2D, -Vector2.up);
						//単純UPか、ロールオーバーからのUPか
						if( this.hit2D && this.hitObject2D != null ){
							//インプットに反映
							checkInputUp( i );
							this.hitObject2D.transform.localScale = new Vector2( SCALE_OFF, SCALE_OFF );
							this.hitObject2D = null;
							input_rollover_status[i] = 0;
						}
	
					}
					//コライダーが届かなかった場合（画面外にタッチポイント）
					else{
						if( this.hitObject2D != null ){
							this.hitObject2D.transform.localScale = new Vector2( SCALE_OFF, SCALE_OFF );
							this.hitObject2D = null;
							input_rollover_status[i] = 0;
						}					
					}
				}
				else{
					// Stationary and cancelled phases report nothing this frame; a cancelled touch
					// also drops its pressed button, as sliding off every collider does.
					input_status[i] = INPUT_NULL;
					if( Input.GetTouch(i).phase == TouchPhase.Canceled && this.hitObject2D != null ){
						this.hitObject2D.transform.localScale = new Vector2( SCALE_OFF, SCALE_OFF );
						this.hitObject2D = null;
						input_rollover_status[i] = 0;
					}
				}
			}
				
			//シングルタッチ中はマルチタッチは無視
			if( mode == MODE_SINGLE && input_status[0] == input_status[1] )input_status[1] = INPUT_NULL;
		}

		// Mirrors the touch branch, with the left button's down, held and up states standing in
		// for Began, Moved and Ended; a held button counts as dragging every frame, whether or not
		// the mouse moved.
		if( input_type == INPUT_NULL ){
			for(i=0;i<1;i++){
				if(Input.GetMouseButtonDown(i)){
					input_status[i] = INPUT_DOWN;
					input_time[i] = Time.realtimeSinceStartup * 1;
					
					//ワールド座標開始	
					this.tapPoint2D = Camera.ScreenToWorldPoint(Input.mousePosition);					
					
					//タップ座標を含むコライダーを調べる
					this.collition2D = Physics2D.OverlapPoint(this.tapPoint2D);
				
					//スクリーンタップ座標開始（どこでも使える座標)
					input_down_x[i] = ( int )( Input.mousePosition.x );
					input_down_y[i] = ( int )( Input.mousePosition.y );
					input_now_x[i] = ( int )( Input.mousePosition.x );
					input_now_y[i] = ( int )( Input.mousePosition.y );
					//ワールド座標記憶開始座標
					input_world_down_x[i] = this.tapPoint2D.x;
					input_world_down_y[i] = this.tapPoint2D.y;
					input_world_now_x[i] = this.tapPoint2D.x;
					input_world_now_y[i] = this.tapPoint2D.y;

					//調べた結果、コライダーがあった場合の処理
					if (this.collition2D){
						//Rayを飛ばして当たった物体の情報からオブジェクト名を取り出す
						this.hit2D = Physics2D.Raycast(this.tapPoint2D, -Vector2.up);
						if(this.hit2D){
							if( input_status[i] == INPUT_DOWN ){
								this.hit2D.collider.gameObject.transform.localScale = new Vector2( SCALE_ZOOM, SCALE_ZOOM );
								//見つけたよ
								this.hitObject2D = this.hit2D.collider.gameObject;
								input_status[i] = INPUT_NULL;
							}
						}
					}
				}
				else if(Input.GetMouseButton(i)){
					input_status[i] = INPUT_DOWNING;


					//ワールド座標開始	
					this.tapPoint2D = Camera.ScreenToWorldPoint(Input.mousePosition);					
				
					//タップ座標を含むコライダーを調べる
					this.collition2D = Physics2D.OverlapPoint(this.tapPoint2D);
				
					//前のフレームからの移動距離
					input_world_downing_distance[i] = Vector2.Distance(new Vector2(input_world_now_x[i],input_world_now_y[i]),new Vector2(this.tapPoint2D.x,this.tapPoint2D.y));
					//スクリーンタップ座標開始（どこでも使える座標)
					input_now_x[i] = ( int )( Input.mousePosition.x );
					input_now_y[i] = ( int )( Input.mousePosition.y );
					//ワールド座標記憶開始座標
					input_world_now_x[i] = this.tapPoint2D.x;
					input_world_now_y[i] = this.tapPoint2D.y;

					//調べた結果、コライダーがあった場合の処理
					if (this.collition2D){
						//Rayを飛ばして当たった物体の情報からオブジェクト名を取り出す
						this.hit2D = Physics2D.Raycast(this.tapPoint2D, -Vector2.up);
						if(this.hit2D){
							if( "INPUT_BUTTON_FORWARD" == this.hit2D.collider.gameObject.name ){}
							else input_status[i] = INPUT_NULL;
						}
					}
					else{
						if( this.hitObject2D != null ){
							this.hitObject2D.transform.localScale = new Vector2( SCALE_OFF, SCALE_OFF );
							this.hitObject2D = null;
							input_rollover_status[i] = 0;
						}
					}
				}
				else if(Input.GetMouseButtonUp(i)){
					input_status[i] = INPUT_UP;
					input_time[i] = Time.realtimeSinceStartup * 1 - input_time[i];

					//ワールド座標開始	
					this.tapPoint2D = Camera.ScreenToWorldPoint(Input.mousePosition);					
				
					//タップ座標を含むコライダーを調べる
					this.collition2D = Physics2D.OverlapPoint(this.tapPoint2D);
				
					//スクリーンタップ座標開始（どこでも使える座標)
					input_up_x[i] = ( int )( Input.mousePosition.x );
					input_up_y[i] = ( int )( Input.mousePosition.y );
					//ワールド座標記憶開始座標
					input_world_up_x[i] = this.tapPoint2D.x;
					input_world_up_y[i] = this.tapPoint2D.y;

					//調べた結果、コライダーがあった場合の処理
					if( this.collition2D ){
						//Rayを飛ばして当たった物体の情報からオブジェクト名を取り出す
						this.hit2D = Physics2D.Raycast(this.tapPoint2D, -Vector2.up);
						//単純UPか、ロールオーバーからのUPか
						if( this.hit2D && this.hitObject2D != null ){
							//インプットに反映
							checkInputUp( i );
							this.hitObject2D.transform.localScale = new Vector2( SCALE_OFF, SCALE_OFF );
							this.hitObject2D = null;
							input_rollover_status[i] = 0;
						}
	
					}
					//コライダーが届かなかった場合（画面外にタッチポイント）
					else{
						if( this.hitObject2D != null ){
							this.hitObject2D.transform.localScale = new Vector2( SCALE_OFF, SCALE_OFF );
							this.hitObject2D = null;
							input_rollover_status[i] = 0;
						}					
					}
				}
				else{
					// Unlike the touch branch, a frame without button activity resets the status,
					// so a release code lasts one frame here.
					input_status[i] = INPUT_NULL;
				}
			}
				
			//シングルタッチ中はマルチタッチは無視
			if( mode == MODE_SINGLE && input_status[0] == input_status[1] )input_status[1] = INPUT_NULL;
		}

	}

	/// <summary>
	/// Sets the platform multi-touch flag to match; any other value is stored in mode without
	/// changing that flag.
	/// </summary>
	public static void setMode( int mode_param ){
		if( mode_param == MODE_SINGLE )Input.multiTouchEnabled = false;
		else if( mode_param == MODE_DOUBLE )Input.multiTouchEnabled = true;
		mode = mode_param;
	}

	/// <summary>
	/// Resets both slots; in the touch branch a release code otherwise persists while no finger is
	/// down.
	/// </summary>
	public static void clearInput(){
		input_status[0] = INPUT_NULL;
		input_status[1] = INPUT_NULL;
	}

	/// <summary>
	/// Straight-line distance between two points: (0,0) to (3,4) gives 5.
	/// </summary>
	public static float checkInputDistance( float dx, float dy, float nx, float ny ){
		return Vector2.Distance(new Vector2(dx,dy),new Vector2(nx,ny));
	}

	/// <summary>
	/// Each check needs both the ray's collider and the pressed object to carry exactly the
	/// constant's name, so a press that began on one button and ended on another leaves INPUT_UP.
	/// The fixed names differ, so at most one of those checks matches.
	/// </summary>
	public virtual void checkInputUp( int i ){
		bool b;
		float distance;
		int n_idx;
		int n_length;

		//回答ボリューム
		if( "INPUT_BUTTON_REVIEW" == this.hit2D.collider.gameObject.name && "INPUT_BUTTON_REVIEW" == this.hitObject2D.name ){ input_status[i] = INPUT_BUTTON_REVIEW; }

		//音ON
		if( "INPUT_BUTTON_SOUND_ON" == this.hit2D.collider.gameObject.name && "INPUT_BUTTON_SOUND_ON" == this.hitObject2D.name ){ input_status[i] = INPUT_BUTTON_SOUND_ON; }
		//音OFF
		if( "INPUT_BUTTON_SOUND_OFF" == this.hit2D.collider.gameObject.name && "INPUT_BUTTON_SOUND_OFF" == this.hitObject2D.name ){ input_status[i] = INPUT_BUTTON_SOUND_OFF; }
		//START
		if( "INPUT_BUTTON_START" == this.hit2D.collider.gameObject.name && "INPUT_BUTTON_START" == this.hitObject2D.name ){ input_status[i] = INPUT_BUTTON_START; }
		//BACK
		if( "INPUT_BUTTON_BACK" == this.hit2D.collider.gameObject.name && "INPUT_BUTTON_BACK" == this.hitObject2D.name ){ input_status[i] = INPUT_BUTTON_BACK; }
		//AD_CLOSE
		if( "INPUT_BUTTON_AD_CLOSE" == this.hit2D.collider.gameObject.name && "INPUT_BUTTON_AD_CLOSE" == this.hitObject2D.name ){ input_status[i] = INPUT_BUTTON_AD_CLOSE; }
		//RETRY
		if( "INPUT_BUTTON_RETRY" == this.hit2D.collider.gameObject.name && "INPUT_BUTTON_RETRY" == this.hitObject2D.name ){ input_status[i] = INPUT_BUTTON_RETRY; }
		//YES
		if( "INPUT_BUTTON_YES" == this.hit2D.collider.gameObject.name && "INPUT_BUTTON_YES" == this.hitObject2D.name ){ input_status[i] = INPUT_BUTTON_YES; }
		//NO
		if( "INPUT_BUTTON_NO" == this.hit2D.collider.gameObject.name && "INPUT_BUTTON_NO" == this.hitObject2D.name ){ input_status[i] = INPUT_BUTTON_NO; }
		//END
		if( "INPUT_BUTTON_END" == this.hit2D.collider.gameObject.name && "INPUT_BUTTON_END" == this.hitObject2D.name ){ input_status[i] = INPUT_BUTTON_END; }
		//NEXT
		if( "INPUT_BUTTON_NEXT" == this.hit2D.collider.gameObject.name && "INPUT_BUTTON_NEXT" == this.hitObject2D.name ){ input_status[i] = INPUT_BUTTON_NEXT; }
		//LEFT
		if( "INPUT_BUTTON_LEFT" == this.hit2D.collider.gameObject.name && "INPUT_BUTTON_LEFT" == this.hitObject2D.name ){ input_status[i] = INPUT_BUTTON_LEFT; }
		//RIGHT
		if( "INPUT_BUTTON_RIGHT" == this.hit2D.collider.gameObject.name && "INPUT_BUTTON_RIGHT" == this.hitObject2D.name ){ input_status[i] = INPUT_BUTTON_RIGHT; }
		//OK
		if( "INPUT_BUTTON_OK" == this.hit2D.collider.gameObject.name && "INPUT_BUTTON_OK" == this.hitObject2D.name ){ input_status[i] = INPUT_BUTTON_OK; }
		//問題依頼
		if( "INPUT_BUTTON_QA" == this.hit2D.collider.gameObject.name && "INPUT_BUTTON_QA" == this.hitObject2D.name ){ input_status[i] = INPUT_BUTTON_QA; }
		//結果ツイート
		if( "INPUT_BUTTON_SHARE" == this.hit2D.collider.gameObject.name && "INPUT_BUTTON_SHARE" == this.hitObject2D.name ){ input_status[i] = INPUT_BUTTON_SHARE; }
		//HOWTO
		if( "INPUT_BUTTON_HOWTO" == this.hit2D.collider.gameObject.name && "INPUT_BUTTON_HOWTO" == this.hitObject2D.name ){ input_status[i] = INPUT_BUTTON_HOWTO; }
		//CLOSE
		if( "INPUT_BUTTON_CLOSE" == this.hit2D.collider.gameObject.name && "INPUT_BUTTON_CLOSE" == this.hitObject2D.name ){ input_status[i] = INPUT_BUTTON_CLOSE; }
		//問題依頼Android
		if( "INPUT_BUTTON_ANDROID_QA" == this.hit2D.collider.gameObject.name && "INPUT_BUTTON_ANDROID_QA" == this.hitObject2D.name ){ input_status[i] = INPUT_BUTTON_ANDROID_QA; }
		//Hi
		//キャンペーン画面へ
		if( "INPUT_BUTTON_LIB" == this.hit2D.collider.gameObject.name && "INPUT_BUTTON_LIB" == this.hitObject2D.name ){ input_status[i] = INPUT_BUTTON_LIB; }
		//フリーゲーム画面へ
		if( "INPUT_BUTTON_HILOW" == this.hit2D.collider.gameObject.name && "INPUT_BUTTON_HILOW" == this.hitObject2D.name ){ input_status[i] = INPUT_BUTTON_HILOW; }
		//ガチャ回す
		if( "INPUT_BUTTON_GACHA" == this.hit2D.collider.gameObject.name && "INPUT_BUTTON_GACHA" == this.hitObject2D.name ){ input_status[i] = INPUT_BUTTON_GACHA; }
		//高い方へ
		if( "INPUT_BUTTON_HI" == this.hit2D.collider.gameObject.name && "INPUT_BUTTON_HI" == this.hitObject2D.name ){ input_status[i] = INPUT_BUTTON_HI; }
		//低い方へ
		if( "INPUT_BUTTON_LOW" == this.hit2D.collider.gameObject.name && "INPUT_BUTTON_LOW" == this.hitObject2D.name ){ input_status[i] = INPUT_BUTTON_LOW; }
		//確率×100で勝負
		if( "INPUT_BUTTON_BET100" == this.hit2D.collider.gameObject.name && "INPUT_BUTTON_BET100" == this.hitObject2D.name ){ input_status[i] = INPUT_BUTTON_BET100; }
		//確率×500で勝負
		if( "INPUT_BUTTON_BET500" == this.hit2D.collider.gameObject.name && "INPUT_BUTTON_BET500" == this.hitObject2D.name ){ input_status[i] = INPUT_BUTTON_BET500; }
		//確率×1000で勝負
		if( "INPUT_BUTTON_BET1000" == this.hit2D.collider.gameObject.name && "INPUT_BUTTON_BET1000" == this.hitObject2D.name ){ input_status[i] = INPUT_BUTTON_BET1000; }
		//金量リセット
		if( "INPUT_BUTTON_RESET" == this.hit2D.collider.gameObject.name && "INPUT_BUTTON_RESET" == this.hitObject2D.name ){ input_status[i] = INPUT_BUTTON_RESET; }
		//ガチャ結果カプセル
		if( "INPUT_BUTTON_CAPSULE" == this.hit2D.collider.gameObject.name && "INPUT_BUTTON_CAPSULE" == this.hitObject2D.name ){ input_status[i] = INPUT_BUTTON_CAPSULE; }
		//Hiここまで

		//図鑑
		//図鑑画面のすべてのセル
		if( -1 != this.hit2D.collider.gameObject.name.IndexOf("INPUT_BUTTON_CELL_") && this.hit2D.collider.gameObject.name == this.hitObject2D.name ){
			// For INPUT_BUTTON_CELL_7 the last underscore is at index 17, so n_idx is 18 and
			// n_length is 19; the suffix 7 is parsed and yields 40000007.
			n_idx = this.hit2D.collider.gameObject.name.LastIndexOf("_")+1;
			n_length = this.hit2D.collider.gameObject.name.Length;
			input_status[i] = INPUT_BUTTON_CELL+UnityScript.Lang.UnityBuiltins.parseInt(this.hit2D.collider.gameObject.name.Substring(n_idx,n_length-n_idx));
		}

	}
}

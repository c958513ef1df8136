/*
 * Runs the catalogue screen. init clears the scene, sets the catalogue state, instantiates the
 * base prefab and fills it starting from MainProcessCode.lib_page; process then handles the back,
 * page and cell buttons. Start must run before init, because init uses the reference Start finds.
 */
using UnityEngine;

public class LibCode : MonoBehaviour {

	public static MainProcessCode mainProcessCode;

	public static GameObject objectLibBase;

	public static int page;
	/// <summary>
	/// Page count; init resets it to 3, so items 0 to 59 can be reached.
	/// </summary>
	public static int page_max = 3;

	public virtual void Start () {
		mainProcessCode = ( MainProcessCode )GameObject.Find("System/MainProcessCode").GetComponent( typeof(MainProcessCode) );
	}

	public virtual void init(){
		int i = 0;
		//消す
		mainProcessCode.destroyAll();
		//キャンペーン画面
		MainProcessCode.main_state = MainProcessCode.STATE_LIB;
		MainProcessCode.sub_state = MainProcessCode.MAINPROCESS_3000_LIB_MAIN;
		MainProcessCode.wait_timer = 0;

		objectLibBase = (GameObject)Instantiate( Resources.Load ("Prefabs/prefabLibBase",typeof(GameObject)));
	    page = MainProcessCode.lib_page;
	    page_max = 3;
	    setStatus();
	    setPage();
	}

	/// <summary>
	/// The page is stored 0-based and shown 1-based: page 0 of 3 reads 1/3.
	/// </summary>
	public virtual void setStatus(){
		int i = 0;
        ((TextMesh)objectLibBase.transform.FindChild("anim/base/frame_coin/text").GetComponent( typeof(TextMesh))).text = ""+MainProcessCode.data_coin.ToString("N0");
        ((TextMesh)objectLibBase.transform.FindChild("anim/base/frame_complete/text").GetComponent( typeof(TextMesh) )).text = mainProcessCode.getItemPercent()+"%";
		((TextMesh)objectLibBase.transform.FindChild("anim/base/frame_page/text").GetComponent( typeof(TextMesh) )).text = (page+1)+"/"+page_max;

	}

	/// <summary>
	/// Shows the page's 20 cells: an owned item its thumbnail, an unowned one the off thumbnail,
	/// and the "new" mark on an owned item not yet viewed.
	/// </summary>
	public virtual void setPage(){
		int i = 0;
		int index = 0;
		Transform cell;

		for( i = 0; i < 20; i++ ){
			// Page 1, cell 5 maps to item 25; child names use the cell number 0-19, which
			// InputCode parses back out of the name.
			index = page * 20 + i;
			cell = objectLibBase.transform.FindChild("anim/base/INPUT_BUTTON_CELL_" + i);

			if( MainProcessCode.data_items[index] == 1 ){
				((SpriteRenderer)cell.GetComponent( typeof(SpriteRenderer) )).sprite = mainProcessCode.spriteThumbernails[DataCode.getItemData_IMG1(index)];
			}else{
				((SpriteRenderer)cell.GetComponent( typeof(SpriteRenderer) )).sprite = mainProcessCode.spriteTumbernail_off;
			}
			// The new mark shows only for an owned item whose looks flag is still 1; picking the
			// cell in process clears that flag.
			cell.FindChild("new").gameObject.SetActive( MainProcessCode.data_items[index] == 1 && MainProcessCode.data_looks[index] == 1 );
		}
	}

	public virtual void destroy(){
		int i = 0;

		//消す
		Destroy(objectLibBase);
		objectLibBase = null;
		Resources.UnloadAsset(objectLibBase);

	}

	public virtual void process(){
		bool b = true;
		int i = 0;

		//キャンペーン画面から戻り
		if( b == mainProcessCode.checkInput(InputCode.INPUT_BUTTON_BACK) ){
			SoundCode.playSE(SoundCode.SE_ID0,true);
			mainProcessCode.setChangeState(MainProcessCode.STATE_MENU,0);

		}

		//ページ
		if( b == mainProcessCode.checkInput(InputCode.INPUT_BUTTON_LEFT) ){
			SoundCode.playSE(SoundCode.SE_ID0,true);
			page--;

			// Clamped to the first page, so LEFT on page 0 stays on page 0.
			if( page < 0 )page = 0;
			
			setStatus();
			setPage();
		}

		//ページ
		if( b == mainProcessCode.checkInput(InputCode.INPUT_BUTTON_RIGHT) ){
			SoundCode.playSE(SoundCode.SE_ID0,true);
			page++;

			// Clamped to the last page: from page 2, RIGHT gives 3, and because 3+1 > 3 the page
			// resets to 2.
			if( page+1 > page_max )page = page_max-1;

			setStatus();
			setPage();

		}
		
		//図鑑の項目が押された
	    i = mainProcessCode.checkCellInput();
		// -1 here means no cell; any other value is combined with the page to give the item index.
		if( i != -1 ){
			SoundCode.playSE(SoundCode.SE_ID0,true);
        	MainProcessCode.item_get = ( page ) * 20 + i;
        	MainProcessCode.data_looks[( page ) * 20 + i] = 0;
        	mainProcessCode.saveData();

			// Saving the page lets init reopen the catalogue on the same page.
			MainProcessCode.lib_page = page;
			MainProcessCode.transaction_result = 1;
			mainProcessCode.setChangeState(MainProcessCode.STATE_RESULT,1);

        }
	}
}

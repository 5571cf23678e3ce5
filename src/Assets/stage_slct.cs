/*
 * Drives a stage-select screen of five pages with ten stages each. Start looks up labels, sprites
 * and buttons by scene object name. refresh then redraws the current page from StartMenu.clr_rank,
 * which holds one rank value per stage; it also totals all ranks and enables or disables the stage
 * buttons. The page buttons change page_t and call refresh, each stage button loads its stage's
 * scene, and OnTweet starts a coroutine that captures a screenshot and shares it.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using AnimationOrTween;

public class stage_slct : MonoBehaviour {

	public UILabel[] stg_;
	public UILabel[] rnk_;
	public UILabel lb_Tscore_;
	public UISprite[] hbg_;
	public UIButton[] btn_;

	public UIButton b_next_;
	public UIButton b_menu_;
	public UIButton b_sns_;

	public UISprite window_;
	/// <summary>
	/// Current page, 0 to 4; the page shows stages page_t*10+1 through page_t*10+10.
	/// </summary>
	private int page_t;

	/// <summary>
	/// Static, so all instances share it. Start resets it to true, and clear_check sets it false
	/// when any of the first 49 ranks is 0; nothing here sets it back to true.
	/// </summary>
	public static bool check;

	private string imagePath
	{
		get
		{
			return Application.persistentDataPath + "/image.png";
		}
	}
	
	// Use this for initialization
	void Start () {
		check = true;
		page_t = 0;

		b_next_	 = GameObject.Find ("Btn_next_1").GetComponent<UIButton>();
		b_menu_	 = GameObject.Find ("Btn_Menu"	).GetComponent<UIButton>();
		b_sns_	 = GameObject.Find ("Btn_sns"	).GetComponent<UIButton>();
		lb_Tscore_ = GameObject.Find("La_Tscore").GetComponent<UILabel>();
		
		window_ = GameObject.Find("Win_SS").GetComponent<UISprite>();
		
		// The arrays must already hold at least ten slots, because these lines fill indices 0 to 9
		// rather than creating the arrays.
		stg_[0] = GameObject.Find("Lb_stg0").GetComponent<UILabel>();
		stg_[1] = GameObject.Find("Lb_stg1").GetComponent<UILabel>();
		stg_[2] = GameObject.Find("Lb_stg2").GetComponent<UILabel>();
		stg_[3] = GameObject.Find("Lb_stg3").GetComponent<UILabel>();
		stg_[4] = GameObject.Find("Lb_stg4").GetComponent<UILabel>();
		stg_[5] = GameObject.Find("Lb_stg5").GetComponent<UILabel>();
		stg_[6] = GameObject.Find("Lb_stg6").GetComponent<UILabel>();
		stg_[7] = GameObject.Find("Lb_stg7").GetComponent<UILabel>();
		stg_[8] = GameObject.Find("Lb_stg8").GetComponent<UILabel>();
		stg_[9] = GameObject.Find("Lb_stg9").GetComponent<UILabel>();
		
		rnk_[0] = GameObject.Find("Lb_rnk0").GetComponent<UILabel>();
		rnk_[1] = GameObject.Find("Lb_rnk1").GetComponent<UILabel>();
		rnk_[2] = GameObject.Find("Lb_rnk2").GetComponent<UILabel>();
		rnk_[3] = GameObject.Find("Lb_rnk3").GetComponent<UILabel>();
		rnk_[4] = GameObject.Find("Lb_rnk4").GetComponent<UILabel>();
		rnk_[5] = GameObject.Find("Lb_rnk5").GetComponent<UILabel>();
		rnk_[6] = GameObject.Find("Lb_rnk6").GetComponent<UILabel>();
		rnk_[7] = GameObject.Find("Lb_rnk7").GetComponent<UILabel>();
		rnk_[8] = GameObject.Find("Lb_rnk8").GetComponent<UILabel>();
		rnk_[9] = GameObject.Find("Lb_rnk9").GetComponent<UILabel>();
		
		hbg_[0] = GameObject.Find("Sp_hbg0").GetComponent<UISprite>();
		hbg_[1] = GameObject.Find("Sp_hbg1").GetComponent<UISprite>();
		hbg_[2] = GameObject.Find("Sp_hbg2").GetComponent<UISprite>();
		hbg_[3] = GameObject.Find("Sp_hbg3").GetComponent<UISprite>();
		hbg_[4] = GameObject.Find("Sp_hbg4").GetComponent<UISprite>();
		hbg_[5] = GameObject.Find("Sp_hbg5").GetComponent<UISprite>();
		hbg_[6] = GameObject.Find("Sp_hbg6").GetComponent<UISprite>();
		hbg_[7] = GameObject.Find("Sp_hbg7").GetComponent<UISprite>();
		hbg_[8] = GameObject.Find("Sp_hbg8").GetComponent<UISprite>();
		hbg_[9] = GameObject.Find("Sp_hbg9").GetComponent<UISprite>();
		
		btn_[0] = GameObject.Find("Bt_0").GetComponent<UIButton>();
		btn_[1] = GameObject.Find("Bt_1").GetComponent<UIButton>();
		btn_[2] = GameObject.Find("Bt_2").GetComponent<UIButton>();
		btn_[3] = GameObject.Find("Bt_3").GetComponent<UIButton>();
		btn_[4] = GameObject.Find("Bt_4").GetComponent<UIButton>();
		btn_[5] = GameObject.Find("Bt_5").GetComponent<UIButton>();
		btn_[6] = GameObject.Find("Bt_6").GetComponent<UIButton>();
		btn_[7] = GameObject.Find("Bt_7").GetComponent<UIButton>();
		btn_[8] = GameObject.Find("Bt_8").GetComponent<UIButton>();
		btn_[9] = GameObject.Find("Bt_9").GetComponent<UIButton>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void nxt_b_() {
		// Wraps around, so the last page (4) is followed by page 0.
		if (page_t == 4) {
			page_t = 0;
		} else {
			page_t++;
		}
		refresh ();
	}

	public void pre_b_() {
		if (page_t == 0) {
			page_t = 4;
		} else {
			page_t--;
		}
		refresh ();
	}

	/// <summary>
	/// Redraws the page, then moves the window to (0, 30) and shifts the three buttons far to the
	/// right; win_close_ reverses these moves.
	/// </summary>
	public void menu_b() {
		refresh ();
		window_.transform.localPosition = new Vector3 (0, 30, 0);
		b_next_.transform.localPosition = new Vector3 (1430, -100, 0);
		b_menu_.transform.localPosition  = new Vector3 (1430, 80, 0);
		b_sns_.transform.localPosition	 = new Vector3 (1470, 140, 0);
	}
	
	public void win_close_() {

		// With this scene loaded and some stage still unranked, the next button stays where menu_b
		// put it.
		if ((Application.loadedLevel == 49)&&(check == false)) {
			b_menu_.transform.localPosition  = new Vector3 (470, 20, 0);
			b_sns_.transform.localPosition	 = new Vector3 (470, 140, 0);
		} else {
			b_next_.transform.localPosition	 = new Vector3 (450, -120, 0);
			b_menu_.transform.localPosition  = new Vector3 (470, 20, 0);
			b_sns_.transform.localPosition	 = new Vector3 (470, 140, 0);
		}
		
		window_.transform.localPosition = new Vector3 (1500, 30, 0);
	}
	
	public void refresh() {
		for ( int r = 0; r < 10; r++ ) {
			// Example: page_t 2 and r 3 give 3+1+20 = 24, shown as STAGE-24.
			stg_[r].text = "STAGE-" + (r+1+(page_t*10)).ToString("00");
			hbg_chage(r);
		}

		int sum_ = 0;
		for ( int t = 0; t < StartMenu.clr_rank.Length ; t++ ) {
			sum_ += StartMenu.clr_rank[t];
		}
		// The total is the plain sum of rank values, each 0 to 4, padded to at least three digits.
		lb_Tscore_.text = "TOTAL SCORE : " + sum_.ToString("000");

		// Runs before the branches below so that check reflects the current ranks when page 4 is
		// tested.
		clear_check ();
		// A page is locked unless the last stage of the previous page has a nonzero rank; for
		// example, page 1 needs clr_rank[9]. Page 0 is never locked here.
		if (StartMenu.clr_rank[9]==0 && page_t == 1) {
			btn_all_off ();
		} else if (StartMenu.clr_rank[19]==0 && page_t == 2) {
			btn_all_off ();
		} else if (StartMenu.clr_rank[29]==0 && page_t == 3) {
			btn_all_off ();
		} else if (StartMenu.clr_rank[39]==0 && page_t == 4) {
			btn_all_off ();
		} else if (check == false && page_t == 4) {
			// Only the tenth button is disabled; the other nine keep whatever enabled state they
			// already had.
			btn_[9].isEnabled = false;
		} else {
			btn_all_on ();
		}
	}

	private void hbg_chage(int r) {
		// r + page_t*10 is the stage's slot in clr_rank. Ranks 1 to 4 map to C, B, A and S; any
		// value above 4 leaves the label and sprite unchanged.
		if ( StartMenu.clr_rank[r + page_t*10] == 0) {
			rnk_[r].text = "RANK : -";
			hbg_[r].spriteName = "hambuger_";
		} else if (StartMenu.clr_rank[r + page_t*10] == 1) {
			rnk_[r].text = "RANK : C";
			hbg_[r].spriteName = "hambuger_0";
		} else if (StartMenu.clr_rank[r + page_t*10] == 2) {
			rnk_[r].text = "RANK : B";
			hbg_[r].spriteName = "hambuger_1";
		} else if (StartMenu.clr_rank[r + page_t*10] == 3) {
			rnk_[r].text = "RANK : A";
			hbg_[r].spriteName = "hambuger_2";
		} else if (StartMenu.clr_rank[r + page_t*10] == 4) {
			rnk_[r].text = "RANK : S";
			hbg_[r].spriteName = "hambuger_3";
		}
	}
	
	public void btn0_() {
		// The scene index equals the shown stage number, so on page 1 this loads scene 11.
		Application.LoadLevel(1 + (page_t * 10));
	}
	
	public void btn1_() {
		Application.LoadLevel(2 + (page_t * 10));
	}
	
	public void btn2_() {
		Application.LoadLevel(3 + (page_t * 10));
	}
	
	public void btn3_() {
		Application.LoadLevel(4 + (page_t * 10));
	}
	
	public void btn4_() {
		Application.LoadLevel(5 + (page_t * 10));
	}
	
	public void btn5_() {
		Application.LoadLevel(6 + (page_t * 10));
	}
	
	public void btn6_() {
		Application.LoadLevel(7 + (page_t * 10));
	}
	
	public void btn7_() {
		Application.LoadLevel(8 + (page_t * 10));
	}
	
	public void btn8_() {
		Application.LoadLevel(9 + (page_t * 10));
	}
	
	public void btn9_() {
		Application.LoadLevel(10 + (page_t * 10));
	}

	private void btn_all_off() {
		for ( int r = 0; r < 10; r++ ) {
			btn_[r].isEnabled = false;
		}
	}
	private void btn_all_on() {
		for ( int r = 0; r < 10; r++ ) {
			btn_[r].isEnabled = true;
		}
	}

	private void clear_check () {
		for (int i = 0; i < 49 ; i++ ) {
			if (StartMenu.clr_rank[i]==0) {
				check = false;
			}
		}
	}
	
	public void OnTweet()
	{
		// Runs Share as a coroutine so that the wait for the screenshot file can span frames.
		StartCoroutine( Share() );
	}

	private IEnumerator Share()
	{
		//スクリーンショットをとる
		File.Delete(imagePath);
		// Deleting the old file first means a leftover screenshot from an earlier share cannot end
		// the wait loop below at once.
		Application.CaptureScreenshot("image.png");
		
		//スクリーンショットの保存待ち
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
		Handheld.StartActivityIndicator();
		long filesize = 0;
		// The capture is not written immediately, so the loop checks once per frame until the file
		// exists with a nonzero length. The activity indicator shows during the wait.
		while( filesize == 0 )
		{
			yield return null;
			FileInfo fi = new FileInfo(imagePath);
			if( fi.Exists )
			{
				filesize = fi.Length;
			}
		}
		// The share text uses the loaded scene index as the stage number and the rank label text
		// from dohyo_script.
		Handheld.StopActivityIndicator();
		
		//ツイート内容
		string tweet = "STAGE-" + Application.loadedLevel + "をランク" + dohyo_script.lb_rank.text + "でクリア！これぞエクストリーム断髪式！！";
		
		//シェア
		SocialConnector.Share( tweet, "https://play.google.com/store/apps/details?id=com.example.game", imagePath );
	}
}

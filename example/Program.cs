// The start: plays Unity's and NGUI's part for the stage select screen. It builds the scene's objects,
// starts the scripts, then hands them the clicks typed on standard input and prints the screen after each.
using System;
using UnityEngine;

public static class Program {

	// ranks: one digit a stage from stage 1 on (0 none, 1 C, 2 B, 3 A, 4 S); rank: the letter that the clear screen shows
	public static stage_slct load_scene (string ranks, int level, string rank) {
		for (int t = 0; t < StartMenu.clr_rank.Length; t++) {
			StartMenu.clr_rank[t] = t < ranks.Length ? ranks[t] - '0' : 0;
		}
		Application.LoadLevel (level);
		new GameObject ("Btn_next_1").AddComponent<UIButton> ();
		new GameObject ("Btn_Menu").AddComponent<UIButton> ();
		new GameObject ("Btn_sns").AddComponent<UIButton> ();
		new GameObject ("La_Tscore").AddComponent<UILabel> ();
		new GameObject ("La_rank").AddComponent<UILabel> ().text = rank;
		new GameObject ("Win_SS").AddComponent<UISprite> ();
		for (int r = 0; r < 10; r++) {
			new GameObject ("Lb_stg" + r).AddComponent<UILabel> ();
			new GameObject ("Lb_rnk" + r).AddComponent<UILabel> ();
			new GameObject ("Sp_hbg" + r).AddComponent<UISprite> ();
			new GameObject ("Bt_" + r).AddComponent<UIButton> ();
		}
		GameObject go = new GameObject ("stage_select");
		go.AddComponent<dohyo_script> ();
		stage_slct s = go.AddComponent<stage_slct> ();
		s.stg_ = new UILabel[10];
		s.rnk_ = new UILabel[10];
		s.hbg_ = new UISprite[10];
		s.btn_ = new UIButton[10];
		go.SendMessage ("Start");
		return s;
	}

	static void Main (string[] args) {
		if (args.Length < 3) {
			Console.WriteLine ("usage: dotnet run --project example -- RANKS LEVEL RANK_LETTER");
			return;
		}
		stage_slct s = load_scene (args[0], int.Parse (args[1]), args[2]);
		string click;
		while ((click = Console.ReadLine ()) != null) {
			int b = click.Length == 5 && click.StartsWith ("btn") ? "0123456789".IndexOf (click[3]) : -1;
			if (b >= 0 && !s.btn_[b].isEnabled) {
				Console.WriteLine ("Bt_" + b + " is off");
				continue;
			}
			s.gameObject.SendMessage (click);
			print_screen (s);
		}
	}

	static void print_screen (stage_slct s) {
		Console.WriteLine ("level " + Application.loadedLevel);
		Console.WriteLine ("Win_SS " + s.window_.transform.localPosition + "  Btn_next_1 " + s.b_next_.transform.localPosition
			+ "  Btn_Menu " + s.b_menu_.transform.localPosition + "  Btn_sns " + s.b_sns_.transform.localPosition);
		Console.WriteLine (s.lb_Tscore_.text);
		for (int r = 0; r < 10; r++) {
			Console.WriteLine (s.stg_[r].text + " \"" + s.rnk_[r].text + "\" " + s.hbg_[r].spriteName + (s.btn_[r].isEnabled ? "" : " off"));
		}
	}
}

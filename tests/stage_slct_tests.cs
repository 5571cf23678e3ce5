using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts keep static state, so the tests stay in one class and never run at once.
public class stage_slct_tests {

	[Fact]
	public void menu_b_opens_the_window_on_the_first_page () {
		stage_slct s = Program.load_scene ("01234" + new string ('0', 44) + "4", 12, "S");
		s.gameObject.SendMessage ("menu_b");
		Assert.Equal (new Vector3 (0, 30, 0), s.window_.transform.localPosition);
		Assert.Equal ("STAGE-01", s.stg_[0].text);
		Assert.Equal ("STAGE-10", s.stg_[9].text);
		string[] texts = { "RANK : -", "RANK : C", "RANK : B", "RANK : A", "RANK : S" };
		string[] sprites = { "hambuger_", "hambuger_0", "hambuger_1", "hambuger_2", "hambuger_3" };
		for (int r = 0; r < 5; r++) {
			Assert.Equal (texts[r], s.rnk_[r].text);
			Assert.Equal (sprites[r], s.hbg_[r].spriteName);
		}
		Assert.Equal ("TOTAL SCORE : 014", s.lb_Tscore_.text);
	}

	[Fact]
	public void paging_follows_the_page_and_wraps_round () {
		stage_slct s = Program.load_scene (new string ('0', 40) + "4", 12, "S");
		s.gameObject.SendMessage ("pre_b_");
		Assert.Equal ("STAGE-41", s.stg_[0].text);
		Assert.Equal ("RANK : S", s.rnk_[0].text);
		s.gameObject.SendMessage ("nxt_b_");
		Assert.Equal ("STAGE-01", s.stg_[0].text);
		Assert.Equal ("RANK : -", s.rnk_[0].text);
		s.gameObject.SendMessage ("nxt_b_");
		Assert.Equal ("STAGE-20", s.stg_[9].text);
	}

	[Fact]
	public void a_stage_button_loads_its_stage_of_the_page () {
		stage_slct s = Program.load_scene ("", 12, "S");
		s.gameObject.SendMessage ("nxt_b_");
		for (int r = 0; r < 10; r++) {
			s.gameObject.SendMessage ("btn" + r + "_");
			Assert.Equal (r + 11, Application.loadedLevel);
		}
	}

	[Fact]
	public void win_close_moves_the_window_away_and_the_buttons_back () {
		stage_slct s = Program.load_scene ("", 12, "S");
		s.gameObject.SendMessage ("menu_b");
		s.gameObject.SendMessage ("win_close_");
		Assert.Equal (new Vector3 (1500, 30, 0), s.window_.transform.localPosition);
		Assert.Equal (new Vector3 (450, -120, 0), s.b_next_.transform.localPosition);
		Assert.Equal (new Vector3 (470, 20, 0), s.b_menu_.transform.localPosition);
		Assert.Equal (new Vector3 (470, 140, 0), s.b_sns_.transform.localPosition);
		s = Program.load_scene ("", 49, "S");
		s.gameObject.SendMessage ("menu_b");
		s.gameObject.SendMessage ("win_close_");
		Assert.Equal (new Vector3 (1430, -100, 0), s.b_next_.transform.localPosition);
		Assert.Equal (new Vector3 (470, 20, 0), s.b_menu_.transform.localPosition);
	}

	[Fact]
	public void OnTweet_shares_the_clear_with_a_screenshot () {
		stage_slct s = Program.load_scene ("", 12, "A");
		StringWriter post = new StringWriter ();
		Console.SetOut (post);
		string image = Application.persistentDataPath + "/image.png";
		File.WriteAllText (image, "old");
		s.gameObject.SendMessage ("OnTweet");
		Assert.Contains ("STAGE-12をランクAでクリア！", post.ToString ());
		Assert.Contains (image + " (68 bytes)", post.ToString ());
	}

	[Fact]
	public void a_page_is_off_until_the_last_stage_of_the_page_before_is_cleared () {
		for (int p = 1; p < 5; p++) {
			stage_slct s = Program.load_scene (new string ('1', p * 10 - 1), 12, "S");
			for (int n = 0; n < p; n++) {
				s.gameObject.SendMessage ("nxt_b_");
			}
			Assert.All (s.btn_, b => Assert.False (b.isEnabled));
			StartMenu.clr_rank[p * 10 - 1] = 1;
			s.gameObject.SendMessage ("pre_b_");
			s.gameObject.SendMessage ("nxt_b_");
			Assert.True (s.btn_[0].isEnabled);
		}
	}

	[Fact]
	public void stage_50_alone_is_off_until_stages_1_to_49_are_cleared () {
		stage_slct s = Program.load_scene (new string ('1', 48), 12, "S");
		s.gameObject.SendMessage ("pre_b_");
		Assert.False (s.btn_[9].isEnabled);
		Assert.True (s.btn_[8].isEnabled);
		s = Program.load_scene (new string ('1', 49), 12, "S");
		s.gameObject.SendMessage ("pre_b_");
		Assert.True (s.btn_[9].isEnabled);
	}
}

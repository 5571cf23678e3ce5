// Stand-in for the NGUI widgets that the game's scripts use: they only hold what the scripts set.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}

public class UISprite : MonoBehaviour {
	public string spriteName;
}

public class UIButton : MonoBehaviour {
	public bool isEnabled = true;
}

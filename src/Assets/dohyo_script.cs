using UnityEngine;

public class dohyo_script : MonoBehaviour {

	public static UILabel lb_rank;

	// Use this for initialization
	void Start () {
		lb_rank = GameObject.Find("La_rank").GetComponent<UILabel>();
	}
}

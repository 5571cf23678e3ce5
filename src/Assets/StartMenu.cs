using UnityEngine;

public class StartMenu : MonoBehaviour {

	// rank of each of the 50 stages: 0 not cleared, 1 C, 2 B, 3 A, 4 S
	public static int[] clr_rank = new int[50];
}

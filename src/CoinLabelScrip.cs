using UnityEngine;

/// <summary>
/// The gold total label ("sovang"). AddCoin pays coins into MotoState.coin; toado is where the
/// coin effect starts, and drawing it is the renderer's.
/// </summary>
public class CoinLabelScrip : MonoBehaviour {
	void Start(){
		GetComponent<dfLabel>().Text = MotoState.coin + "";
	}
	
	public void AddCoin(int coin, Vector2 toado){
		MotoState.coin += coin;
		GetComponent<dfLabel>().Text = MotoState.coin + "";
	}
}

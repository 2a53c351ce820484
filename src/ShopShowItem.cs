using UnityEngine;

/// <summary>
/// hien is true while no shop item popup is showing.
/// </summary>
public class ShopShowItem : MonoBehaviour {
	public static bool hien = true;//co the mo item
}

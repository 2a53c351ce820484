/// <summary>
/// The player's progress. A new player owns the first bike, cold weapon and hot weapon, and has
/// those two weapons equipped.
/// </summary>
public class MotoState {
	public static float distance;//quang duong da chay
	public static int kill;
	public static int nitro;
	public static int coin;
	public static bool[] buyColdWeapon = new bool[]{true, false, false, false};
	public static bool[] buyHotWeapon = new bool[]{true, false, false, false};
	public static bool[] buyMoto = new bool[]{true, false, false, false, false, false};
	public static int[] stateDistance = new int[7];//buoc achievement da nhan cua moi loai
	public static int state_coldWeapon = 1;//vu khi lanh dang trang bi, 1..4
	public static int state_hotWeapon = 1;//vu khi nong dang trang bi, 1..4
}

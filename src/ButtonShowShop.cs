/*
 * Handles clicks in a weapon shop grid. Each of eight show buttons opens the item detail frame for
 * one weapon, and Close hides it again. Buttons 1–4 map to cold weapon slots 0–3 and buttons 5–8
 * to hot weapon slots 0–3. For each button the handler plays a click sound, records the choice in
 * the static index and sets the name label. It then shows the equip button if the weapon is owned,
 * or the two buy buttons with their prices if not. ShopShowItem.hien acts as a gate: a show click
 * clears it and Close sets it again.
 */
using UnityEngine;

public class ButtonShowShop : MonoBehaviour {
	public GameObject item;//mo khung hien thi item
	public GameObject nen;//mo khung mo mau nen
	/// <summary>
	/// Selected weapon number, 1..8. It is static, so it is read without an instance, and Close
	/// uses it to pick which preview object to hide.
	/// </summary>
	public static int index = 1;//vu khi
	/// <summary>
	/// Close hides the large preview only while this is 0.
	/// </summary>
	public static int itemIAB;//dung de mua item cho thi moto
	public GameObject muavang;//btn muavang
	public GameObject muatien;//btn mua tien
	public GameObject equip;//btn trang bi
	public GameObject setlanh;//vu khi lanh se dung khi bam vu khi
	public GameObject setnong;//vu khi nong se dung khi bam vu khi
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Dispatches on the clicked control's name. Each show branch runs only while ShopShowItem.hien
	/// is true and sets it false at once, so a second show click is ignored until Close runs.
	/// </summary>
	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent) {
		
		if(control.name == "Show1" && ShopShowItem.hien){
			GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();
			ShopShowItem.hien = false;
			item.SetActive(true);
			index = 1;
			nen.SetActive(true);
			// Item 1 shows neither weapon overlay. Items 2–4 show setlanh, items 6–8 show setnong,
			// and item 5 shows neither.
			setlanh.SetActive(false);
			setnong.SetActive(false);
			// Owned: both buy buttons are hidden and equip is shown. It uses the "nut-equip"
			// sprite when this weapon is the equipped one, meaning state_coldWeapon equals the
			// item number, and the white sprite otherwise.
			if(MotoState.buyColdWeapon[0]){
				muatien.SetActive(false);
				muavang.SetActive(false);
				equip.SetActive(true);
				if(MotoState.state_coldWeapon==1){
					equip.GetComponent<dfSprite>().SpriteName = "nut-equip";	
				}else{
					equip.GetComponent<dfSprite>().SpriteName = "nut-equip-white";
				}
			}else{
				// Not owned: both buy buttons are shown and this weapon's two prices are written
				// as fixed label text.
				muavang.SetActive(true);
				muatien.SetActive(true);
				GameObject.Find("GiavangShow").GetComponent<dfLabel>().Text = "142";
				GameObject.Find("GiatienShow").GetComponent<dfLabel>().Text = "500";
				equip.SetActive(false);
			}
			GameObject.Find("Tenvp").GetComponent<dfLabel>().Text="木棍";
			// Cold weapon names sit at (83, 40) in the detail frame. Hot weapon names use (205,
			// 113), or (200, 113) for item 6.
			GameObject.Find("Tenvp").GetComponent<dfLabel>().RelativePosition = new Vector3(83f,40f,0f);
		}
		
		if(control.name == "Show2" && ShopShowItem.hien){
			GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();
			ShopShowItem.hien = false;
			item.SetActive(true);
			index = 2;
			nen.SetActive(true);
			setlanh.SetActive(true);
			setnong.SetActive(false);
			if(MotoState.buyColdWeapon[1]){
				muatien.SetActive(false);
				muavang.SetActive(false);
				equip.SetActive(true);
				if(MotoState.state_coldWeapon==2){
					equip.GetComponent<dfSprite>().SpriteName = "nut-equip";	
				}else{
					equip.GetComponent<dfSprite>().SpriteName = "nut-equip-white";
				}
			}else{
				muavang.SetActive(true);
				muatien.SetActive(true);
				GameObject.Find("GiavangShow").GetComponent<dfLabel>().Text = "1,000";
				GameObject.Find("GiatienShow").GetComponent<dfLabel>().Text = "20";
				equip.SetActive(false);
			}
			GameObject.Find("Tenvp").GetComponent<dfLabel>().Text="传说中的王者攀爬斧";
			GameObject.Find("Tenvp").GetComponent<dfLabel>().RelativePosition = new Vector3(83f,40f,0f);
		}
		
		if(control.name == "Show3" && ShopShowItem.hien){
			GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();
			ShopShowItem.hien = false;
			item.SetActive(true);
			index = 3;
			nen.SetActive(true);
			setlanh.SetActive(true);
			setnong.SetActive(false);
			if(MotoState.buyColdWeapon[2]){
				muatien.SetActive(false);
				muavang.SetActive(false);
				equip.SetActive(true);
				if(MotoState.state_coldWeapon==3){
					equip.GetComponent<dfSprite>().SpriteName = "nut-equip";	
				}else{
					equip.GetComponent<dfSprite>().SpriteName = "nut-equip-white";
				}
			}else{
				muavang.SetActive(true);
				muatien.SetActive(true);
				GameObject.Find("GiavangShow").GetComponent<dfLabel>().Text = "4,000";
				GameObject.Find("GiatienShow").GetComponent<dfLabel>().Text = "70";
				equip.SetActive(false);
			}
			GameObject.Find("Tenvp").GetComponent<dfLabel>().Text="托尔闪电锤";	
			GameObject.Find("Tenvp").GetComponent<dfLabel>().RelativePosition = new Vector3(83f,40f,0f);
		}
		
		if(control.name == "Show4" && ShopShowItem.hien){
			GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();
			ShopShowItem.hien = false;
			item.SetActive(true);
			index = 4;
			nen.SetActive(true);
			setlanh.SetActive(true);
			setnong.SetActive(false);
			if(MotoState.buyColdWeapon[3]){
				muatien.SetActive(false);
				muavang.SetActive(false);
				equip.SetActive(true);
				if(MotoState.state_coldWeapon==4){
					equip.GetComponent<dfSprite>().SpriteName = "nut-equip";	
				}else{
					equip.GetComponent<dfSprite>().SpriteName = "nut-equip-white";
				}
			}else{
				muavang.SetActive(true);
				muatien.SetActive(true);
				GameObject.Find("GiavangShow").GetComponent<dfLabel>().Text = "7,000";
				GameObject.Find("GiatienShow").GetComponent<dfLabel>().Text = "140";
				equip.SetActive(false);
			}
			GameObject.Find("Tenvp").GetComponent<dfLabel>().Text="铂龙刀";	
			GameObject.Find("Tenvp").GetComponent<dfLabel>().RelativePosition = new Vector3(83f,40f,0f);
		}
		
		if(control.name == "Show5" && ShopShowItem.hien){
			GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();
			ShopShowItem.hien = false;
			item.SetActive(true);
			index = 5;
			nen.SetActive(true);
			setlanh.SetActive(false);
			setnong.SetActive(false);
			// Hot weapon items 5–8 check buyHotWeapon slots 0–3. state_hotWeapon is compared with
			// the item number minus four, so item 5 counts as equipped when state_hotWeapon is 1.
			if(MotoState.buyHotWeapon[0]){
				muatien.SetActive(false);
				muavang.SetActive(false);
				equip.SetActive(true);
				if(MotoState.state_hotWeapon==1){
					equip.GetComponent<dfSprite>().SpriteName = "nut-equip";	
				}else{
					equip.GetComponent<dfSprite>().SpriteName = "nut-equip-white";
				}
			}else{
				muavang.SetActive(true);
				muatien.SetActive(true);
				GameObject.Find("GiavangShow").GetComponent<dfLabel>().Text = "3,000";
				GameObject.Find("GiatienShow").GetComponent<dfLabel>().Text = "30";
				equip.SetActive(false);
			}
			GameObject.Find("Tenvp").GetComponent<dfLabel>().Text="火箭筒";
			GameObject.Find("Tenvp").GetComponent<dfLabel>().RelativePosition = new Vector3(205f, 113f, 0f);
		}
		
		if(control.name == "Show6" && ShopShowItem.hien){
			GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();
			ShopShowItem.hien = false;
			item.SetActive(true);
			index = 6;
			nen.SetActive(true);
			setlanh.SetActive(false);
			setnong.SetActive(true);
			if(MotoState.buyHotWeapon[1]){
				muatien.SetActive(false);
				muavang.SetActive(false);
				equip.SetActive(true);
				if(MotoState.state_hotWeapon==2){
					equip.GetComponent<dfSprite>().SpriteName = "nut-equip";	
				}else{
					equip.GetComponent<dfSprite>().SpriteName = "nut-equip-white";
				}
			}else{
				muavang.SetActive(true);
				muatien.SetActive(true);
				GameObject.Find("GiavangShow").GetComponent<dfLabel>().Text = "3,000";
				GameObject.Find("GiatienShow").GetComponent<dfLabel>().Text = "30";
				equip.SetActive(false);
			}
			GameObject.Find("Tenvp").GetComponent<dfLabel>().Text="黑凤凰枪";
			GameObject.Find("Tenvp").GetComponent<dfLabel>().RelativePosition = new Vector3(200f, 113f, 0f);
		}
		
		if(control.name == "Show7" && ShopShowItem.hien){
			GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();
			ShopShowItem.hien = false;
			item.SetActive(true);
			index = 7;
			nen.SetActive(true);
			setlanh.SetActive(false);
			setnong.SetActive(true);
			if(MotoState.buyHotWeapon[2]){
				muatien.SetActive(false);
				muavang.SetActive(false);
				equip.SetActive(true);
				if(MotoState.state_hotWeapon==3){
					equip.GetComponent<dfSprite>().SpriteName = "nut-equip";	
				}else{
					equip.GetComponent<dfSprite>().SpriteName = "nut-equip-white";
				}
			}else{
				muavang.SetActive(true);
				muatien.SetActive(true);
				GameObject.Find("GiavangShow").GetComponent<dfLabel>().Text = "6,000";
				GameObject.Find("GiatienShow").GetComponent<dfLabel>().Text = "80";
				equip.SetActive(false);
			}
			GameObject.Find("Tenvp").GetComponent<dfLabel>().Text="蓝色鲨鱼枪";
			GameObject.Find("Tenvp").GetComponent<dfLabel>().RelativePosition = new Vector3(205f, 113f, 0f);
		}
		
		if(control.name == "Show8" && ShopShowItem.hien){
			GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();
			ShopShowItem.hien = false;
			item.SetActive(true);
			index = 8;
			nen.SetActive(true);
			setlanh.SetActive(false);
			setnong.SetActive(true);
			if(MotoState.buyHotWeapon[3]){
				muatien.SetActive(false);
				muavang.SetActive(false);
				equip.SetActive(true);
				if(MotoState.state_hotWeapon==4){
					equip.GetComponent<dfSprite>().SpriteName = "nut-equip";	
				}else{
					equip.GetComponent<dfSprite>().SpriteName = "nut-equip-white";
				}
			}else{
				muavang.SetActive(true);
				muatien.SetActive(true);
				GameObject.Find("GiavangShow").GetComponent<dfLabel>().Text = "10,000";
				GameObject.Find("GiatienShow").GetComponent<dfLabel>().Text = "150";
				equip.SetActive(false);
			}
			GameObject.Find("Tenvp").GetComponent<dfLabel>().Text="龙息";
			GameObject.Find("Tenvp").GetComponent<dfLabel>().RelativePosition = new Vector3(205f, 113f, 0f);
		}
		
		// The close button needs no gate check; it plays the click sound and runs the same Close
		// that other code can call directly.
		if(control.name == "Close"){
			GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();
			Close();
		}
	}
	
	/// <summary>
	/// Hides both overlays and the background, and reopens the gate for show clicks; the item frame
	/// itself stays active. When itemIAB is 0, it also hides the large preview for the current
	/// index, found by name. GameObject.Find returns only active objects, so that preview must be
	/// active when Close runs. An index outside 1..8 hides nothing.
	/// </summary>
	public void Close() {
		setlanh.SetActive(false);
		setnong.SetActive(false);
		nen.SetActive(false);
		ShopShowItem.hien = true;
		if(itemIAB == 0){
			switch(index){
			case 1:
				GameObject.Find("BigTick").SetActive(false);
				break;
			case 2:
				GameObject.Find("BigAxe").SetActive(false);
				break;
			case 3:
				GameObject.Find("BigHerm").SetActive(false);
				break;
			case 4:
				GameObject.Find("BigSword").SetActive(false);
				break;
			case 5:
				GameObject.Find("BigGun1").SetActive(false);
				break;
			case 6:
				GameObject.Find("BigGun2").SetActive(false);
				break;
			case 7:
				GameObject.Find("BigGun3").SetActive(false);
				break;
			case 8:
				GameObject.Find("BigGun4").SetActive(false);
				break;
			default:
				break;
			}
		}
	}
}

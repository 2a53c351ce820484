/*
 * Drives one achievement row of a panel. On start it reads the player's running total for its
 * category from MotoState, builds the fixed tier tables and fills the row's child widgets for the
 * next unclaimed tier: name, description, progress text, fill bar, reward button and coin icon.
 * AddAchi is the claim coroutine. It advances the shared per-category tier index, shows the next
 * tier, pays the claimed reward through the coin label after a delay and writes the indexes back
 * to MotoState. FixedUpdate animates the fill bar after a claim.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AchievementScrip : MonoBehaviour {
	/// <summary>
	/// Category codes 1 to 7. The type field holds one of them, and type-1 indexes both
	/// listAchievement and stateDistance, so type must lie in 1..7 or Start throws an index error.
	/// </summary>
	private int RUN = 1;
	private int KILL = 2;
	private int NITRO = 3;
	private int COIN = 4;
	private int COLDWEAPON = 5;
	private int HOTWEAPON = 6;
	private int MOTOR = 7;
	
	public int type;//loai achievement
	private int current;//so tich luy
	private int target;//diem can dat
	public bool getAchi;//vua dat dc achievement
	private List<AchievementObject> distanceAchievement = new List<AchievementObject>();
	private List<AchievementObject> killAchievement = new List<AchievementObject>();
	private List<AchievementObject> nitroAchievement = new List<AchievementObject>();
	private List<AchievementObject> coinAchievement = new List<AchievementObject>();
	private List<AchievementObject> coldAchievement = new List<AchievementObject>();
	private List<AchievementObject> hotAchievement = new List<AchievementObject>();
	private List<AchievementObject> motorAchievement = new List<AchievementObject>();
	
	private List<AchievementObject>[] listAchievement;
	/// <summary>
	/// Per-category index of the next unclaimed tier, copied from MotoState.stateDistance in Start
	/// and copied back at the end of AddAchi. A value equal to that category's tier count means
	/// every tier has been claimed. It is static, so all rows share it.
	/// </summary>
	public static int[] stateDistance;
	
	/// <summary>
	/// While true, FixedUpdate lowers tiendo toward dich each step.
	/// </summary>
	private bool checkFill = false;//phai chay hieu ung fill truoc khi add achievement tiep
	/// <summary>
	/// Starts at 1, a full bar, so the first claim animation drains from full down to the new
	/// ratio.
	/// </summary>
	private float tiendo =	1f;
	private float dich;
	
	
	void Start(){
		// Seven slots, one per category, created anew on each Start before CreatAchievement fills
		// them.
		listAchievement = new List<AchievementObject>[7];
		stateDistance = new int[7];
		
		for(int i=0;i<7;i++){
			listAchievement[i] = new List<AchievementObject>();
			stateDistance[i] = MotoState.stateDistance[i];
		}
		
		current = 0;
		
		//lay duoc so diem tich luy cho type
		if(type == RUN){
			current = (int)MotoState.distance;
		}
		if(type == KILL){
			current = MotoState.kill;
		}
		if(type == NITRO){
			current = MotoState.nitro;
		}
		if(type == COIN){
			current = MotoState.coin;
		}
		if(type == COLDWEAPON){
			// Counts owned items starting from -1, so the result is the owned count minus one.
			// With only the first cold weapon owned, sum is 0, which is below the single tier's
			// target of 1. Owning two gives 1, which meets it.
			int sum = -1;
			for(int j=0; j<4;j++){
				if(MotoState.buyColdWeapon[j])
					sum++;
			}
			current = sum;
		}
		if(type == HOTWEAPON){
			int sum = -1;
			for(int j=0; j<4;j++){
				if(MotoState.buyHotWeapon[j])
					sum++;
			}
			current = sum;
		}
		if(type == MOTOR){
			int sum = -1;
			for(int j = 0; j<6;j++){
				if(MotoState.buyMoto[j])
					sum++;
			}
			current = sum;
		}
		
		// Must run after listAchievement is allocated above and before the branch below, which
		// indexes these tables.
		CreatAchievement();	
		
		// All tiers are claimed. The row shows the last tier's name, target and progress, blanks
		// and disables the Get button, and hides the coin icon by setting its sprite to "none".
		if(stateDistance[type-1] >= listAchievement[type-1].Count){
			target = (int)listAchievement[type-1][listAchievement[type-1].Count-1].target;
			foreach (Transform gameR in transform) {
				if (gameR.name == "Get"){
					gameR.GetComponent<dfButton>().IsEnabled = false;
					gameR.GetComponent<dfButton>().Text = string.Empty;
				}
				if (gameR.name == "iconCoin") {
					gameR.GetComponent<dfSprite>().SpriteName = "none";
					gameR.GetComponent<dfSprite>().ZOrder = 6;
				}
				if (gameR.name == "chitieu"){
					gameR.GetComponent<dfLabel>().Text = current + "/" + target;
				}
				if (gameR.name == "tiendo"){
					gameR.GetComponent<dfSprite>().FillAmount = current/(float)target;
				}
				if (gameR.name == "Name"){
					gameR.GetComponent<dfLabel>().Text = listAchievement[type-1][listAchievement[type-1].Count-1].name;
				}
				if (gameR.name == "info"){
					gameR.GetComponent<dfLabel>().Text = listAchievement[type-1][listAchievement[type-1].Count-1].info;
				}
			}
		}else{
			// Otherwise the row shows the tier at stateDistance. Example: type RUN with
			// stateDistance[0] = 2 gives target 5000, so a distance of 1200 displays "1200/5000"
			// with a fill of 0.24.
			target = (int)listAchievement[type-1][stateDistance[type-1]].target;
			foreach (Transform gameR in transform) {
				if (gameR.name == "chitieu"){
					gameR.GetComponent<dfLabel>().Text = current + "/" + target;
				}
				if (gameR.name == "tiendo"){
					gameR.GetComponent<dfSprite>().FillAmount = current/(float)target;
				}
				if (gameR.name == "iconCoin") {
					gameR.GetComponent<dfSprite>().ZOrder = 6;
					// The icon is grayed and the button disabled while the target is not reached
					// or getAchi is set.
					if(current < target || getAchi){
						gameR.GetComponent<dfSprite>().Color = new Color32(80, 80, 80, 255);}
				}
				if (gameR.name == "Get"){
					gameR.GetComponent<dfButton>().Text = listAchievement[type-1][stateDistance[type-1]].coin + "";
					if(current < target || getAchi){
						gameR.GetComponent<dfButton>().IsEnabled = false;}
				}
				if (gameR.name == "tiendo"){
					gameR.GetComponent<dfSprite>().FillAmount = current/(float)target;
				}
				if (gameR.name == "Name"){
					gameR.GetComponent<dfLabel>().Text = listAchievement[type-1][stateDistance[type-1]].name;
				}
				if (gameR.name == "info"){
					gameR.GetComponent<dfLabel>().Text = listAchievement[type-1][stateDistance[type-1]].info;
				}
			}
		}
	}
	
	void FixedUpdate(){
		// Fill animation: the bar drops 0.1 per second of physics time until it reaches dich, then
		// snaps to dich and stops. Going from a full bar at 1 down to 0.4 takes six seconds.
		if(checkFill){
			if(tiendo > dich){
				tiendo = tiendo - Time.deltaTime*0.1f;
			}else{
				tiendo = dich;
				checkFill = false;
			}
			foreach (Transform gameR in transform) {
				if (gameR.name == "tiendo") {
					gameR.GetComponent<dfSprite>().FillAmount = tiendo;
				}
			}
		}
	}
	
	/// <summary>
	/// Builds the tier tables in ascending target order, so an entry's list position is the tier
	/// index kept in stateDistance. Entries for category type go into listAchievement[type-1]. Of
	/// each entry, this class reads only target, coin, name and info.
	/// </summary>
	void CreatAchievement(){
		AchievementObject ao;
		//distance
		ao = new AchievementObject(RUN,"老司机","行驶 1,000米",MotoState.distance,1000f,200,true);
		listAchievement[0].Add(ao);
		ao = new AchievementObject(RUN,"逃犯","行驶3,000米",MotoState.distance,3000f,500,true);
		listAchievement[0].Add(ao);
		ao = new AchievementObject(RUN,"5000 米","行驶5,000米",MotoState.distance,5000f,900,false);
		listAchievement[0].Add(ao);
		ao = new AchievementObject(RUN,"冲刺","行驶8,0000米",MotoState.distance,8000f,1100,false);
		listAchievement[0].Add(ao);
		ao = new AchievementObject(RUN,"不明飞行物","行驶12,000米",MotoState.distance,12000f,1200,false);
		listAchievement[0].Add(ao);
		ao = new AchievementObject(RUN,"恶灵骑士","行驶15,000米",MotoState.distance,15000f,2000,false);
		listAchievement[0].Add(ao);
		ao = new AchievementObject(RUN,"速度之王","行驶20,000米",MotoState.distance,20000f,2500,false);
		listAchievement[0].Add(ao);
		ao = new AchievementObject(RUN,"变速器","行驶25,000米",MotoState.distance,25000f,3000,false);
		listAchievement[0].Add(ao);
		ao = new AchievementObject(RUN,"疾风步","行驶30,000米",MotoState.distance,30000f,3500,false);
		listAchievement[0].Add(ao);
		
		//kill
		ao = new AchievementObject(KILL,"双杀","击败50辆摩托",MotoState.kill,50f,100,false);
		listAchievement[1].Add(ao);
		ao = new AchievementObject(KILL,"三杀","击败100辆摩托",MotoState.kill,100f,200,false);
		listAchievement[1].Add(ao);
		ao = new AchievementObject(KILL,"有潜力","击败200辆摩托",MotoState.kill,200f,1000,false);
		listAchievement[1].Add(ao);
		ao = new AchievementObject(KILL,"斯巴达","击败500辆摩托",MotoState.kill,500f,10000,false);
		listAchievement[1].Add(ao);
		ao = new AchievementObject(KILL,"死神","击败700辆摩托",MotoState.kill,700f,15000,false);
		listAchievement[1].Add(ao);
		ao = new AchievementObject(KILL,"公路之王","击败1000辆摩托",MotoState.kill,1000f,30000,false);
		listAchievement[1].Add(ao);
		
		//nitro
		ao = new AchievementObject(NITRO,"氮气 1st","收集50个氮气",MotoState.nitro,50f,100,false);
		listAchievement[2].Add(ao);
		ao = new AchievementObject(NITRO,"收藏家","收集100个氮气",MotoState.nitro,100f,300,false);
		listAchievement[2].Add(ao);
		ao = new AchievementObject(NITRO,"需要氮气","收集300个氮气",MotoState.nitro,300f,500,false);
		listAchievement[2].Add(ao);
		ao = new AchievementObject(NITRO,"更多氮气","收集500个氮气",MotoState.nitro,500f,1000,false);
		listAchievement[2].Add(ao);
		ao = new AchievementObject(NITRO,"额外氮气","收集1,000个氮气",MotoState.nitro,1000f,1500,false);
		listAchievement[2].Add(ao);
		ao = new AchievementObject(NITRO,"氮气专家","收集2,000个氮气",MotoState.nitro,2000f,5000,false);
		listAchievement[2].Add(ao);
		
		//coin
		ao = new AchievementObject(COIN,"首枚金牌","收集100个金币",MotoState.coin,100f,500,false);
		listAchievement[3].Add(ao);
		ao = new AchievementObject(COIN,"小富","收集200个金币",MotoState.coin,200f,1000,false);
		listAchievement[3].Add(ao);
		ao = new AchievementObject(COIN,"一大袋金币","收集500个金币",MotoState.coin,500f,2000,false);
		listAchievement[3].Add(ao);
		ao = new AchievementObject(COIN,"我是焦点","收集1,000个金币",MotoState.coin,1000f,3000,false);
		listAchievement[3].Add(ao);
		ao = new AchievementObject(COIN,"我是土豪","收集3,000个金币",MotoState.coin,3000f,4000,false);
		listAchievement[3].Add(ao);
		ao = new AchievementObject(COIN,"人生赢家","收集5,000个金币",MotoState.coin,5000f,5000,false);
		listAchievement[3].Add(ao);
		
		//coldweapon
		ao = new AchievementObject(COLDWEAPON,"冷血杀手","购买一件冷兵器",0f,1f,1000,false);
		listAchievement[4].Add(ao);
		
		//hotweapon
		ao = new AchievementObject(HOTWEAPON,"射击达人","购买一把枪",0f,1f,1000,false);
		listAchievement[5].Add(ao);
		//motor
		
		ao = new AchievementObject(MOTOR,"摩托车手","购买一辆摩托",0f,1f,5000,false);
		listAchievement[6].Add(ao);
	}
	
	/// <summary>
	/// Claim coroutine. The caller starts it and passes a screen position, which is handed on to
	/// AddCoin. It branches three ways on the tier index: nothing left to claim, claiming the last
	/// tier, or claiming an earlier tier.
	/// </summary>
	public IEnumerator AddAchi(Vector2 toado) {
		if(stateDistance[type-1]>=listAchievement[type-1].Count){//neu da nhan du achievement
		}else if(stateDistance[type-1]==listAchievement[type-1].Count-1){//neu nhan achievement cuoi cung
			foreach (Transform gameR in transform) {
				if (gameR.name == "Get"){
					gameR.GetComponent<dfButton>().IsEnabled = false;
					gameR.GetComponent<dfButton>().Text = string.Empty;
				}
				if (gameR.name == "iconCoin") {
					gameR.GetComponent<dfSprite>().ZOrder = 6;
					gameR.GetComponent<dfSprite>().SpriteName = "none";
				}
			}
			yield return new WaitForSeconds(2f);
			GameObject.Find("sovang").GetComponent<CoinLabelScrip>().AddCoin(listAchievement[type-1][stateDistance[type-1]].coin,toado);
			if(GoogleAnalytics.instance){
				GoogleAnalytics.instance.LogScreen("Get achievement " +listAchievement[type-1][stateDistance[type-1]].name); 
			}
			stateDistance[type-1]++;
		}else{
			// Earlier tier: the index advances before the wait, so the row already shows the next
			// tier, and the reward paid two seconds later reads index minus one. Example: claiming
			// RUN tier 0 pays 200 coins and then shows target 3000.
			stateDistance[type-1]++;
			target = (int)listAchievement[type-1][stateDistance[type-1]].target;
			checkFill = false;
			// Animate only when the new target is not yet met. Otherwise the bar is set directly
			// in the loop below, which tests !checkFill.
			if(current<target){
				checkFill = true;
				dich = current/(float)target;
			}
			foreach (Transform gameR in transform) {
				if (gameR.name == "chitieu"){
					gameR.GetComponent<dfLabel>().Text = current + "/" + target;
				}
				if (gameR.name == "tiendo" && !checkFill){
					gameR.GetComponent<dfSprite>().FillAmount = current/(float)target;
				}
				if (gameR.name == "iconCoin") {
					gameR.GetComponent<dfSprite>().ZOrder = 6;
					if(current<target || getAchi){
						gameR.GetComponent<dfSprite>().Color = new Color32(80, 80, 80, 255);}
				}
				if (gameR.name == "Get"){
					if(current<target || getAchi){
						gameR.GetComponent<dfButton>().IsEnabled = false;}
					gameR.GetComponent<dfButton>().Text = listAchievement[type-1][stateDistance[type-1]].coin + "";
				}
				if (gameR.name == "Name"){
					gameR.GetComponent<dfLabel>().Text = listAchievement[type-1][stateDistance[type-1]].name;
				}
				if (gameR.name == "info"){
					gameR.GetComponent<dfLabel>().Text = listAchievement[type-1][stateDistance[type-1]].info;
				}
			}
			yield return new WaitForSeconds(2f);
			GameObject.Find("sovang").GetComponent<CoinLabelScrip>().AddCoin(listAchievement[type-1][stateDistance[type-1]-1].coin,toado);
			yield return new WaitForSeconds(1f);
			// Three seconds after the claim, getAchi is cleared. The button is re-enabled and the
			// icon brightened only if the next tier is already reached.
			getAchi = false;
			foreach (Transform gameR in transform) {
				if (gameR.name == "Get" && current>=target){
					gameR.GetComponent<dfButton>().IsEnabled = true;
				}
				if (gameR.name == "iconCoin") {
					gameR.GetComponent<dfSprite>().ZOrder = 6;
					if(current >= target)
						gameR.GetComponent<dfSprite>().Color = new Color32(255, 255, 255, 255);
				}
			}
		
		}
		// Runs on every path, after the waits, so MotoState sees a new index only once the
		// coroutine has finished.
		for(int i=0;i<7;i++)
			MotoState.stateDistance[i] = stateDistance[i];
	}
}

/// <summary>
/// One step of an achievement track. type, current and flag are given by CreatAchievement but
/// nothing reads them back.
/// </summary>
public class AchievementObject {
	public string name;
	public string info;
	public float target;//diem can dat
	public int coin;//so vang thuong
	
	public AchievementObject(int type, string name, string info, float current, float target, int coin, bool flag){
		this.name = name;
		this.info = info;
		this.target = target;
		this.coin = coin;
	}
}

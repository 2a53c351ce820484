// Stand-in for the Daikon Forge GUI: the controls hold plain values that the game's scripts set
// and read; nothing is drawn.
using UnityEngine;

public class dfControl : MonoBehaviour {
	public bool IsEnabled { get; set; } = true;
	public int ZOrder { get; set; }
	public Color32 Color { get; set; } = new Color32(255, 255, 255, 255);
	public Vector3 RelativePosition { get; set; }
}

public class dfButton : dfControl {
	public string Text { get; set; }
}

public class dfLabel : dfControl {
	public string Text { get; set; }
}

public class dfSprite : dfControl {
	public string SpriteName { get; set; }
	public float FillAmount { get; set; } = 1f;
}

public class dfMouseEventArgs {
}

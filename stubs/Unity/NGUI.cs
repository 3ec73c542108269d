// Stand-in for the NGUI plug-in: the widgets' fields that the scripts use, and a button's click.
using System;
using UnityEngine;

public class UILabel : Behaviour {
	public string text = string.Empty;
	public Color color = Color.white;
}

public class UISprite : Behaviour {
	public string spriteName;
}

public class UIButton : Behaviour {
	public string normalSprite;
	// What the editor wires to the button's click.
	public Action onClick;
}

public class UIAtlas : MonoBehaviour {
}

// Slides its object to target once enabled, in one step.
public class SpringPosition : MonoBehaviour {
	public Vector3 target;

	void Update () {
		transform.localPosition = target;
		enabled = false;
	}
}

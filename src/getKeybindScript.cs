/*
 * Shows, in upper case, the key bound at keybindIndex in the Keybindings asset loaded from
 * Resources. It refreshes every frame, so a rebind shows at once.
 */
using UnityEngine;
using TMPro;

public class getKeybindScript : MonoBehaviour
{
	Keybindings keybinds;
	public int keybindIndex;
	string lastKey;
	TextMeshProUGUI t;

	void Start()
	{
		keybinds = Resources.Load<Keybindings>("Keybindings");
		t = GetComponent<TextMeshProUGUI>();
		t.text = keybinds.keybindingChecks[keybindIndex].keyCode.ToString().ToUpper();
	}

	void Update()
	{
		t.text = keybinds.keybindingChecks[keybindIndex].keyCode.ToString().ToUpper();
	}
}

/*
 * Marks a prop that can be destroyed by an explosion. Interacting with it shows a localized hint,
 * and an explosion removes it from the scene. The language string in progressManager.instance
 * picks which fixed title and message go to GameManagement.UtilityScript.ContextPopup. OnExplosion
 * is the IExplodable hook and destroys this GameObject.
 */
using UnityEngine;

public class explosiveItemScript : MonoBehaviour, IInteractive, ICrosshair, IExplodable
{
	public void Interact()
	{
		// The match is an exact, case-sensitive string comparison, and there is no default case. A
		// language value not listed below shows no popup at all.
		switch (progressManager.instance.language)
		{			
			case "English":
			    GameManagement.UtilityScript.ContextPopup("Burger Bombs", "This looks explosive, maybe there's some old Burger Bombs around?");
			    break;

			case "Russian":
			    GameManagement.UtilityScript.ContextPopup("Бургерные бомбы", "Может взорваться. Возможно, где-то поблизости старые бургерные бомбы.");			    
			    break;

			case "Spanish":
			    GameManagement.UtilityScript.ContextPopup("Bomburguesas", "Parece que esto explota... A lo mejor hay algunas bomburguesas viejas por ahí.");				
			    break;

			case "Portuguese":
			    GameManagement.UtilityScript.ContextPopup("Bombas de hambúrguer", "Parece explosivo, talvez haja alguma bomba de hambúrguer por aí");				
			    break;

			case "French":
			    GameManagement.UtilityScript.ContextPopup("Bombes burgers", "Ça a l'air dangereux, il y a peut-être d'autres bombes burgers alentour");
			    break;
				
			case "Italian":
			    GameManagement.UtilityScript.ContextPopup("Bombe hamburger", "Sembra esplosivo, forse ci sono delle vecchie bombe hamburger in giro");
			    break;
				
			case "German":
			    GameManagement.UtilityScript.ContextPopup("Burger-Bomben", "Das sieht explosiv aus. Vielleicht liegen hier ein paar alte Burger-Bomben herum.");
			    break;
				
			case "Polish":
			    GameManagement.UtilityScript.ContextPopup("Burgerowe bomby", "Wygląda wybuchowo, może gdzieś w pobliżu znajdą się stare burgerowe bomby.");
			    break;
				
			case "Turkish":
			    GameManagement.UtilityScript.ContextPopup("Burger Bombaları", "Bu patlayıcı görünüyor, belki de çevrede bazı eski burger bombaları vardır");
			    break;
				
			case "Simplified Chinese":
			    GameManagement.UtilityScript.ContextPopup("汉堡炸弹", "看上去会爆炸，说不定附近有老旧的汉堡炸弹");
			    break;
				
			case "Traditional Chinese":
			    GameManagement.UtilityScript.ContextPopup("漢堡炸彈", "看起來會爆炸，也許附近有些老舊的漢堡炸彈");
			    break;
				
			case "Korean":
			    GameManagement.UtilityScript.ContextPopup("버거 폭탄", "건드리면 터질 것 같습니다. 주변에 오래된 버거 폭탄이 조금 있을지도 모릅니다.");
			    break;
				
			case "Japanese":
			    GameManagement.UtilityScript.ContextPopup("バーガーボム", "爆発しそうです。他にも古い爆弾が周囲にあるかもしれません");
			    break;
		}
	}

	/// <summary>
	/// Destroy takes effect at the end of the current frame, so other code on this object can still
	/// run until then.
	/// </summary>
	public void OnExplosion()
	{
		Destroy(gameObject);
	}
}

/*
 * Represents an obstacle that cannot be pushed but can be blown up, and remembers across sessions
 * that it was destroyed. Interact only shows a localized hint picked by the current language.
 * OnExplosion saves a flag under playerprefId in FileBasedPrefs, plays the explosion effect, hides
 * the mirror object and destroys itself. Start reads the same key, so on a later load the obstacle
 * and mirror are gone before play begins.
 */
using UnityEngine;

public class explosiveTruckScript : MonoBehaviour, IInteractive,IExplodable, ICrosshair
{
	/// <summary>
	/// Persistence key for this obstacle. Two trucks sharing one value would both be cleared once
	/// either of them explodes.
	/// </summary>
	public string playerprefId;
	 [SerializeField] GameObject mirror;
	 [SerializeField] GameObject explosion;

	public void Interact()
	{
		switch (progressManager.instance.language)
		{
			case "English":
			    GameManagement.UtilityScript.ContextPopup("Explosive Clearing", "It can't be moved, but maybe it can be blown up?");
			    break;
			case "Russian":
			    GameManagement.UtilityScript.ContextPopup("Уборка взрывчаткой", "Сдвинуть с места не получается. А взорвать нельзя?");			    
			    break;
			case "Spanish":
			    GameManagement.UtilityScript.ContextPopup("Eliminación de obstáculos", "No se puede mover, pero quizá se pueda hacer explotar...");				
			    break;
			case "Portuguese":
			    GameManagement.UtilityScript.ContextPopup("Remoção de explosivo", "Não pode ser movido, talvez possa ser explodido?");				
			    break;
			case "French":
			    GameManagement.UtilityScript.ContextPopup("Nettoyage d'explosifs", "Si tu ne peux pas le déplacer, tu peux peut-être le faire sauter\u00A0?");
			    break;
			case "Italian":
			    GameManagement.UtilityScript.ContextPopup("Pulizia esplosiva", "Non si può spostare, ma forse lo si può far saltare in aria");
			    break;
			case "German":
			    GameManagement.UtilityScript.ContextPopup("Sprengen", "Was sich nicht bewegen lässt, kann bestimmt gesprengt werden, oder?");
			    break;
			case "Polish":
			    GameManagement.UtilityScript.ContextPopup("Wybuchowe przenosiny", "Skoro nie można jej przesunąć, może da radę ją wysadzić?");
			    break;
			case "Turkish":
			    GameManagement.UtilityScript.ContextPopup("Patlayıcı Temizleme", "Kaldırılamıyor, acaba havaya uçurulabilir mi?");
			    break;
			case "Simplified Chinese":
			    GameManagement.UtilityScript.ContextPopup("炸弹开路", "推是推不动了，但说不定能炸开？");
			    break;
			case "Traditional Chinese":
			    GameManagement.UtilityScript.ContextPopup("炸彈清除", "不能移動，否則可能會爆炸？");
			    break;
			case "Korean":
			    GameManagement.UtilityScript.ContextPopup("폭발적인 해결책", "움직일 수 없다면 터뜨리면 되지 않을까요?");
			    break;
			case "Japanese":
			    GameManagement.UtilityScript.ContextPopup("爆弾処理", "移動できません。代わりに爆破できるかも？");
			    break;
		}
	}

	public void OnExplosion()
	{
		// The flag is written before the visual steps, so the cleared state is stored even if one
		// of the following calls throws.
		FileBasedPrefs.SetInt(playerprefId, 1);
		explosion.GetComponent<ParticleSystem>().Play();
		// Detaching the effect keeps it alive to finish playing after Destroy below removes the
		// truck and its children.
		explosion.transform.parent = null;
		mirror.SetActive(false);
		Destroy(gameObject);
	}

	void Start()
	{
		if (FileBasedPrefs.GetInt(playerprefId, 0) == 1)
		{
			// Gives the same end state as OnExplosion but without the effect, because the
			// explosion already happened in an earlier session.
			mirror.SetActive(false);
			Destroy(gameObject);
		}
	}
}

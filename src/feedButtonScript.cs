/*
 * Lets the player ring a bell that sends Charlie to eat, but only once his bowl is full. Interact
 * reads charlieFoodBowlTrigger.instance.fullBowl. When it is set, the bell plays the child audio
 * source, switches evilCharlieAI to its seekfood behaviour and removes the object named Cage Nav
 * Blocker. Otherwise it shows a localized hint telling the player to fill the bowl. Start must run
 * before Interact so that source is assigned.
 */
using UnityEngine;

public class feedButtonScript : MonoBehaviour, IInteractive, ICrosshair
{
	AudioSource source;

	public void Interact()
	{
		// Nothing here limits this branch to one press. Each press with a full bowl replays the
		// sound and sends seekfood again.
		if (charlieFoodBowlTrigger.instance.fullBowl == true) {
			source.Play();
			evilCharlieAI.instance.SwitchBehavior(evilCharlieAI.Behaviors.seekfood);
			// The blocker is looked up by its exact scene name, so renaming that object in the
			// scene stops this line from finding it.
			Destroy(GameObject.Find("Cage Nav Blocker"));
		}
		else
		{
			// A language not listed below shows no hint.
			switch (progressManager.instance.language)
			{
				case "English":
				    GameManagement.UtilityScript.ContextPopup("Dinner Bell", "Maybe this calls Charlie? Make sure he has food in his bowl!");
				    break;
				
				case "Russian":
				    GameManagement.UtilityScript.ContextPopup("Звонок к обеду", "А нельзя ли так вызвать Чарли? Убедитесь в том, что у него в миске есть еда.");				   
				    break;

				case "Spanish":
				    GameManagement.UtilityScript.ContextPopup("Campanita de la cena", "Quizá haga venir a Charlie. Asegúrate de que tenga suficiente comida en el plato.");				   
				    break;

				case "Portuguese": 
				    GameManagement.UtilityScript.ContextPopup("Sineta de jantar", "Será que isso convoca o Charlie? Confira se ele tem comida suficiente no pote dele");				    
				    break;

				case "French":
				    GameManagement.UtilityScript.ContextPopup("Cloche", "Peut-être qu'elle appelle Charlie\u00A0? Assure-toi qu'il a bien à manger dans son bol");
				    break;
				
				case "Italian":
				    GameManagement.UtilityScript.ContextPopup("Campanella", "Forse questa richiama Charlie. Assicurati che abbia del cibo nella sua ciotola");
				    break;
				
				case "German":
				    GameManagement.UtilityScript.ContextPopup("Essensglocke", "Ob man hiermit wohl Charlie rufen kann? Stelle sicher, dass er Fressen in seiner Schüssel hat.");
				    break;
				
				case "Polish":
				    GameManagement.UtilityScript.ContextPopup("Dzwonek na posiłek", "Może przywołuje Charliego? Dopilnuj, żeby w jego misce było jedzenie.");
				    break;
				
				case "Turkish":
				    GameManagement.UtilityScript.ContextPopup("Akşam Yemeği Zili", "Belki de bu Charlie’yi çağırıyor? Kasesinde yemeği olduğundan emin ol");
				    break;
				
				case "Simplified Chinese":
				    GameManagement.UtilityScript.ContextPopup("吃饭铃", "也许查理会来？先确保碗里装满食物");
				    break;
				
				case "Traditional Chinese":
				    GameManagement.UtilityScript.ContextPopup("用餐鈴", "或許它叫做查理？確定它的碗裡有食物");
				    break;
				
				case "Korean":
				    GameManagement.UtilityScript.ContextPopup("저녁 종", "이걸 울리면 Charlie가 오지 않을까요? 밥그릇에 음식이 있는지 확인하세요.");
				    break;
				
				case "Japanese":
				    GameManagement.UtilityScript.ContextPopup("呼び鈴", "もしかたらチャーリーを呼べるかも？彼用の食べ物の用意をお忘れなく！");
				    break;
			}
		
		}
	}

	void Start()
	{
		// Searches this object first and then its children, and keeps the first AudioSource it
		// finds.
		source = GetComponentInChildren<AudioSource>();
	}

	void Update()
	{
	}
}

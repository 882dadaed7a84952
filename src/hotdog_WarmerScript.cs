/*
 * Heats hotdogs that touch this surface. On contact, if isHot is set, the touching object's
 * hotdogScript has cooking turned on, and leaving contact turns it off again. When isHot is clear,
 * any object touching the surface, hotdog or not, raises a localized reminder popup instead.
 */
using UnityEngine;

public class hotdog_WarmerScript : MonoBehaviour{
	/// <summary>
	/// Checked only when contact starts, so turning it on later does not start cooking for a hotdog
	/// already resting here.
	/// </summary>
	public bool isHot;
	
    // Start is called before the first frame update
    void Start(){
	    
    }

    // Update is called once per frame
    void Update(){
	    
    }

    private void OnCollisionEnter(Collision c){
	    if (isHot){
		    hotdogScript hotdog = c.transform.GetComponent<hotdogScript>();
		    if (hotdog != null){
			    hotdog.cooking = true;
		    }
	    }
	    else{
		    // The popup text is picked by the saved language name; a name not listed here shows
		    // nothing.
		    switch (progressManager.instance.language){
			    case "English":
				    GameManagement.UtilityScript.ContextPopup("Appliance Control", "You need to turn the appliances on");
				    break;
			    case "Spanish":
				    GameManagement.UtilityScript.ContextPopup("Control de máquinas",
					    "Tienes que encender las máquinas. Hazlo con el botón amarillo que hay junto al reloj.");
				    break;
			    case "Portuguese":
				    GameManagement.UtilityScript.ContextPopup("Controle de aparelhos", "Você precisa ligar os aparelhos (Appliances)!");
				    break;
			    case "Russian":
				    GameManagement.UtilityScript.ContextPopup("Управление приборами", "Нужно включить приборы!");
				    break;
			    case "French":
				    GameManagement.UtilityScript.ContextPopup("Allumage des appareils", "Tu dois allumer les appareils\u00A0!");
				    break;
			    case "Turkish":
				    GameManagement.UtilityScript.ContextPopup("Elektrikli Aletler Kontrolü", "Elektrikli aletleri çalıştırman gerek!");
				    break;
			    case "Simplified Chinese":
				    GameManagement.UtilityScript.ContextPopup("电器操作", "你需要打开电器设备！");
				    break;
			    case "Traditional Chinese":
				    GameManagement.UtilityScript.ContextPopup("電器控制", "你需要啟動電器！");
				    break;
			    case "Korean":
				    GameManagement.UtilityScript.ContextPopup("기기 제어", "기기를 켜야 합니다!");
				    break;
			    case "Japanese":
				    GameManagement.UtilityScript.ContextPopup("主電源コントロール", "主電源をオンにする必要があります！");
				    break;
			    case "Italian":
				    GameManagement.UtilityScript.ContextPopup("Controllo attrezzature", "Devi accendere le attrezzature!");
				    break;
			    case "German":
				    GameManagement.UtilityScript.ContextPopup("Geräteschalter (Appliances)", "Du musst die Geräte einschalten!");
				    break;
			    case "Polish":
				    GameManagement.UtilityScript.ContextPopup("Sterowanie urządzeniami", "Musisz włączyć urządzenia!");
				    break;
		    }
	    }
    }

	/// <summary>
	/// Clears cooking whether or not isHot is set, so a hotdog lifted off stops cooking. cookLevel
	/// is kept, so putting the hotdog back resumes from the same amount.
	/// </summary>
	private void OnCollisionExit(Collision c) {
		hotdogScript hotdog = c.transform.GetComponent<hotdogScript>();
		if (hotdog != null){
			hotdog.cooking = false;
		}
	}
}

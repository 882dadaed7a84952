/*
 * Shows a localized clock-out reminder each time an object named exactly "Main Character" enters
 * this trigger. It reads no clock state, so it fires on every entry while the component and its
 * trigger collider are active, whether or not the player has clocked in.
 */
using UnityEngine;

public class timeclockReminder : MonoBehaviour
{
    void OnTriggerEnter(Collider other){
        // The match is by exact object name, so a renamed player object never triggers the
        // reminder.
        if(other.transform.name == "Main Character")
        {
            {
				// The text is chosen by progressManager.instance.language; a language with no case
				// here shows no popup.
				switch (progressManager.instance.language){
					case "English": GameManagement.UtilityScript.ContextPopup("Time Clock", "You need to clock out before you leave!"); break;
					case "Spanish": GameManagement.UtilityScript.ContextPopup("Reloj de fichar", "Tienes que fichar antes de irte."); break;
					case "Portuguese": GameManagement.UtilityScript.ContextPopup("Relógio-ponto", "Você precisa bater o ponto antes de sair!"); break;
					case "Russian": GameManagement.UtilityScript.ContextPopup("Таймер", "Нужно отметиться перед уходом!"); break;
					case "French": GameManagement.UtilityScript.ContextPopup("Pointeuse", "Tu dois pointer avant de partir"); break;
					case "Turkish": GameManagement.UtilityScript.ContextPopup("Kontrol Saati", "Ayrılmadan önce işten gitme saatini kaydetmen gerek!"); break;
					case "Simplified Chinese": GameManagement.UtilityScript.ContextPopup("打卡钟", "离开前不要忘记打卡！"); break;
					case "Traditional Chinese": GameManagement.UtilityScript.ContextPopup("時鐘", "你需要打卡完成才能離開！"); break;
					case "Korean": GameManagement.UtilityScript.ContextPopup("출퇴근 기록기", "떠나기 전에 출퇴근 기록기로 퇴근해야 합니다!"); break;
					case "Japanese": GameManagement.UtilityScript.ContextPopup("タイムカード", "退勤前にタイムカードを押してください！"); break;
					case "Italian": GameManagement.UtilityScript.ContextPopup("Marcatempo", "Devi timbrare il cartellino prima di andare via!"); break;
					case "German": GameManagement.UtilityScript.ContextPopup("Stempeluhr", "Du musst dich ausstempeln, bevor du gehst!"); break;
					case "Polish": GameManagement.UtilityScript.ContextPopup("Zegar kontrolny", "Przed wyjściem musisz odbić kartę!"); break;
				}
            }
        }
    }
}

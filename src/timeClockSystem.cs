/*
 * Gates clocking in and out on one shared flag, hasClockedIn, checked against
 * progressManager.instance.hasWorked, which this class reads but never writes. UseClock clocks in
 * only when not yet clocked in and hasWorked is 0. ClockOut clocks out only when clocked in and
 * hasWorked is 1, and then clears the duty board. Both changes fire the same "Clock" animator
 * trigger and play the same audio, and they switch timeClockBlocker in opposite directions.
 * Refused cases pass a localized title and message to ContextPopup, chosen by
 * progressManager.instance.language; a language matching no case shows nothing.
 */
using UnityEngine;

public class timeClockSystem : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to whichever clock wakes last, so other scripts reach the clock through it.
    /// </summary>
    public static timeClockSystem instance;
    Animator anim;

    bool isBeingUsed;

    /// <summary>
    /// Public, so it can be preset in the Inspector, and it is the only state that tells UseClock
    /// and ClockOut which way the clock stands.
    /// </summary>
    [Header("General Information")]
    public bool hasClockedIn;

    //components
    [SerializeField] GameObject timeClockBlocker;

    [Header("Audio References")]
    AudioSource timeClockSource;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // anim and timeClockSource are only looked up here, so UseClock or ClockOut called before
        // this object's Start finds them unassigned. GetComponentInChildren also searches this
        // object itself and returns the first AudioSource found.
        anim = GetComponent<Animator>();
        timeClockSource = GetComponentInChildren<AudioSource>();
    }

    public void UseClock()
    {
        if (hasClockedIn == false)
        {
            // Only 0 allows clocking in; any other hasWorked value, not just 1, gives the
            // already-worked popup.
            if (progressManager.instance.hasWorked == 0)
            {
                // The flag is set before the effects, so any later call, even in the same frame,
                // falls through to the already-clocked-in popup.
                hasClockedIn = true;
                timeClockSource.Play();
                anim.SetTrigger("Clock");
                // The blocker stays active for the whole shift, and only a successful ClockOut
                // switches it off again.
                timeClockBlocker.SetActive(true);
            }
            else
            {
                //Translation
				switch (progressManager.instance.language){
					case "English": GameManagement.UtilityScript.ContextPopup("Time Clock", "You already worked today, go home!"); break;
					case "Spanish": GameManagement.UtilityScript.ContextPopup("Reloj de fichar", "Hoy ya has trabajado; ¡vete a casa!"); break;
					case "Portuguese": GameManagement.UtilityScript.ContextPopup("Relógio-ponto", "Você já trabalhou por hoje, vá para casa!"); break;
					case "Russian": GameManagement.UtilityScript.ContextPopup("Таймер", "Сегодня вы уже поработали, идите домой!"); break;
					case "French": GameManagement.UtilityScript.ContextPopup("Pointeuse", "Tu as déjà travaillé aujourd'hui, rentre chez toi"); break;
					case "Turkish": GameManagement.UtilityScript.ContextPopup("Kontrol Saati", "Bugün zaten çalıştın, eve git!"); break;
					case "Simplified Chinese": GameManagement.UtilityScript.ContextPopup("打卡钟", "今天的工作已经结束了，回家吧!"); break;
					case "Traditional Chinese": GameManagement.UtilityScript.ContextPopup("時鐘", "你今天已經下班了，回家吧！"); break;
					case "Korean": GameManagement.UtilityScript.ContextPopup("출퇴근 기록기", "오늘은 이미 일을 했습니다. 집에 가세요!"); break;
					case "Japanese": GameManagement.UtilityScript.ContextPopup("タイムカード", "今日はこれでおしまい、お家に帰ろう"); break;
					case "Italian": GameManagement.UtilityScript.ContextPopup("Marcatempo", "Hai già lavorato oggi, vai a casa!"); break;
					case "German": GameManagement.UtilityScript.ContextPopup("Stempeluhr", "Genug gearbeitet für heute. Geh nach Hause!"); break;
					case "Polish": GameManagement.UtilityScript.ContextPopup("Zegar kontrolny", "Twój dzień pracy minął, idź do domu!"); break;
				}
            }
        }
        else
        {
            //Translation
				switch (progressManager.instance.language){
					// Shown for every hasWorked value while clocked in; UseClock never clocks out.
					case "English": GameManagement.UtilityScript.ContextPopup("Time Clock", "You're already clocked in, turn on the Open Sign"); break;
					case "Spanish": GameManagement.UtilityScript.ContextPopup("Reloj de fichar", "Ya has fichado. Ahora enciende el cartel de la entrada."); break;
					case "Portuguese": GameManagement.UtilityScript.ContextPopup("Relógio-ponto", "Você já bateu o ponto, vire a placa 'Aberto'"); break;
					case "Russian": GameManagement.UtilityScript.ContextPopup("Таймер", "Вы уже отметились, зажгите вывеску «Открыто»."); break;
					case "French": GameManagement.UtilityScript.ContextPopup("Pointeuse", "Tu as déjà pointé, retourne la pancarte sur Ouvert"); break;
					case "Turkish": GameManagement.UtilityScript.ContextPopup("Kontrol Saati", "Zaten işe gelme saatini kaydettin, Açık Tabelasını çevir"); break;
					case "Simplified Chinese": GameManagement.UtilityScript.ContextPopup("打卡钟", "你已经打过卡了，打开招牌灯吧"); break;
					case "Traditional Chinese": GameManagement.UtilityScript.ContextPopup("時鐘", "你已經打卡了，打開營業招牌吧"); break;
					case "Korean": GameManagement.UtilityScript.ContextPopup("출퇴근 기록기", "이미 출근했습니다. 영업 중 간판을 켜세요."); break;
					case "Japanese": GameManagement.UtilityScript.ContextPopup("タイムカード", "タイムカードは既に押しました、開店サインを出してください"); break;
					case "Italian": GameManagement.UtilityScript.ContextPopup("Marcatempo", "Sei hai già timbrato, attiva l'insegna Aperto"); break;
					case "German": GameManagement.UtilityScript.ContextPopup("Stempeluhr", "Du hast dich bereits eingestempelt. Schalte das „OPEN“-Schild ein."); break;
					case "Polish": GameManagement.UtilityScript.ContextPopup("Zegar kontrolny", "Karta została już odbita, włącz neon „Otwarte”."); break;
				}
        }
    }

    public void ClockOut()
    {
        if (hasClockedIn == true)
        {
            // While clocked in with hasWorked other than 1, ClockOut returns silently, with no
            // popup and no state change.
            if (progressManager.instance.hasWorked == 1)
            {
                hasClockedIn = false;
                anim.SetTrigger("Clock");
                timeClockSource.Play();
                timeClockBlocker.SetActive(false);
                // Runs last, after the clock state, animation, sound and blocker are already
                // reset.
                dutyManagerScript.instance.ClearBoard();
            }
        }
        else
        {
            //Translation
				switch (progressManager.instance.language){
					// Reached only when not clocked in, and uses the same text as UseClock's
					// refusal when hasWorked is not 0.
					case "English": GameManagement.UtilityScript.ContextPopup("Time Clock", "You already worked today, go home!"); break;
					case "Spanish": GameManagement.UtilityScript.ContextPopup("Reloj de fichar", "Hoy ya has trabajado; ¡vete a casa!"); break;
					case "Portuguese": GameManagement.UtilityScript.ContextPopup("Relógio-ponto", "Você já trabalhou por hoje, vá para casa!"); break;
					case "Russian": GameManagement.UtilityScript.ContextPopup("Таймер", "Сегодня вы уже поработали, идите домой!"); break;
					case "French": GameManagement.UtilityScript.ContextPopup("Pointeuse", "Tu as déjà travaillé aujourd'hui, rentre chez toi"); break;
					case "Turkish": GameManagement.UtilityScript.ContextPopup("Kontrol Saati", "Bugün zaten çalıştın, eve git!"); break;
					case "Simplified Chinese": GameManagement.UtilityScript.ContextPopup("打卡钟", "今天的工作已经结束了，回家吧!"); break;
					case "Traditional Chinese": GameManagement.UtilityScript.ContextPopup("時鐘", "你今天已經下班了，回家吧！"); break;
					case "Korean": GameManagement.UtilityScript.ContextPopup("출퇴근 기록기", "오늘은 이미 일을 했습니다. 집에 가세요!"); break;
					case "Japanese": GameManagement.UtilityScript.ContextPopup("タイムカード", "今日はこれでおしまい、お家に帰ろう"); break;
					case "Italian": GameManagement.UtilityScript.ContextPopup("Marcatempo", "Hai già lavorato oggi, vai a casa!"); break;
					case "German": GameManagement.UtilityScript.ContextPopup("Stempeluhr", "Genug gearbeitet für heute. Geh nach Hause!"); break;
					case "Polish": GameManagement.UtilityScript.ContextPopup("Zegar kontrolny", "Twój dzień pracy minął, idź do domu!"); break;
				}
        }
            
    }
}

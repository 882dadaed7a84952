/*
 * Runs a hot-dog assembly mat that accepts a bun and then a cooked hot dog when they collide with
 * it, glides each into place, and later packs both into one finished item. OnCollisionEnter checks
 * what touched the mat by object name and either shows a popup in the current language or takes
 * the object over as the current bun or dog. Taking an object over sets isLerp, which Update uses
 * to slide that object onto its anchor for 0.45 seconds. When the bun's slide ends, readyForDog
 * opens the dog step. FinishOrder merges the two pieces and clears all state for the next order.
 */
using UnityEngine;

/// <summary>
/// Each order goes through the same states in order: empty, bun placed, bun settled and
/// readyForDog, dog placed, then FinishOrder, which returns to empty. Each state is kept in the
/// public flags below.
/// </summary>
public class hotdogAssemblyScript : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it points at the last mat to wake; code elsewhere reaches the mat through
    /// it.
    /// </summary>
    public static hotdogAssemblyScript instance;

    /// <summary>
    /// Set when a bun is taken over and cleared only by FinishOrder; it stops a second bun being
    /// accepted.
    /// </summary>
    public bool hasBun;
    /// <summary>
    /// Together with hasBun this picks which object Update moves: bun only moves the bun, bun and
    /// dog moves the dog.
    /// </summary>
    public bool hasDog;

    /// <summary>
    /// The bun on the mat, or null when there is none. FinishOrder runs only when both this and
    /// currentDog are set.
    /// </summary>
    public GameObject currentBun;
    public GameObject currentDog;
    /// <summary>
    /// Anchor transforms whose position and rotation the bun and dog glide toward.
    /// </summary>
    [SerializeField] GameObject bunPosition;
    [SerializeField] GameObject dogPosition;

    /// <summary>
    /// Becomes true only when a slide ends with no dog yet, which means after the bun has settled.
    /// Until then, any hot dog that touches the mat gets the bun-first popup.
    /// </summary>
    public bool readyForDog;

    /// <summary>
    /// True while a taken-over item is still sliding toward its anchor.
    /// </summary>
    bool isLerp;
    /// <summary>
    /// Seconds left in the current slide. It counts down from 0.45 and is put back to 0.45 when a
    /// slide ends and in FinishOrder, so every slide lasts the same time.
    /// </summary>
    float lerpTimer;

    /// <summary>
    /// Read only by FinishOrder to add name suffixes, then cleared. Nothing in this class sets them
    /// to true.
    /// </summary>
    public bool hasKetchup;
    public bool hasMustard;

    /// <summary>
    /// Awake runs before any Start, so other scripts can use instance from their own Start.
    /// </summary>
    private void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        // The first slide gets the same 0.45 second length as later ones.
        lerpTimer = 0.45f;
    }

    // Update is called once per frame
    void Update()
    {
        // Nothing moves unless a bun or dog was just taken over; otherwise each frame does
        // nothing.
        if (isLerp == true)
        {
            // The bun slides only before any dog exists. Once a dog is accepted, this branch stops
            // and the dog branch below takes over.
            if(hasBun == true && hasDog == false)
            {
                // Slerp with t = deltaTime * 10 covers a share of the remaining gap each frame,
                // not a fixed distance. At 60 fps t is about 0.167, so after about 27 frames (0.45
                // s) roughly (5/6)^27 ≈ 0.7% of the gap is left. At very low frame rates t can
                // reach 1 or more, and the item snaps straight onto the anchor.
                currentBun.transform.position = Vector3.Slerp(currentBun.transform.position, bunPosition.transform.position, Time.deltaTime * 10f);
                currentBun.transform.rotation = Quaternion.Slerp(currentBun.transform.rotation, bunPosition.transform.rotation, Time.deltaTime * 10f);
            }

            // The dog can only be accepted after readyForDog, which needs a settled bun. Because
            // of that, this branch never runs while the bun is still sliding.
            if(hasBun == true && hasDog == true)
            {
                currentDog.transform.position = Vector3.Slerp(currentDog.transform.position, dogPosition.transform.position, Time.deltaTime * 10f);
                currentDog.transform.rotation = Quaternion.Slerp(currentDog.transform.rotation, dogPosition.transform.rotation, Time.deltaTime * 10f);
            }

            // Counts down real frame time, so a slide lasts 0.45 s at any frame rate even though
            // the Slerp step size changes.
            lerpTimer -= Time.deltaTime;
            if(lerpTimer <= 0)
            {
                // When the slide stops, whatever is left of the gap stays; the item is not snapped
                // exactly onto the anchor.
                isLerp = false;
                lerpTimer = 0.45f;

                // The end of the bun slide is the only moment the dog step opens. The end of the
                // dog slide leaves readyForDog as it was.
                if(hasDog == false)
                {
                    readyForDog = true;
                }
            }
        }
    }

    /// <summary>
    /// Every object that touches the mat is sorted by its exact name, including the "(Clone)"
    /// suffix that spawned copies carry. For a bun or hot dog whose name doesn't match, nothing
    /// happens.
    /// </summary>
    void OnCollisionEnter(Collision other)
    {
        // A bottom bun only gets a warning popup. It is never taken over and no state changes.
        if(other.transform.name == "BottomBun(Clone)")
        {
            //This is to check the language the ContextPopups appears in, lol
            switch (progressManager.instance.language)
            {
                // The popups are chosen by the exact language string. There is no default case, so
                // a language not listed here shows no popup at all.
                case "English":
                    GameManagement.UtilityScript.ContextPopup("Sandwiches", "This assembly mat is for Happy-Dogs only!");
                    break;
                case "Spanish":
                    GameManagement.UtilityScript.ContextPopup("Sándwiches", "Aquí solo puedes preparar Perritos felices.");
                    break;
                case "Portuguese":
                    GameManagement.UtilityScript.ContextPopup("Sanduíches", "Esta estação de montagem é apenas para Happy-Dogs!");
                    break;
                case "Russian":
                    GameManagement.UtilityScript.ContextPopup("Сэндвичи", "Этот коврик предназначен только для сборки «Счастье-догов»!");
                    break;
                case "French":
                    GameManagement.UtilityScript.ContextPopup("Sandwichs", "Ce plan de travail est réservé pour les Happy-Dogs\u00A0!");
                    break;
                case "Turkish":
                    GameManagement.UtilityScript.ContextPopup("Sandviçler", "Bu birleşim altlığı yalnızca Happy-Dogs için!");
                    break;
                case "Simplified Chinese":
                    GameManagement.UtilityScript.ContextPopup("三明治", "此装配台仅限制作开心宝热狗！");
                    break;
                case "Traditional Chinese":
                    GameManagement.UtilityScript.ContextPopup("三明治", "此食材是Happy熱狗餐專用！");
                    break;
                case "Korean":
                    GameManagement.UtilityScript.ContextPopup("샌드위치", "해피도그 전용입니다!");
                    break;
                case "Japanese":
                    GameManagement.UtilityScript.ContextPopup("サンドイッチ", "このマットはHappyドッグ作成専用です");
                    break;
                case "Italian":
                    GameManagement.UtilityScript.ContextPopup("Sandwich", "Questo tappetino è solo per Happy-Dog!");
                    break;
                case "German":
                    GameManagement.UtilityScript.ContextPopup("Sandwiches", "Auf dieser Unterlage werden nur Happy-Dogs angerichtet.");
                    break;
                case "Polish":
                    GameManagement.UtilityScript.ContextPopup("Kanapki", "Ta mata robocza jest przeznaczona tylko do Happy-Dogów!");
                    break;
            }
        }
        else
        {
            // A bun is considered only while no current bun is held. Once one is taken over, later
            // buns that touch the mat are ignored without any popup.
            if (currentBun == null)
            {
                if (other.transform.name == "Hotdog Bun(Clone)" || other.transform.name == "Hotdog Bun")
                {
                    // This popup shows only when hasBun is set while currentBun is null. Either
                    // way the early return leaves the bun that touched the mat untouched.
                    if (hasBun == true)
                    {
                        switch (progressManager.instance.language)
                        {
                            case "English":
                                GameManagement.UtilityScript.ContextPopup("Happy-Dog Assembly", "You already have a bun!");
                                break;

                            case "Spanish":
                                GameManagement.UtilityScript.ContextPopup("Preparación de Perrito feliz", "Ya tienes el panecillo.");
                                break;

                            case "Portuguese":
                                GameManagement.UtilityScript.ContextPopup("Montagem de Happy-Dog", "Você já tem um pão");
                                break;

                            case "Russian":
                                GameManagement.UtilityScript.ContextPopup("Сборка «Счастье-дога»", "У вас уже есть булочка.");
                                break;

                            case "French":
                                GameManagement.UtilityScript.ContextPopup("Assemblage de Happy-Dog", "Tu as déjà un pain");
                                break;

                            case "Turkish":
                                GameManagement.UtilityScript.ContextPopup("Happy-Dog Birleşimi", "Zaten bir ekmeğin var");
                                break;
                            case "Simplified Chinese":
                                GameManagement.UtilityScript.ContextPopup("制作开心宝热狗", "已经放好面包了");
                                break;

                            case "Traditional Chinese":
                                GameManagement.UtilityScript.ContextPopup("製作Happy熱狗餐", "你已經有一個漢堡麵包了");
                                break;

                            case "Korean":
                                GameManagement.UtilityScript.ContextPopup("해피도그 조립", "이미 번이 있습니다.");
                                break;

                            case "Japanese":
                                GameManagement.UtilityScript.ContextPopup("Happyドッグの作成", "既にパンはあります");
                                break;

                            case "Italian":
                                GameManagement.UtilityScript.ContextPopup("Preparazione Happy-Dog", "Hai già un panino");
                                break;

                            case "German":
                                GameManagement.UtilityScript.ContextPopup("Happy-Dog anrichten", "Du hast schon ein Brötchen.");
                                break;

                            case "Polish":
                                GameManagement.UtilityScript.ContextPopup("Przygotowanie Happy-Doga", "Masz już bułkę.");
                                break;
                        }
                        // Returns before the bun is taken over, and also skips the hot-dog check
                        // below for this collision.
                        return;
                    }

                    // Taking an item over disables its box collider so it stops touching the mat
                    // and can't set off this handler again. It is also made kinematic with no
                    // gravity, so physics no longer moves it and only the Slerp in Update does.
                    Rigidbody otherRigidBody = other.transform.GetComponent<Rigidbody>();
                    other.transform.GetComponent<BoxCollider>().enabled = false;
                    otherRigidBody.isKinematic = true;
                    otherRigidBody.useGravity = false;

                    // Drops whatever tag the bun had before, so tag-based lookups no longer treat
                    // it as a loose ingredient.
                    other.transform.tag = "Untagged";
                    hasBun = true;
                    currentBun = other.transform.gameObject;
                    // Starts the slide. Update moves the bun because hasDog is still false.
                    isLerp = true;
                }
            }

            // This check runs even when the bun branch above ran for the same collision, but one
            // name can only match one branch.
            if (other.transform.name == "Hotdog(Clone)" || other.transform.name == "Hotdog")
            {
                // Order check: before a settled bun, every hot dog gets the bun-first popup and is
                // left as it is.
                if (readyForDog == true)
                {
                    // When a dog is already held, the else branch below shows a popup and the new
                    // hot dog is left alone.
                    if (hasDog == false)
                    {
                        // Read from the hot dog's own component. A burnt dog is turned away first,
                        // even if its cooked flag is also set.
                        hotdogScript currentScript = other.transform.GetComponent<hotdogScript>();

                        //If the Hotdog is burnt
                        if (currentScript.burnt == true)
                        {
                            switch (progressManager.instance.language)
                            {
                                case "English":
                                    GameManagement.UtilityScript.ContextPopup("Happy-Dog Assembly", "It's burnt! Gross!");
                                    break;

                                case "Spanish":
                                    GameManagement.UtilityScript.ContextPopup("Preparación de Perrito feliz", "¡Lo has quemado! ¡Qué asco!");
                                    break;

                                case "Portuguese":
                                    GameManagement.UtilityScript.ContextPopup("Montagem de Happy-Dog", "Queimou! Que horror!");
                                    break;

                                case "Russian":
                                    GameManagement.UtilityScript.ContextPopup("Сборка «Счастье-дога»", "Пригорел! Ну и гадость!");
                                    break;

                                case "French":
                                    GameManagement.UtilityScript.ContextPopup("Assemblage de Happy-Dog", "Tu l\'as brûlé\u00A0! C\'est un scandale\u00A0!");
                                    break;

                                case "Turkish":
                                    GameManagement.UtilityScript.ContextPopup("Happy-Dog Birleşimi", "Yanmış! Berbat!");
                                    break;

                                case "Simplified Chinese":
                                    GameManagement.UtilityScript.ContextPopup("制作开心宝热狗", "肉都焦了！这还怎么吃！");
                                    break;

                                case "Traditional Chinese":
                                    GameManagement.UtilityScript.ContextPopup("製作Happy熱狗餐", "燒焦了！超噁！");
                                    break;

                                case "Korean":
                                    GameManagement.UtilityScript.ContextPopup("해피도그 조립", "다 타버렸네요! 우웩!");
                                    break;

                                case "Japanese":
                                    GameManagement.UtilityScript.ContextPopup("Happyドッグの作成", "ゲッ、焦げてます！");
                                    break;

                                case "Italian":
                                    GameManagement.UtilityScript.ContextPopup("Preparazione Happy-Dog", "È bruciato! Che schifo!");
                                    break;

                                case "German":
                                    GameManagement.UtilityScript.ContextPopup("Happy-Dog anrichten", "Igitt, der ist verbrannt.");
                                    break;

                                case "Polish":
                                    GameManagement.UtilityScript.ContextPopup("Przygotowanie Happy-Doga", "Przypalił się! Ohyda!");
                                    break;
                            }
                        }
                        //If the Hotdog is undercooked
                        else if(currentScript.cooked == false)
                        {
                            // A dog that is not burnt and not cooked only gets a popup and stays
                            // where it is.
                            switch (progressManager.instance.language)
                            {
                                case "English":
                                    GameManagement.UtilityScript.ContextPopup("Happy-Dog Assembly", "It's not cooked!");
                                    break;

                                case "Spanish":
                                    GameManagement.UtilityScript.ContextPopup("Preparación de Perrito feliz", "¡Está cruda!");
                                    break;

                                case "Portuguese":
                                    GameManagement.UtilityScript.ContextPopup("Montagem de Happy-Dog", "Não está pronto!");
                                    break;

                                case "Russian":
                                    GameManagement.UtilityScript.ContextPopup("Сборка «Счастье-дога»", "Еще не приготовился!");
                                    break;

                                case "French":
                                    GameManagement.UtilityScript.ContextPopup("Assemblage de Happy-Dog", "Tu ne l\'as pas cuit\u00A0!");
                                    break;

                                case "Turkish":
                                    GameManagement.UtilityScript.ContextPopup("Happy-Dog Birleşimi", "Pişmemiş!");
                                    break;
                                    
                                case "Simplified Chinese":
                                    GameManagement.UtilityScript.ContextPopup("制作开心宝热狗", "还没熟！");
                                    break;

                                case "Traditional Chinese":
                                    GameManagement.UtilityScript.ContextPopup("製作Happy熱狗餐", "這還沒煮過！");
                                    break;

                                case "Korean":
                                    GameManagement.UtilityScript.ContextPopup("해피도그 조립", "우선 익혀야 합니다!");
                                    break;

                                case "Japanese":
                                    GameManagement.UtilityScript.ContextPopup("Happyドッグの作成", "まだ焼けていません");
                                    break;

                                case "Italian":
                                    GameManagement.UtilityScript.ContextPopup("Preparazione Happy-Dog", "È crudo!");
                                    break;

                                case "German":
                                    GameManagement.UtilityScript.ContextPopup("Happy-Dog anrichten", "Der ist noch nicht gar!");
                                    break;

                                case "Polish":
                                    GameManagement.UtilityScript.ContextPopup("Przygotowanie Happy-Doga", "Nie jest przyrządzony!");
                                    break;
                            }
                        }
                        //If the Hotdog is cooked
                        else if(currentScript.cooked == true)
                        {
                            // Same takeover as for the bun: collider off, kinematic, no gravity,
                            // tag cleared. After this, Update slides the dog onto dogPosition
                            // because hasBun and hasDog are now both true.
                            Rigidbody otherRigidBody = other.transform.GetComponent<Rigidbody>();
                            other.transform.GetComponent<BoxCollider>().enabled = false;
                            otherRigidBody.isKinematic = true;
                            otherRigidBody.useGravity = false;

                            other.transform.tag = "Untagged";
                            hasDog = true;
                            currentDog = other.transform.gameObject;
                            isLerp = true;
                        }
                    }
                    else
                    {
                        // Reached when a second hot dog touches the mat while a dog is already
                        // held.
                        switch (progressManager.instance.language)
                        {
                            case "English":
                                GameManagement.UtilityScript.ContextPopup("Happy-Dog Assembly", "You need a cooked Happy-Dog");
                                break;

                            case "Spanish":
                                GameManagement.UtilityScript.ContextPopup("Preparación de Perrito feliz", "Necesitas un Perrito feliz cocinado.");
                                break;

                            case "Portuguese":
                                GameManagement.UtilityScript.ContextPopup("Montagem do Happy-Dog", "Você precisa de um Happy-Dog pronto");
                                break;

                            case "Russian":
                                GameManagement.UtilityScript.ContextPopup("Сборка «Счастье-дога»", "Вам нужен приготовленный «Счастье-дог».");
                                break;

                            case "French":
                                GameManagement.UtilityScript.ContextPopup("Assemblage de Happy-Dog", "Il te faut un Happy-Dog cuit");
                                break;

                            case "Turkish":
                                GameManagement.UtilityScript.ContextPopup("Happy-Dog Birleşimi", "Pişmiş bir Happy-Dog’a ihtiyacın var");
                                break;

                            case "Simplified Chinese":
                                GameManagement.UtilityScript.ContextPopup("制作开心宝热狗", "你需要一根做熟了的开心宝热狗");
                                break;

                            case "Traditional Chinese":
                                GameManagement.UtilityScript.ContextPopup("Happy熱狗餐組裝", "你需要一個烹製完成的Happy熱狗");
                                break;

                            case "Korean":
                                GameManagement.UtilityScript.ContextPopup("해피도그 조립", "익힌 해피도그가 필요합니다.");
                                break;

                            case "Japanese":
                                GameManagement.UtilityScript.ContextPopup("Happyドッグの作成", "出来上がったHappyドッグが必要です");
                                break;

                            case "Italian":
                                GameManagement.UtilityScript.ContextPopup("Preparazione Happy-Dog", "Hai bisogno di un Happy-Dog cotto");
                                break;

                            case "German":
                                GameManagement.UtilityScript.ContextPopup("Happy-Dog anrichten", "Du brauchst einen aufgewärmten Happy-Dog.");
                                break;

                            case "Polish":
                                GameManagement.UtilityScript.ContextPopup("Przygotowanie Happy-Doga", "Potrzebujesz przyrządzonego Happy-Doga.");
                                break;
                        }
                    }

                }
                else
                {
                    // Reached when a hot dog arrives before readyForDog is set, either with no bun
                    // yet or while the bun is still sliding.
                    switch (progressManager.instance.language)
                    {
                        case "English":
                            GameManagement.UtilityScript.ContextPopup("Happy-Dog Assembly", "You need a Happy-Dog bun first!");
                            break;

                        case "Spanish":
                            GameManagement.UtilityScript.ContextPopup("Preparación de Perrito feliz", "Primero necesitas un panecillo.");
                            break;

                        case "Portuguese":
                            GameManagement.UtilityScript.ContextPopup("Montagem do Happy-Dog", "Você precisa de um pão de Happy-Dog primeiro!");
                            break;

                        case "Russian":
                            GameManagement.UtilityScript.ContextPopup("Сборка «Счастье-дога»", "Сначала нужна булочка для «Счастье-дога»!");
                            break;

                        case "French":
                            GameManagement.UtilityScript.ContextPopup("Assemblage de Happy-Dog", "Il te faut d\'abord un pain à Happy-Dog");
                            break;

                        case "Turkish":
                            GameManagement.UtilityScript.ContextPopup("Happy-Dog Birleşimi", "İlk önce bir Happy-Dog ekmeğine ihtiyacın var!");
                            break;

                        case "Simplified Chinese":
                            GameManagement.UtilityScript.ContextPopup("制作开心宝热狗", "先放一块开心狗用的面包！");
                            break;

                        case "Traditional Chinese":
                            GameManagement.UtilityScript.ContextPopup("製作Happy熱狗餐", "你需要先準備一個Happy熱狗漢堡麵包！");
                            break;

                        case "Korean":
                            GameManagement.UtilityScript.ContextPopup("해피도그 조립", "우선 해피도그 번이 필요합니다.");
                            break;

                        case "Japanese":
                            GameManagement.UtilityScript.ContextPopup("Happyドッグの作成", "パンが必要です！");
                            break;

                        case "Italian":
                            GameManagement.UtilityScript.ContextPopup("Preparazione Happy-Dog", "Hai bisogno di un panino Happy-Dog prima");
                            break;

                        case "German":
                            GameManagement.UtilityScript.ContextPopup("Happy-Dog anrichten", "Zuerst brauchst du ein Happy-Dog-Brötchen!");
                            break;

                        case "Polish":
                            GameManagement.UtilityScript.ContextPopup("Przygotowanie Happy-Doga", "Najpierw przygotuj bułkę do Radosnego hot doga!");
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Public entry point. It does nothing unless both a bun and a dog are held, so calling it
    /// early has no effect and keeps the state as it was.
    /// </summary>
    public void FinishOrder()
    {
        if(currentBun != null && currentDog != null)
        {
            // An empty parent object is made at the bun's position to hold both pieces. Assigning
            // transform.parent keeps each child's world position, so the bun and dog stay exactly
            // where they were.
            GameObject newDog = new GameObject();
            newDog.transform.position = currentBun.transform.position;
            currentDog.transform.parent = newDog.transform;
            currentBun.transform.parent = newDog.transform;
            newDog.name = "Happy-Dog";

            BoxCollider hotdogCollider = newDog.AddComponent<BoxCollider>();
            // A single collider for the combined item, with a fixed size in the new object's local
            // space. The children's own colliders stay disabled.
            hotdogCollider.size = new Vector3(0.5039021f, 0.1250317f, 0.1707581f);

            // The new Rigidbody lets the finished item fall and be picked up as one piece. The
            // children are still kinematic from the takeover and ride along with it.
            Rigidbody hotdogRigidBody = newDog.AddComponent<Rigidbody>();
            // AddForce uses the default Force mode, so this is a small upward push applied over
            // the next physics step, not a jump.
            hotdogRigidBody.AddForce(Vector3.up * 10f);
            hotdogRigidBody.isKinematic = false;
            hotdogRigidBody.useGravity = true;

            // This tag, together with the name, is how the finished item is marked as an order
            // result.
            newDog.transform.tag = "Finished Food Item";

            // The name lists what is missing. With neither sauce it becomes "Happy-Dog no Ketchup
            // no Mustard"; with only ketchup added it becomes "Happy-Dog no Mustard".
            if(hasKetchup == false)
            {
                newDog.transform.name += " no Ketchup";
            }

            if(hasMustard == false)
            {
                newDog.transform.name += " no Mustard";
            }

            //Finish by resetting all other variables
            readyForDog = false;
            // Every flag goes back to its starting value, so the next bun starts a fresh order.
            // The timer goes back to 0.45 even if a slide was cut short.
            isLerp = false;
            lerpTimer = 0.45f;
            // Only the references are cleared. The bun and dog objects live on as children of the
            // finished item.
            currentBun = null;
            currentDog = null;
            hasBun = false;
            hasDog = false;
            hasKetchup = false;
            hasMustard = false;
        }
    }
}

/*
 * Drives an interactable door that can be a fridge, a plain hinged door, a locked door or a level
 * transition. Interact picks the branch. Fridges open only while on the clock or after working.
 * Locked doors show a localized popup and jiggle. Transitions run SceneChange, and other doors
 * toggle isOpen with the Open animator bool and a random clip. Each toggle or jiggle starts
 * DoorTimer, which clears canUseDoor for one second so Interact ignores input meanwhile.
 * SceneChange saves progress, fades the listener volume through VolFade, waits five seconds and
 * loads the scene chosen by sceneToGoTo.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class doorScript : MonoBehaviour, IInteractive, ICrosshair
{
	public bool startLocked;
	public bool isLevelTransition;
	/// <summary>
	/// Set once SceneChange starts and never cleared here, so a transition door can run its scene
	/// change only once per load.
	/// </summary>
	private bool isChanging;

	[HideInInspector]
	public bool isOpen;
	[HideInInspector]
	public bool isLocked;


	private Animator anim;
	private doorLockScript doorLock;

	/// <summary>
	/// Gate for Interact, cleared and restored by DoorTimer.
	/// </summary>
	private bool canUseDoor;
	[SerializeField]
	private AudioClip[] openSounds, closeSounds, jiggleSounds;
	private AudioSource doorAudio;
	private BoxCollider box;

	/// <summary>
	/// Fridges skip the lock check and use the work-state gate instead.
	/// </summary>
	public bool isFridge;
	/// <summary>
	/// Adds the smoke particle effect to a normal door's open and close; fridgeSmoke must be
	/// assigned when this is set.
	/// </summary>
	public bool oldFridge;

	[SerializeField]
	private ParticleSystem fridgeSmoke;

	public bool telephoneBooth;

	/// <summary>
	/// Only read when isLevelTransition is set; SceneChange maps each value to a scene name.
	/// </summary>
	public Scenes sceneToGoTo;

	public enum Scenes
	{
		apartment,
		city,
		restaurant,
		bossvents,
		warehouse,
		oob_misc_1,
		museum,
		breakroom,
		sewers,
		studio,
		burgerbarn,
		incinerator,
		trophyroom,
		toesroom
	}

	public void Interact()
	{
		if (canUseDoor)
		{
			//fridge gameplay
			if (isFridge)
            {
				// hasWorked is compared to 1 here, while the open sign checks it against 0 before
				// the first shift.
				if (burgerFarmManager.instance.isOnTheClock || progressManager.instance.hasWorked == 1)
				{
					isOpen = !isOpen;

					// The cooldown starts before the animation so a second click during the swing
					// is ignored.
					StartCoroutine(DoorTimer());

					if (isOpen == true)
					{
						anim.SetBool("Open", true);

						doorAudio.pitch = 1;
						doorAudio.clip = openSounds[Random.Range(0, openSounds.Length)];
						doorAudio.Play();
					}

					if (isOpen == false)
					{
						anim.SetBool("Open", false);

						doorAudio.pitch = 1;
						doorAudio.clip = closeSounds[Random.Range(0,
							closeSounds.Length)];
						doorAudio.Play();
					}
				}

				else
                {
					GameManagement.UtilityScript.ContextHint("You can only open this door when on the clock or after working!");
				}
            }

			else
            {
				if (isLocked == false)
				{
					// The early return skips the telephone booth check below, so a transition door
					// never stops the ring.
					if (isLevelTransition == true)
					{
						if (!isChanging)
						{
							StartCoroutine(SceneChange());
						}
						return;
					}

					else
					{
						isOpen = !isOpen;

						StartCoroutine(DoorTimer());

						if (isOpen == true)
						{
							anim.SetBool("Open", true);

							doorAudio.pitch = 1;
							doorAudio.clip = openSounds[Random.Range(0, openSounds.Length)];
							doorAudio.Play();

							if (oldFridge)
							{
								fridgeSmoke.Play();
							}
						}

						if (isOpen == false)
						{
							anim.SetBool("Open", false);

							doorAudio.pitch = 1;
							doorAudio.clip = closeSounds[Random.Range(0,
								closeSounds.Length)];
							doorAudio.Play();

							if (oldFridge)
							{
								fridgeSmoke.Stop();
							}
						}
					}
				}

				else
				{
					// A language with no case shows no popup, but the jiggle animation and sound
					// below still play.
					switch (progressManager.instance.language)
					{
						case "English":
							GameManagement.UtilityScript.ContextPopup("Locked Doors", "Find another way, or try the deadbolt");
							break;
						case "Spanish":
							GameManagement.UtilityScript.ContextPopup("Puerta cerrada", "Busca otro camino o prueba la cerradura de seguridad.");
							break;
						case "Portuguese":
							GameManagement.UtilityScript.ContextPopup("Portas trancadas", "Encontre outro caminho ou mexa na tranca");
							break;
						case "Russian":
							GameManagement.UtilityScript.ContextPopup("Запертые двери", "Найдите другой путь или попробуйте убрать засов.");
							break;
						case "French":
							GameManagement.UtilityScript.ContextPopup("Porte fermée", "Cherche un autre accès, ou essaie d'ouvrir le loquet");
							break;
						case "Turkish":
							GameManagement.UtilityScript.ContextPopup("Kilitli Kapılar", "Başka bir yol bul, ya da kilit dilini dene");
							break;
						case "Simplified Chinese":
							GameManagement.UtilityScript.ContextPopup("门已锁", "找到钥匙，或者采用其他方法");
							break;
						case "Traditional Chinese":
							GameManagement.UtilityScript.ContextPopup("上鎖的門", "找其他方法，或試試輔助鎖");
							break;
						case "Korean":
							GameManagement.UtilityScript.ContextPopup("잠긴 문", "다른 길을 찾거나 문고리를 살펴보세요.");
							break;
						case "Japanese":
							GameManagement.UtilityScript.ContextPopup("カギが掛かっている", "他の道を探すか、錠前を試しましょう。");
							break;
						case "Italian":
							GameManagement.UtilityScript.ContextPopup("Porte chiuse", "Trova un altro modo o prova la serratura");
							break;
						case "German":
							GameManagement.UtilityScript.ContextPopup("Verschlossene Türen", "Finde einen anderen Weg oder versuche es mit dem Türriegel.");
							break;
						case "Polish":
							GameManagement.UtilityScript.ContextPopup("Zamknięte drzwi", "Znajdź inną drogę lub użyj zasuwki.");
							break;
					}
					anim.SetTrigger("Jiggle");

					doorAudio.pitch = 1;
					doorAudio.clip = jiggleSounds[Random.Range(0, jiggleSounds.Length)];
					doorAudio.Play();

					// Locked doors also cool down; DoorTimer leaves their collider on because
					// isLocked is true.
					StartCoroutine(DoorTimer());
				}
			}
		}

		// This sits outside the canUseDoor check, so the ring stops even during the cooldown or on
		// a locked door.
		if (telephoneBooth)
        {
			retroSimulationManager.instance.telephoneRing.Stop();
		}

	}

	/// <summary>
	/// Toggles the door with no canUseDoor, lock or fridge checks, but still starts the cooldown.
	/// </summary>
	public void InteractOverride()
	{
		isOpen = !isOpen;

		StartCoroutine(DoorTimer());

		if (isOpen == true)
		{
			anim.SetBool("Open", true);

			doorAudio.pitch = 1;
			doorAudio.clip = openSounds[Random.Range(0, openSounds.Length)];
			doorAudio.Play();
		}

		if (isOpen == false)
		{
			anim.SetBool("Open", false);

			doorAudio.pitch = 1;
			doorAudio.clip = closeSounds[Random.Range(0,
				closeSounds.Length)];
			doorAudio.Play();
		}
	}

	void Start()
	{
		anim = GetComponentInParent<Animator>();
		// Needs a doorLockScript child only when startLocked is set, as Start reaches into it
		// then.
		doorLock = GetComponentInChildren<doorLockScript>();
		doorAudio = GetComponentInChildren<AudioSource>();
		box = GetComponent<BoxCollider>();

		canUseDoor = true;

		// A locked start sets both the child lock's flag and its Lock animator bool, keeping the
		// deadbolt visuals in step with isLocked.
		if (startLocked == true)
		{
			doorLock.locked = true;
			doorLock.transform.gameObject.GetComponent<Animator>().SetBool("Lock", true);

			isLocked = true;
		}
	}

	/// <summary>
	/// Locked doors keep their collider through the one-second cooldown; unlocked ones lose it for
	/// that second, and get it back even if the deadbolt is locked meanwhile.
	/// </summary>
	IEnumerator DoorTimer()
	{
		canUseDoor = false;
		bool wasUnlocked = isLocked == false;

		if (wasUnlocked)
		{
			box.enabled = false;
		}

		yield return new WaitForSeconds(1f);

		if (wasUnlocked)
		{
			box.enabled = true;
		}

		canUseDoor = true;
	}

	IEnumerator SceneChange()
    {
		playerHudScript.instance.invTimer = 100; //fixes invincibility not getting removed
		playerHudScript.instance.invincible = true; //part of ^

		//prevents saved level from being the one that doors lead to
		progressManager.instance.lastScene = SceneManager.GetActiveScene().name;

		isChanging = true;
		// Fade, pause and loading UI start at once, and both save calls run before the five-second
		// wait.
		GameManagement.UtilityScript.FadeScene();
		GameManagement.UtilityScript.PausePlayer();
		GameManagement.UtilityScript.StartLoading();
		Instantiate(Resources.Load<GameObject>("UI/Loading Screen"));
		progressManager.instance.SaveData();
		collectibleManager.instance.SaveData();

		StartCoroutine(VolFade());

		// Gives VolFade time to finish and the loading screen time to show before the load starts.
		yield return new WaitForSeconds(5);

		// A sceneToGoTo value with no case would load nothing after the wait.
		switch (sceneToGoTo)
        {
			case Scenes.apartment:
				SceneManager.LoadSceneAsync("Apartment");
				break;
			case Scenes.city:
				SceneManager.LoadSceneAsync("City");
				break;
			case Scenes.restaurant:
				SceneManager.LoadSceneAsync("BurgerFarm");
				break;
			case Scenes.bossvents:
				SceneManager.LoadSceneAsync("OOB_Boss");
				break;
			case Scenes.warehouse:
				SceneManager.LoadSceneAsync("OoB_2");
				break;
			case Scenes.oob_misc_1:
				SceneManager.LoadSceneAsync("OOB_Misc_1");
				break;
			case Scenes.museum:
				SceneManager.LoadSceneAsync("MuseumInterior");
				break;
			case Scenes.breakroom:
				SceneManager.LoadSceneAsync("Break_Room");
				break;
			case Scenes.sewers:
				SceneManager.LoadSceneAsync("Sewers");
				break;
			case Scenes.studio:
				SceneManager.LoadSceneAsync("RadioStation");
				break;
			case Scenes.burgerbarn:
				SceneManager.LoadSceneAsync("Drivethrough");
				break;
			case Scenes.incinerator:
				SceneManager.LoadSceneAsync("Keyroom");
				break;
			case Scenes.trophyroom:
				SceneManager.LoadSceneAsync("TrophyRoom");
				break;
			case Scenes.toesroom:
				SceneManager.LoadSceneAsync("Toes Room");
				break;
        }
	}

	/// <summary>
	/// Each pass waits at least 0.01 seconds, then subtracts that frame's deltaTime. At 60 fps each
	/// wait lasts one frame, so a volume of 1 fades in about one second. The volume is not restored
	/// here.
	/// </summary>
	IEnumerator VolFade()
    {
		while (AudioListener.volume > 0)
    {
			yield return new WaitForSeconds(0.01f);

			AudioListener.volume -= Time.deltaTime;
    }
    }
}

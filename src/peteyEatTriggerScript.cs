/*
 * Feeds demonicPeteyAI when an Evil Pork enters this trigger while Petey is awake and alive, and
 * shows a warning for other finished food items.
 */
using UnityEngine;

public class peteyEatTriggerScript : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.transform.name == "Evil Pork")
        {
            if (demonicPeteyAI.instance.dead == false && demonicPeteyAI.instance.awake == true)
            {
                // Only an Evil Pork with no parent is eaten. Each meal adds one to both totalMeals
                // and difficultyMultiplier.
                if (other.transform.parent == null) { 
                    demonicPeteyAI.instance.DisappearFakeBurger();
                    Destroy(other.gameObject);
                    demonicPeteyAI.instance.InitBehavior(demonicPeteyAI.Behavior.eat);
                    demonicPeteyAI.instance.anim.SetTrigger("Fed");

                    demonicPeteyAI.instance.totalMeals += 1;

                    demonicPeteyAI.instance.difficultyMultiplier += 1;
                }
            }
        }
        else if (other.transform.tag == "Finished Food Item" && other.transform.name != "Evil Pork")
        {
            if (demonicPeteyAI.instance.dead == false && demonicPeteyAI.instance.awake == true)
            {
                print(other.transform.name);

                // The popup text here is fixed English, whatever the language setting.
                GameManagement.UtilityScript.ContextPopup("Incomplete Burger!", "You need a sandwich with all 5 toppings!");
            }
        }
    }

}

using UnityEngine;

/// <summary>
/// Fabricator screen: shows a recipe entry for each blueprint the save has unlocked.
/// </summary>
public class blueprintMachineScript : MonoBehaviour
{
    // Save key of each blueprint, paired by index with its entry on the screen.
    [SerializeField] string[] recipeKeys;
    [SerializeField] GameObject[] recipeEntries;

    /// <summary>
    /// Reads the saved flags, so it is current right after a scene load.
    /// </summary>
    public void RecipeCheckExternal()
    {
        for (int i = 0; i < recipeKeys.Length; i++)
        {
            recipeEntries[i].SetActive(FileBasedPrefs.GetInt(recipeKeys[i], 0) == 1);
        }
    }
}

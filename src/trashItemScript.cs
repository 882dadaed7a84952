/*
 * On destruction, lowers the lobby trash duty's count and has it recheck completion.
 */
using UnityEngine;

public class trashItemScript : MonoBehaviour
{
    void OnDestroy(){
        duty_LobbyTrash.instance.trashCount--;
        duty_LobbyTrash.instance.CheckComplete();
    }
}

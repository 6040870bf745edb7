using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// A scene placed in a level and fired by its child trigger (Interactable type CUTSCENE_TRIGGER, which
// then switches itself off). It holds the game as a cutscene while its LINES are spoken, then gives
// control back. Save.Data.CUTSCENE[ID] marks it seen, as the boss intros do, so it plays only once.
public class CUTSCENE : MonoBehaviour
{
    public int ID;
    public List<UI.Speech> LINES = new List<UI.Speech>();

    public void FIRE()
    {
        if (GameMaster.GM.Save.Data.CUTSCENE[ID] == SaveSystem.Quest.QUESTCOMPLETE) { return; }
        GameMaster.GM.Save.Data.CUTSCENE[ID] = SaveSystem.Quest.QUESTCOMPLETE;
        StartCoroutine(PLAY());
    }

    IEnumerator PLAY()
    {
        GameMaster.GM.CUTSCENE(true);
        GameMaster.GM.UI.InitiateChat(LINES, UI.QuestionType.NULL);
        while (GameMaster.GM.UI.Typer != UI.TyperState.IDLE) { yield return null; }
        GameMaster.GM.CUTSCENE(false);
    }
}

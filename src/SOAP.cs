using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Interactable SOAP at a bath: CHECK_SOAP asks whether to bathe, and after a yes PICK_SOAP puts
/// the player in the water (BATHING, hidden, the ball bathing beside) until a jump climbs out.
/// </summary>
public class SOAP : MonoBehaviour
{
    List<UI.Speech> Chatter = new List<UI.Speech>();

    public void CHECK_SOAP()
    {
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(0, 0, "A BAR OF SOAP SITS BY THE*WARM WATER.", "", 0));
        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "TAKE A BATH?";
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
    }

    public void PICK_SOAP()
    {
        PlayerCharacter PC = GameMaster.GM.PC;
        PC.HALT_SPEED();
        PC.transform.position = transform.position;
        PC.PSTATUS = PlayerCharacter.STATUS.BATHING;
        PC.Hide(true);
        PC.Ball.BATH(true);
        PC.PlaySFX(6);
        OBJ_SPAWNER.MainSpawner.SpawnFromPool("BIG_SPLASH", new Vector3(transform.position.x, transform.position.y - 10f, 0f));
    }
}

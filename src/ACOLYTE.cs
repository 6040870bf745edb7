/*
 * Gives three named acolyte NPCs dialogue that follows quest progress. Awake caches the Animator
 * and NPC components and turns the inspector-chosen NAME into a speaker string. Chat later reads
 * the live stage of quest slot 42 from the save data and picks the one line that fits this acolyte
 * at that stage. It then hands the list to the game UI with QuestionType.NULL. Because the stage
 * is read on every call, progress made elsewhere changes what the acolyte says on the next talk
 * without any refresh here.
 */
using System.Collections.Generic;
using UnityEngine;

public class ACOLYTE : MonoBehaviour
{
    /// <summary>
    /// Chosen per instance in the inspector; an unset field holds ZARYN, because ZARYN is declared
    /// first and so is the enum's zero value.
    /// </summary>
    public NAMED NAME;
    /// <summary>
    /// Speaker label for every speech; it is filled in Awake and read by Chat.
    /// </summary>
    private string NameString;
    Interactable Int;
    NPC NPCSettings;
    /// <summary>
    /// Passed unchanged as the first argument of each UI.CreateSpeech call in Chat.
    /// </summary>
    int ID = 43;
    int QID;
    int DICE;
    bool Greeted;
    bool GenericSaid;
    bool Evented;
    Animator Anim;
    Animator EmoteAnim;
    /// <summary>
    /// Reused speech buffer; Chat clears and refills it on each call instead of allocating a new
    /// list.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();
    private void Awake()
    {
        // GetComponent returns null when the component is absent, so Anim and NPCSettings are null
        // on an object lacking an Animator or NPC.
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
        // Maps each enum member to its upper-case speaker name; every declared member has a case,
        // so NameString is set for any value chosen in the inspector.
        switch (NAME)
        {
            case NAMED.XEROS:
                NameString = "XEROS";
                break;
            case NAMED.ZARYN:
                NameString = "ZARYN";
                break;
            case NAMED.PRIZZ:
                NameString = "PRIZZ";
                break;
        }
    }


    /// <summary>
    /// Builds and starts one conversation for this acolyte. The outer switch is on NAME and the
    /// inner one on Quests[42]. Only STAGE1 through STAGE5 and QUESTCOMPLETE add a line. For any
    /// other stage, such as STAGE0 or LOCKED, Chatter stays empty and InitiateChat still receives
    /// the empty list.
    /// </summary>
    public void Chat()
    {
        // Without this clear, lines from earlier calls would stay in the shared list and be shown
        // again before the new one.
        Chatter.Clear();
        switch (NAME)
        {
            case NAMED.XEROS:
                // Example: with quest 42 at STAGE4, XEROS adds its single speech about fate being
                // written, and no other case runs.
                switch (GameMaster.GM.Save.Data.Quests[42])
                {
                    case SaveSystem.Quest.STAGE1:
                        // The '*' markers are part of the one string handed to UI.CreateSpeech;
                        // the speech uses NameString as speaker and 4 as its last argument, the
                        // value XEROS passes in all six of its cases.
                        Chatter.Add(UI.CreateSpeech(ID, 0, "LEAVE ME, UNDERWORLDER.*" +
                            "UNLESS YOU WISH TO HELP*" +
                            "CONVINCE FIONE THERE IS*" +
                            "NOTHING GOOD WAITING IN YOUR*" +
                            "WORLD.", NameString, 4));
                        break;
                    case SaveSystem.Quest.STAGE2:
                        Chatter.Add(UI.CreateSpeech(ID, 0, "GOOD LUCK.", NameString, 4));
                        break;
                    case SaveSystem.Quest.STAGE3:
                        Chatter.Add(UI.CreateSpeech(ID, 0, "IMPRESSIVE.", NameString, 4));
                        break;
                    case SaveSystem.Quest.STAGE4:
                        Chatter.Add(UI.CreateSpeech(ID, 0, "IF WE ARE TO DIE.*" +
                            "THEN WE DIE.*" +
                            "I AM NOT CONCERNED.*" +
                            "METEOR OR NO MY FATE IS*" +
                            "WRITTEN.", NameString, 4));
                        break;
                    case SaveSystem.Quest.STAGE5:
                        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU DEFEATED THE GRAVEN AND*" +
                            "SAVED OUR TEMPLE.*" +
                            "MY THANKS UNDERWORLDER.", NameString, 4));
                        break;
                    case SaveSystem.Quest.QUESTCOMPLETE:
                        Chatter.Add(UI.CreateSpeech(ID, 0, "SHOULD TROUBLE FIND YOU,*" +
                            "SEEK US OUT.*" +
                            "WE WILL REPAY THE DEBT.", NameString, 4));
                        break;
                }
                break;
            case NAMED.ZARYN:
                // ZARYN covers the same six stages as XEROS but passes 3 as the final CreateSpeech
                // argument.
                switch (GameMaster.GM.Save.Data.Quests[42])
                {
                    case SaveSystem.Quest.STAGE1:
                        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU COME IN THE WAKE OF*" +
                            "GRAVEN.*" +
                            "AM I TO TRUST YOU ARE AGAINST*" +
                            "THEM?", NameString, 3));
                        break;
                    case SaveSystem.Quest.STAGE2:
                        Chatter.Add(UI.CreateSpeech(ID, 0, "RECOVER THE LOST EYES BEFORE*" +
                            "THE GRAVEN AND YOU WILL HAVE*" +
                            "YOUR AUDIENCE.*" +
                            "AS AN ASIDE IF YOU COULD*" +
                            "CLOSE YOUR GATE BEFORE*" +
                            "FIONE SNEAKS THROUGH THAT*" +
                            "WOULD BE APPRECIATED.", NameString, 3));
                        break;
                    case SaveSystem.Quest.STAGE3:
                        Chatter.Add(UI.CreateSpeech(ID, 0, "BE RESPECTFUL.*" +
                            "YOU ARE TO MEET A SCALE.*" +
                            "EMBRACE THIS HONOR WITH PRIDE.", NameString, 3));
                        break;
                    case SaveSystem.Quest.STAGE4:
                        Chatter.Add(UI.CreateSpeech(ID, 0, "SO THOSE GRAVEN HAD ANOTHER*" +
                            "TRICK UP THEIR VILE SLEEVES.*" +
                            "I WILL PREPARE EVACUATIONS.*" +
                            "ZEAL WILL ATTEND YOU IN*" +
                            "TRYING TO STOP THE GRAVEN.", NameString, 3));
                        break;
                    case SaveSystem.Quest.STAGE5:
                        Chatter.Add(UI.CreateSpeech(ID, 0, "NOT ONLY HAVE YOU DEFEATED*" +
                            "THE GRAVEN BUT SAVED OUR*" +
                            "TEMPLE.*" +
                            "YOU HAVE MY THANKS.*" +
                            "BLINDGAZE WISHES TO MEET*" +
                            "WITH YOU.", NameString, 3));
                        break;
                    case SaveSystem.Quest.QUESTCOMPLETE:
                        Chatter.Add(UI.CreateSpeech(ID, 0, "WE OWE YOU A DEBT.*" +
                            "I WILL NOT FORGET IT.", NameString, 3));
                        break;
                }
                break;
            case NAMED.PRIZZ:
                // PRIZZ passes 7 as the final argument; as with the others, each stage adds
                // exactly one speech, so Chatter never holds more than one entry.
                switch (GameMaster.GM.Save.Data.Quests[42])
                {
                    case SaveSystem.Quest.STAGE1:
                        Chatter.Add(UI.CreateSpeech(ID, 0, "WOAH!*" +
                            "SOMEONE FROM THE UNDERWORLD!*" +
                            "ARE YOU CHASING THOSE GRAVEN?*" +
                            "THEY ESCAPED BEFORE WE COULD*" +
                            "CATCH THEM.*" +
                            "I CAN'T BELIEVE THE GATE*" +
                            "IS REALLY BACK AGAIN. . .*" +
                            "I HOPE FIONE DOESN'T USE IT.", NameString, 7));
                        break;
                    case SaveSystem.Quest.STAGE2:
                        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU ARE TRYING TO GET AN*" +
                            "AUDIENCE WITH BLINDGAZE?*" +
                            "BE CAREFUL IN THOSE OLD*" +
                            "TEMPLES.", NameString, 7));
                        break;
                    case SaveSystem.Quest.STAGE3:
                        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU BROUGHT BACK BOTH EYES?*" +
                            "WOW.*" +
                            "I BET ZEAL'S ALL KINDS OF*" +
                            "JEALOUS.*" +
                            "HE'S BEEN WANTING TO DO THAT*" +
                            "FOR AGES BUT ZARYN WOULDN'T*" +
                            "LET HIM.", NameString, 7));
                        break;
                    case SaveSystem.Quest.STAGE4:
                        Chatter.Add(UI.CreateSpeech(ID, 0, "I DON'T WANT TO LEAVE.*" +
                            "NOT ANYMORE.*" +
                            "THIS IS THE ONLY HOME I'VE*" +
                            "KNOWN.*" +
                            "PLUS,*" +
                            "I CAN'T LEAVE BLINDGAZE TO*" +
                            "FACE IT ALONE.*" +
                            "I'LL STAY HERE WITH HER.", NameString, 7));
                        break;
                    case SaveSystem.Quest.STAGE5:
                        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU SAVED BLINDGAZE AND OUR*" +
                            "HOME.*" +
                            "THANK YOU SO MUCH.*" +
                            "I REALLY DIDN'T WANT TO STAY*" +
                            "HERE AND DIE.*" +
                            "THOUGH,*" +
                            "IT WAS THE RIGHT THING TO DO.", NameString, 7));
                        break;
                    case SaveSystem.Quest.QUESTCOMPLETE:
                        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU'RE A HERO TO US NOW YOU*" +
                            "KNOW.*" +
                            "WHAT ARE YOU GOING TO DO NOW?*" +
                            "A VACATION?", NameString, 7));
                        break;
                }
                break;
        }
        // Reached after the switches on every path, so a chat is started even when no stage case
        // matched.
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Declaration order sets the numeric values ZARYN 0, XEROS 1, PRIZZ 2, and serialized NAME
    /// fields store these numbers, so reordering would change which acolyte existing objects
    /// resolve to.
    /// </summary>
    public enum NAMED
    {
        ZARYN,
        XEROS,
        PRIZZ
    }
}

/*
 * Runs one item offered for sale in a scene. Awake sets the price from the Slot chosen on the
 * component. For food slots it also uses the preset SELLER and the game mode, and it swaps food
 * whose collection entry is not yet collected to a sold-out state. AskToBuy fills the shared CHAT
 * list with the offer, stores this object's Interactable in GameMaster.GM.HeldInt and opens a
 * chat, which is a purchase question unless the slot is sold out. Reply takes the yes/no answer
 * and routes it to PURCHASE, TOO_POOR or SAID_NO, each of which rebuilds CHAT and opens a plain
 * chat. PURCHASE charges COST, applies the item through GameMaster.GM.PC or the save data, and
 * normally retires the object.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A SpriteRenderer, a Collider2D and an Interactable are fetched with GetComponent at the moment
/// each is used, so all three must be on the same GameObject for the paths that touch them.
/// </summary>
public class ShopItem : MonoBehaviour
{
    /// <summary>
    /// SOLD_OUT_FOOD is the value Awake swaps in when a food's COLLECTION entry is not COLLECTED.
    /// AskToBuy then shows a refusal line and asks no purchase question. Any member that no branch
    /// in Awake prices keeps a COST of 0.
    /// </summary>
    public enum Item
    {
        BARRIER, SKIPRING, LIFE, PANCAKE, CUPCAKE, COOKIE, EMPTY, PERFUME, DRUMS, ARCANE_OBJECT,
        BANDAGE, ARCANE_KEY, CURSED_SKULL, MOURN_SUIT, HEARTH_BOOT, FLAN, STAR_ESPRESSO, SOLD_OUT_FOOD,
        FREE_SAMPLE, STOPWATCH, FORGE_ARMOR, OATH_WRAP, GRAVE_MASK, GOLDEN_BANDAGE, WELL
    }
    /// <summary>
    /// Set on the component. Awake may overwrite it with SOLD_OUT_FOOD, and every later switch in
    /// this class reads the overwritten value.
    /// </summary>
    public Item Slot;
    /// <summary>
    /// Price in coins, assigned only in Awake. It stays 0 for any Slot that no branch prices, such
    /// as a PERFUME that was already collected. PURCHASE subtracts it, CanAfford compares against
    /// it, and many offer lines print it.
    /// </summary>
    int COST;

    /// <summary>
    /// Chooses which character's lines are shown. For food slots it also chooses which price table
    /// Awake applies.
    /// </summary>
    public enum MERCHANT
    {
        ELINORE, PRIZEMASTER, MAGGIE, CLAIRE
    }
    /// <summary>
    /// Set on the component. Food slots depend on this preset value, while Awake's second switch
    /// overwrites it for each non-food item that it prices.
    /// </summary>
    public MERCHANT SELLER;
    enum REGEN_STATE
    {
        IDLE, REGEN
    }
    REGEN_STATE REGEN;
    int FRAMES;
    
    /// <summary>
    /// Awake runs once when the component is loaded, so COST, SELLER and Slot are settled here
    /// before any offer reads them. Two switches run in order: the first prices food by the preset
    /// SELLER, and the second prices the other items by Slot.
    /// </summary>
    void Awake()
    {
        // Food prices depend on who sells the food. MAGGIE and PRIZEMASTER have no case here, so a
        // food Slot under either of them keeps COST 0.
        switch(SELLER)
        {
            case MERCHANT.ELINORE:
                    // ELINORE sells each food for coins, but only while that food's COLLECTION
                    // entry is COLLECTED. Otherwise the sprite becomes UI.ITEMS[41] and Slot
                    // becomes SOLD_OUT_FOOD. Example: a CUPCAKE whose COLLECTION[1] is anything
                    // but COLLECTED ends with Slot SOLD_OUT_FOOD and COST 130, and AskToBuy then
                    // shows the sold-out line.
                    switch (Slot)
                {

                    case Item.PANCAKE:
                        {
                            SELLER = MERCHANT.ELINORE;
                            COST = 50;
                            if (GameMaster.GM.Save.Data.COLLECTION[5] != SaveSystem.COLLECTABLE.COLLECTED)
                            {
                                GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[41];
                                Slot = Item.SOLD_OUT_FOOD;
                            }
                            break;
                        }
                    case Item.CUPCAKE:
                        {
                            SELLER = MERCHANT.ELINORE;
                            COST = 130;
                            if (GameMaster.GM.Save.Data.COLLECTION[1] != SaveSystem.COLLECTABLE.COLLECTED)
                            {
                                GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[41];
                                Slot = Item.SOLD_OUT_FOOD;
                            }
                            break;
                        }
                    case Item.COOKIE:
                        {
                            // COOKIE, FLAN and STAR_ESPRESSO run the collection test before
                            // setting COST. COST is assigned either way, so the result matches the
                            // branches above.
                            if (GameMaster.GM.Save.Data.COLLECTION[3] != SaveSystem.COLLECTABLE.COLLECTED)
                            {
                                GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[41];
                                Slot = Item.SOLD_OUT_FOOD;
                            }

                            SELLER = MERCHANT.ELINORE;
                            COST = 150;
                            break;
                        }
                    case Item.FLAN:
                        {
                            if (GameMaster.GM.Save.Data.COLLECTION[7] != SaveSystem.COLLECTABLE.COLLECTED)
                            {
                                GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[41];
                                Slot = Item.SOLD_OUT_FOOD;
                            }

                            SELLER = MERCHANT.ELINORE;
                            COST = 200;
                            break;
                        }

                    case Item.STAR_ESPRESSO:
                        {
                            if (GameMaster.GM.Save.Data.COLLECTION[9] != SaveSystem.COLLECTABLE.COLLECTED)
                            {
                                GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[41];
                                Slot = Item.SOLD_OUT_FOOD;
                            }

                            SELLER = MERCHANT.ELINORE;
                            COST = 150;
                            break;
                        }
                }
                // Food slots under ELINORE also pass through the second switch below. None of
                // them, and not SOLD_OUT_FOOD, has a case there, so their price and seller stay as
                // set here.
                break;
            // CLAIRE's prices depend on the game mode. No case in this branch changes SELLER.
            case MERCHANT.CLAIRE:
                // Only ADVENTURE and ARCADE are handled. In any other mode, CLAIRE's food keeps
                // COST 0.
                switch(GameMaster.GM.GMODE)
                {
                    case GameMaster.GAME_MODE.ADVENTURE:
                        // In ADVENTURE every food is free, but it is still gated on its COLLECTION
                        // entry just as under ELINORE, using the same index per food: PANCAKE 5,
                        // CUPCAKE 1, COOKIE 3, FLAN 7, STAR_ESPRESSO 9.
                        switch (Slot)
                        {

                            case Item.PANCAKE:
                                {
                                    COST = 0;
                                    if (GameMaster.GM.Save.Data.COLLECTION[5] != SaveSystem.COLLECTABLE.COLLECTED)
                                    {
                                        GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[41];
                                        Slot = Item.SOLD_OUT_FOOD;
                                    }
                                    break;
                                }
                            case Item.CUPCAKE:
                                {
                                    COST = 0;
                                    if (GameMaster.GM.Save.Data.COLLECTION[1] != SaveSystem.COLLECTABLE.COLLECTED)
                                    {
                                        GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[41];
                                        Slot = Item.SOLD_OUT_FOOD;
                                    }
                                    break;
                                }
                            case Item.COOKIE:
                                {
                                    if (GameMaster.GM.Save.Data.COLLECTION[3] != SaveSystem.COLLECTABLE.COLLECTED)
                                    {
                                        GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[41];
                                        Slot = Item.SOLD_OUT_FOOD;
                                    }

                                    COST = 0;
                                    break;
                                }
                            case Item.FLAN:
                                {
                                    if (GameMaster.GM.Save.Data.COLLECTION[7] != SaveSystem.COLLECTABLE.COLLECTED)
                                    {
                                        GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[41];
                                        Slot = Item.SOLD_OUT_FOOD;
                                    }

                                    COST = 0;
                                    break;
                                }

                            case Item.STAR_ESPRESSO:
                                {
                                    if (GameMaster.GM.Save.Data.COLLECTION[9] != SaveSystem.COLLECTABLE.COLLECTED)
                                    {
                                        GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[41];
                                        Slot = Item.SOLD_OUT_FOOD;
                                    }

                                    COST = 0;
                                    break;
                                }

                        }
                        break;
                    case GameMaster.GAME_MODE.ARCADE:
                        // In ARCADE there is no collection check, so the food is always on offer.
                        // These prices must match the amounts typed into CLAIRE's ARCADE lines in
                        // AskToBuy, which are literals rather than COST. Example: PANCAKE costs 30
                        // here and the line reads "ONLY 30 COINS!".
                        switch (Slot)
                        {

                            case Item.PANCAKE:
                                {
                                    COST = 30;
                                    break;
                                }
                            case Item.CUPCAKE:
                                {
                                    COST = 60;
                                    break;
                                }
                            case Item.COOKIE:
                                {
                                    COST = 125;
                                    break;
                                }
                            case Item.FLAN:
                                {
                                    COST = 150;
                                    break;
                                }
                            case Item.STAR_ESPRESSO:
                                {
                                    // STAR_ESPRESSO stays free for CLAIRE in ARCADE too, so
                                    // CanAfford passes for it whenever COINS is not negative.
                                    COST = 0;
                                    break;
                                }

                        }
                        break;
                }
                break;
        }
       

        // Sets the price and SELLER of each non-food item, overriding any SELLER set on the
        // component. Food slots and SOLD_OUT_FOOD match no case, so this switch never undoes the
        // food pricing above.
        switch(Slot)
        {
            // WELL costs no coins. What it takes is the player's lives, inside PURCHASE.
            case ShopItem.Item.WELL:
                SELLER = MERCHANT.PRIZEMASTER;
                COST = 0;
                break;
            // PRIZEMASTER's equipment has fixed prices and no collection check. PURCHASE retires
            // each object after one sale.
            case ShopItem.Item.MOURN_SUIT:
                SELLER = MERCHANT.PRIZEMASTER;
                COST = 50;
                break;
            case ShopItem.Item.HEARTH_BOOT:
                SELLER = MERCHANT.PRIZEMASTER;
                COST = 220;
                break;
            case ShopItem.Item.FORGE_ARMOR:
                SELLER = MERCHANT.PRIZEMASTER;
                COST = 460;
                break;
            case ShopItem.Item.OATH_WRAP:
                SELLER = MERCHANT.PRIZEMASTER;
                COST = 100;
                break;
            case ShopItem.Item.GRAVE_MASK:
                SELLER = MERCHANT.PRIZEMASTER;
                COST = 900;
                break;
            case ShopItem.Item.GOLDEN_BANDAGE:
                SELLER = MERCHANT.PRIZEMASTER;
                COST = 800;
                break;
            // MAGGIE's two items are free, so CanAfford passes for them whenever COINS is not
            // negative.
            case ShopItem.Item.STOPWATCH:
                SELLER = MERCHANT.MAGGIE;
                COST = 0;
                break;
            case ShopItem.Item.FREE_SAMPLE:
                SELLER = MERCHANT.MAGGIE;
                COST = 0;
                break;
            // ELINORE's non-food stock has no COLLECTION gate and stays on offer until bought.
            case ShopItem.Item.ARCANE_KEY:
                SELLER = MERCHANT.ELINORE;
                COST = 100;
                break;
            case ShopItem.Item.BARRIER:
                SELLER = MERCHANT.ELINORE;
                COST = 50;
                break;
            case ShopItem.Item.SKIPRING:
                SELLER = MERCHANT.ELINORE;
                COST = 999;
                break;
            case ShopItem.Item.LIFE:
                SELLER = MERCHANT.ELINORE;
                COST = 50;
                break;
            case ShopItem.Item.CURSED_SKULL:
                SELLER = MERCHANT.ELINORE;
                COST = 1;
                break;
            case ShopItem.Item.BANDAGE:
                SELLER = MERCHANT.ELINORE;
                COST = 80;
                break;
            case ShopItem.Item.PERFUME:
                // One-time collectable. If COLLECTION[18] is already COLLECTED, PRE_BOUGHT hides
                // the object and COST and SELLER keep their earlier values. PURCHASE of a PERFUME
                // sets this same entry. DRUMS and ARCANE_OBJECT below follow the same pattern with
                // entries 20 and 19.
                if (GameMaster.GM.Save.Data.COLLECTION[18] == SaveSystem.COLLECTABLE.COLLECTED)
                PRE_BOUGHT();
                else
                {
                    SELLER = MERCHANT.PRIZEMASTER;
                    COST = 500;
                }
                break;
            case Item.DRUMS:
                if (GameMaster.GM.Save.Data.COLLECTION[20] == SaveSystem.COLLECTABLE.COLLECTED)
                    PRE_BOUGHT();
                else
                {
                    SELLER = MERCHANT.PRIZEMASTER;
                    COST = 750;
                }
                break;
            case Item.ARCANE_OBJECT:
                if (GameMaster.GM.Save.Data.COLLECTION[19] == SaveSystem.COLLECTABLE.COLLECTED)
                    PRE_BOUGHT();
                else
                {
                    SELLER = MERCHANT.PRIZEMASTER;
                    COST = 900;
                }
                break;
        }
    }

    /// <summary>
    /// Hides the sprite and turns off the collider. The GameObject and its Interactable stay
    /// enabled. Awake calls it for a collectable the save already marks as collected.
    /// </summary>
    public void PRE_BOUGHT()
    {
        GetComponent<SpriteRenderer>().enabled = false;
        GetComponent<Collider2D>().enabled = false;
    }

    /// <summary>
    /// Completes a sale and does no affordability check of its own; Reply calls it only after
    /// CanAfford passes. The steps run in this order: charge, jingle, disable the collider, queue
    /// the seller's closing line, apply the item, retire the object, then open the chat.
    /// </summary>
    public void PURCHASE()
    {
        // Negating COST turns the price into a deduction. Example: a BANDAGE with COST 80 passes
        // -80 to ADDCOINS. A COST of 0 deducts nothing.
        GameMaster.GM.Save.ADDCOINS(-COST);
        GameMaster.GM.BGM.PlayJingle(45);
        // The collider is turned off at once. FREE_SAMPLE turns it back on in the MAGGIE branch,
        // and the final block skips FREE_SAMPLE, so the free sample is the only item whose
        // collider stays on after a sale.
        GetComponent<Collider2D>().enabled = false;
        CHAT.Clear();
        // The closing line is chosen by SELLER. Only MAGGIE and PRIZEMASTER vary it by Slot, and
        // any other Slot under MAGGIE gets her default line.
        switch (SELLER)
        {
            case MERCHANT.MAGGIE:
                switch (Slot)
                {
                    // Re-enables the collider that was just disabled above, so the sample can be
                    // taken again.
                    case Item.FREE_SAMPLE:
                        CHAT.Add(UI.CreateSpeech(49, 0, "GREAT!*NOW JUST USE THE ITEM TO*REACH THE EXIT.", "MAGGIE", 5));
                        GetComponent<Collider2D>().enabled = true;
                        break;
                    case Item.STOPWATCH:
                        CHAT.Add(UI.CreateSpeech(49, 0, "DO BE CAREFUL.*IT IS QUITE OLD.", "MAGGIE", 5));
                        break;
                    default:
                        CHAT.Add(UI.CreateSpeech(49, 0, "WHAT DID YOU JUST STEAL*FROM ME?", "MAGGIE", 5));
                        break;
                }
                break;
            case MERCHANT.ELINORE:
               
                    // ELINORE uses this one line for everything she sells.
                    CHAT.Add(UI.CreateSpeech(5, 0, "THANK YOU SO MUCH FOR YOUR*PURCHASE.*DO COME AGAIN.", "ELINORE", 6));
                break;
            case MERCHANT.PRIZEMASTER:
                // WELL trades every life for points at 5000 each. Example: with 3 lives, ADDPOINTS
                // receives 15000 and LIVES is then set to 0. LIVES is read before it is zeroed, so
                // these two lines cannot swap places.
                if (Slot == Item.WELL)
                {
                    GameMaster.GM.Save.ADDPOINTS(GameMaster.GM.Save.ARCADE.LIVES * 5000);
                    GameMaster.GM.Save.ARCADE.LIVES = 0;
                    CHAT.Add(UI.CreateSpeech(35, 0, "BEST OF LUCK OUTLIVING YOUR*GREED.", "PRIZEMASTER", 5));
                }
                else
                {
                    CHAT.Add(UI.CreateSpeech(35, 0, "DO ENJOY THAT HIGH QUALITY*ITEM.", "PRIZEMASTER", 5));
                }
                break;
            case MERCHANT.CLAIRE:
                // CLAIRE has one closing line whatever the mode or item.
                CHAT.Add(UI.CreateSpeech(9, 0, "PLEASE ENJOY.", "CLAIRE", 7));
                break;
        }
        // Applies the item by Slot. Most items go into the pocket through EQUIP_POCKET and then
        // show ITEM_GET with the object's current sprite. That sprite is still the item's own,
        // because the swap to UI.ITEMS[41] happens only after this switch. BARRIER, SKIPRING and
        // LIFE show no ITEM_GET.
        switch(Slot)
        {
            case ShopItem.Item.STOPWATCH:
                GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.STOPWATCH);
                GameMaster.GM.PC.ITEM_GET(GetComponent<SpriteRenderer>().sprite);
                break;
            case ShopItem.Item.CURSED_SKULL:
                GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.SKULLED);
                GameMaster.GM.PC.ITEM_GET(GetComponent<SpriteRenderer>().sprite);
                break;
            case ShopItem.Item.BANDAGE:
                GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.BANDAGE);
                GameMaster.GM.PC.ITEM_GET(GetComponent<SpriteRenderer>().sprite);
                break;
            case ShopItem.Item.ARCANE_KEY:
                GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.ARCANE_KEY);
                GameMaster.GM.PC.ITEM_GET(GetComponent<SpriteRenderer>().sprite);
                break;
            case ShopItem.Item.BARRIER:
                // BARRIER takes effect at once through ENGAGE_BARRIER instead of going to the
                // pocket. Reply blocks this purchase while SPECIALSTATE is already BARRIER.
                GameMaster.GM.PC.ENGAGE_BARRIER();
                break;
            case ShopItem.Item.SKIPRING:
                // SKIPRING maps to the COWARDS_CHICKEN pocket item and shows no ITEM_GET.
                GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.COWARDS_CHICKEN);
                break;
            case ShopItem.Item.LIFE:
                // LIFE adds one to the saved lives count.
                GameMaster.GM.Save.ADDLIVES(1);
                break;
            case ShopItem.Item.FREE_SAMPLE:
                GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.FREE_SAMPLE);
                GameMaster.GM.PC.ITEM_GET(GetComponent<SpriteRenderer>().sprite);
                break;
            // Each food maps to a differently named pocket item: PANCAKE to FLOAT, CUPCAKE to
            // FIREBALL, COOKIE to WINGS, FLAN to INVULN.
            case ShopItem.Item.PANCAKE:
                GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.FLOAT);
                GameMaster.GM.PC.ITEM_GET(GetComponent<SpriteRenderer>().sprite);
                break;
            case ShopItem.Item.CUPCAKE:
                GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.FIREBALL);
                GameMaster.GM.PC.ITEM_GET(GetComponent<SpriteRenderer>().sprite);
                break;
            case ShopItem.Item.COOKIE:
                GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.WINGS);
                GameMaster.GM.PC.ITEM_GET(GetComponent<SpriteRenderer>().sprite);
                break;
            case ShopItem.Item.FLAN:
                GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.INVULN);
                GameMaster.GM.PC.ITEM_GET(GetComponent<SpriteRenderer>().sprite);
                break;
            // Marks the same COLLECTION entry that Awake checks, so on a later load this PERFUME
            // object is hidden by PRE_BOUGHT. DRUMS uses entry 20 and ARCANE_OBJECT uses entry 19
            // in the same way.
            case ShopItem.Item.PERFUME:
                GameMaster.GM.Save.Data.COLLECTION[18] = SaveSystem.COLLECTABLE.COLLECTED;
                GameMaster.GM.PC.ITEM_GET(GetComponent<SpriteRenderer>().sprite);
                break;
            case ShopItem.Item.DRUMS:
                GameMaster.GM.Save.Data.COLLECTION[20] = SaveSystem.COLLECTABLE.COLLECTED;
                GameMaster.GM.PC.ITEM_GET(GetComponent<SpriteRenderer>().sprite);
                break;
            case ShopItem.Item.ARCANE_OBJECT:
                GameMaster.GM.Save.Data.COLLECTION[19] = SaveSystem.COLLECTABLE.COLLECTED;
                GameMaster.GM.PC.ITEM_GET(GetComponent<SpriteRenderer>().sprite);
                break;
            case ShopItem.Item.HEARTH_BOOT:
                GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.HEARTH_BOOT);
                GameMaster.GM.PC.ITEM_GET(GetComponent<SpriteRenderer>().sprite);
                break;
            case ShopItem.Item.GOLDEN_BANDAGE:
                GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.GOLDEN_BANDAGE);
                GameMaster.GM.PC.ITEM_GET(GetComponent<SpriteRenderer>().sprite);
                break;
            case ShopItem.Item.GRAVE_MASK:
                GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.GRAVE_MASK);
                GameMaster.GM.PC.ITEM_GET(GetComponent<SpriteRenderer>().sprite);
                break;
            case ShopItem.Item.MOURN_SUIT:
                GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.MOURN_SUIT);
                GameMaster.GM.PC.ITEM_GET(GetComponent<SpriteRenderer>().sprite);
                break;
            case ShopItem.Item.FORGE_ARMOR:
                GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.FORGE_ARMOR);
                GameMaster.GM.PC.ITEM_GET(GetComponent<SpriteRenderer>().sprite);
                break;
            case ShopItem.Item.OATH_WRAP:
                GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.OATH_WRAP);
                GameMaster.GM.PC.ITEM_GET(GetComponent<SpriteRenderer>().sprite);
                break;
        }

        // Every Slot except FREE_SAMPLE is retired. Its sprite becomes UI.ITEMS[41], the same
        // sprite Awake gives sold-out food, and its Interactable and collider are both switched
        // off.
        if (Slot != Item.FREE_SAMPLE)
        {
            GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[41];
            GetComponent<Interactable>().enabled = false;
            GetComponent<Collider2D>().enabled = false;
        }
        // The chat opens last, with QuestionType.NULL, so the closing line asks no further
        // question.
        GameMaster.GM.UI.InitiateChat(CHAT, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Builds the offer dialogue and opens it. Two switches add to CHAT in turn. The first works by
    /// Slot for the non-food items, whatever the seller. The second works by SELLER for food and
    /// sold-out food.
    /// </summary>
    public void AskToBuy()
    {
        CHAT.Clear();
        // Records this object's Interactable in GameMaster.GM.HeldInt, state shared outside this
        // class, before the chat opens.
        GameMaster.GM.HeldInt = GetComponent<Interactable>();
        // Each offer adds its speech, sets QUE_QUESTION_TEXT to true and sets a HELD_QUESTION
        // prompt. Prices in these lines come from COST through ToString, so they follow whatever
        // Awake assigned.
        switch (Slot)
        {
            case ShopItem.Item.STOPWATCH:
                CHAT.Add(UI.CreateSpeech(49, 0, "AH,*MY OLD STOPWATCH.", "MAGGIE", 5));
                CHAT.Add(UI.CreateSpeech(49, 0, "WHILE YOU'RE HOLDING IT,*FAILURE WILL RESET THE*TIMER AND YOU WILL BEGIN*AGAIN AT THE START OF*THE AREA.*meaning all checkpoints*will be disabled.", "MAGGIE", 5));
                CHAT.Add(UI.CreateSpeech(49, 0, "WOULD YOU LIKE TO BORROW*IT?", "MAGGIE", 5));
                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "BORROW IT?";
                break;

            case ShopItem.Item.FREE_SAMPLE:
                CHAT.Add(UI.CreateSpeech(49, 0, "THIS IS A FREE SAMPLE FROM*CLAIRE.*GIVE IT A TRY.", "MAGGIE", 5));
                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "TAKE IT?";
                break;

            // ELINORE's non-food offers put COST into the text. Changing a price in Awake changes
            // what this line says.
            case ShopItem.Item.BARRIER:
                CHAT.Add(UI.CreateSpeech(5, 0, "WOULD YOU LIKE TO PURCHASE A MAGICAL BARRIER FOR " + COST.ToString() + " COINS?", "ELINORE", 6));
                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "PURCHASE BARRIER?";
                break;

            case ShopItem.Item.SKIPRING:
                CHAT.Add(UI.CreateSpeech(5, 0, "AH YES A COWARDS RING.  TERRIBLY USEFUL. WOULD YOU LIKE TO PURCHASE ONE FOR " + COST.ToString() + " COINS?", "ELINORE", 6));
                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "PURCHASE A SKIP RING?";
                break;

            case ShopItem.Item.LIFE:
                CHAT.Add(UI.CreateSpeech(5, 0, "LUCK NOT FAVORING YOU?*PICK UP SOME EXTRA CHANCES*AT LIFE FOR ONLY " + COST.ToString() + " COINS.", "ELINORE", 6));
                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "PURCHASE A LIFE?";
                break;

            case ShopItem.Item.CURSED_SKULL:
                // The CURSED_SKULL text differs only by mode: the ARCADE version also says points
                // are tripled. Both versions set the same prompt.
                if (GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE)
                {
                    CHAT.Add(UI.CreateSpeech(5, 0, "LOOKING TO TAKE A RISK FOR A*GREATER REWARD?*CARRYING THAT WILL RESULT IN*INSTANT DEATH BUT ALL COINS*AND POINTS ARE TRIPLED.*THE PRICE IS JUST " + COST.ToString() + " COIN.", "ELINORE", 6));
                    GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                    GameMaster.GM.UI.HELD_QUESTION = "PURCHASE A CURSED*SKULL?";
                }
                else
                {
                    CHAT.Add(UI.CreateSpeech(5, 0, "LOOKING TO TAKE A RISK FOR A*GREATER REWARD?*CARRYING THAT WILL RESULT IN*INSTANT DEATH BUT ALL COINS*ARE TRIPLED.*THE PRICE IS JUST " + COST.ToString() + " COIN.", "ELINORE", 6));
                    GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                    GameMaster.GM.UI.HELD_QUESTION = "PURCHASE A CURSED*SKULL?";
                }
                break;

            case ShopItem.Item.BANDAGE:
                CHAT.Add(UI.CreateSpeech(5, 0, "LOOKING FOR SOME EMERGENCY*HEALING?*THIS BANDAGE WILL GET YOU*FIXED UP IN A FLASH.*THE PRICE IS " + COST.ToString() + " COINS EACH.", "ELINORE", 6));
                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "PURCHASE A*BANDAGE?";
                break;

            case ShopItem.Item.ARCANE_KEY:
                CHAT.Add(UI.CreateSpeech(5, 0, "THIS IS INDEED A SPECIAL ITEM.*YOU SEE THIS KEY WILL OPEN*any LOCK.*I'M SURE YOU UNDERSTAND ITS*HIGH VALUE.*THE PRICE IS " + COST.ToString() + " COINS EACH.", "ELINORE", 6));
                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "PURCHASE AN ARCANE KEY?";
                break;

            case ShopItem.Item.MOURN_SUIT:
                // PRIZEMASTER's equipment offers use two speeches: a description, then the price
                // from COST.
                CHAT.Add(UI.CreateSpeech(35, 0, "RUN FREELY UNDERWATER WITH THE*MOURNSUIT.", "PRIZEMASTER", 5));
                CHAT.Add(UI.CreateSpeech(35, 0, "YOURS FOR ONLY " + COST.ToString() + " COINS.", "PRIZEMASTER", 5));
                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "BUY THE MOURN SUIT?";
                break;

            case ShopItem.Item.FORGE_ARMOR:
                // The 50 coin toll in this text, like the 100 coin toll in the GOLDEN_BANDAGE
                // text, is a literal and separate from COST.
                CHAT.Add(UI.CreateSpeech(35, 0, "IF YOU HAVE IT'S 50 COIN TOLL*THE FORGE ARMOR WILL*PROTECT YOU.", "PRIZEMASTER", 5));
                CHAT.Add(UI.CreateSpeech(35, 0, "YOURS FOR ONLY " + COST.ToString() + " COINS.", "PRIZEMASTER", 5));
                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "BUY THE FORGE ARMOR?";
                break;

            case ShopItem.Item.OATH_WRAP:
                CHAT.Add(UI.CreateSpeech(35, 0, "VAULTING OR SLIDE KICKING*ENEMIES WILL OCCASIONALLY*HEAL YOU.", "PRIZEMASTER", 5));
                CHAT.Add(UI.CreateSpeech(35, 0, "YOURS FOR ONLY " + COST.ToString() + " COINS.", "PRIZEMASTER", 5));
                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "BUY THE OATH WRAP?";
                break;

            case ShopItem.Item.GOLDEN_BANDAGE:
                CHAT.Add(UI.CreateSpeech(35, 0, "THE GOLDEN BANDAGE WILL PROVIDE*LIMITLESS HEALING SO LONG AS*YOU YOU HAVE ITS 100 COIN*TOLL.", "PRIZEMASTER", 5));
                CHAT.Add(UI.CreateSpeech(35, 0, "YOURS FOR ONLY " + COST.ToString() + " COINS.", "PRIZEMASTER", 5));
                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "BUY THE GOLDEN BANDAGE?";
                break;

            case ShopItem.Item.HEARTH_BOOT:
                CHAT.Add(UI.CreateSpeech(35, 0, "THE HEARTH BOOTS WILL HEIGHTEN*YOUR JUMP.", "PRIZEMASTER", 5));
                CHAT.Add(UI.CreateSpeech(35, 0, "YOURS FOR ONLY " + COST.ToString() + " COINS.", "PRIZEMASTER", 5));
                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "BUY THE HEARTH*BOOTS?";
                break;

            case ShopItem.Item.GRAVE_MASK:
                CHAT.Add(UI.CreateSpeech(35, 0, "THE GRAVE MASK WILL ALLOW YOU*TO JUMP IN THE AIR.", "PRIZEMASTER", 5));
                CHAT.Add(UI.CreateSpeech(35, 0, "YOURS FOR ONLY " + COST.ToString() + " COINS.", "PRIZEMASTER", 5));
                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "BUY THE GRAVE*MASK?";
                break;

            // The WELL offer names no price because it costs the player's lives, which PURCHASE
            // takes.
            case ShopItem.Item.WELL:
                CHAT.Add(UI.CreateSpeech(35, 0, "FEELING GREEDY ARE WE?*SACRIFICE ALL YOUR LIVES*TO THE WELL FOR POINTS.", "PRIZEMASTER", 5));
                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "SACRIFICE YOUR*LIVES?";
                break;

            // PERFUME, DRUMS and ARCANE_OBJECT are offered only when Awake did not hide them with
            // PRE_BOUGHT, so COST here is their priced value from Awake.
            case ShopItem.Item.PERFUME:
                CHAT.Add(UI.CreateSpeech(35, 0, "AH,*THAT IS A RARE PERFUME.*THE PRICE IS " + COST.ToString() + " COINS.", "PRIZEMASTER", 5));
                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "PURCHASE THE*PERFUME?";
                break;

            case ShopItem.Item.DRUMS:
                CHAT.Add(UI.CreateSpeech(35, 0, "LOOKING TO START A BAND?*THAT IS A HIGH QUALITY*DRUM SET.*THE PRICE IS " + COST.ToString() + " COINS.", "PRIZEMASTER", 5));
                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "PURCHASE THE*DRUM SET?";
                break;

            case ShopItem.Item.ARCANE_OBJECT:
                CHAT.Add(UI.CreateSpeech(35, 0, "A HISTORIAN IN THE MAKING?*THIS IS QUITE A RARE AND*VALUABLE ARTIFACT.*THE PRICE IS " + COST.ToString() + " COINS.", "PRIZEMASTER", 5));
                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "PURCHASE THE*ARTIFACT?";
                break;
        }
        // Food dialogue depends on the seller, and only ELINORE and CLAIRE have cases. A non-food
        // Slot matches no inner case, so this switch adds nothing after the first one.
        switch(SELLER)
        {
            // ELINORE's food lines print COST, so they show her price table from Awake. Example:
            // 50 for PANCAKE, 200 for FLAN.
            case MERCHANT.ELINORE:
                switch(Slot)
                {
                    case Item.PANCAKE:
                        {
                            CHAT.Add(UI.CreateSpeech(5, 0, "CLAIRE HAS BEEN SELLING ME*THESE WONDERFUL PANCAKES.*I HAVE TO SELL THEM AT A*PREMIUM SO SHE CAN GET HER*CUT, YOU KNOW.*ONLY " + COST.ToString() + " COINS.", "ELINORE", 6));
                            GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                            GameMaster.GM.UI.HELD_QUESTION = "PURCHASE SKYCAKES?";
                            break;
                        }
                    case Item.CUPCAKE:
                        {
                            CHAT.Add(UI.CreateSpeech(5, 0, "WOULD YOU LIKE TO PURCHASE*ONE OF CLIARE'S CUPCAKES?*INCLUDING HER CUT IT WILL BE*" + COST.ToString() + " COINS.", "ELINORE", 6));
                            GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                            GameMaster.GM.UI.HELD_QUESTION = "PURCHASE A BLAZE CUPCAKE?";
                            break;
                        }
                    case Item.COOKIE:
                        {
                            CHAT.Add(UI.CreateSpeech(5, 0, "HAVE YOU HAD ONE OF THOSE?*OH, I ALMOST DIDN'T WANT TO*SELL THEM AND KEEP THEM TO*MYSELF.*" + COST.ToString() + " EACH IF YOU'D LIKE ONE.", "ELINORE", 6));
                            GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                            GameMaster.GM.UI.HELD_QUESTION = "PURCHASE AN ANGEL*DONUT?";
                            break;
                        }
                    case Item.FLAN:
                        {
                            CHAT.Add(UI.CreateSpeech(5, 0, "THERE'S SOMETHING ABOUT THE*TEXTURE THAT'S SO SURPRISING*WITH THIS FLAN.*THE INGREDIENTS ARE A BIT*RARE THE PRICE IS " + COST.ToString() + " COINS*EACH.", "ELINORE", 6));
                            GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                            GameMaster.GM.UI.HELD_QUESTION = "PURCHASE A SPIRIT FLAN?";
                            break;
                        }
                    // Sold-out food adds a line but sets no question text, matching the NULL chat
                    // opened at the end.
                    case Item.SOLD_OUT_FOOD:
                        {
                            CHAT.Add(UI.CreateSpeech(5, 0, "HAVE YOU MET CLAIRE?*SHE'S PROMISED ME A NEW*RECIPE TO SELL AS SOON AS SHE*COMES UP WITH IT.*CHECK BACK LATER,*SHE NEVER DISAPPOINTS.", "ELINORE", 6));
                            break;
                        }
                }
                break;
            case MERCHANT.CLAIRE:
                
                // CLAIRE's lines follow the same GMODE split as her prices in Awake. Modes other
                // than ADVENTURE and ARCADE add no line.
                switch (GameMaster.GM.GMODE)
                {
                    case GameMaster.GAME_MODE.ADVENTURE:
                        switch (Slot)
                        {

                            // ADVENTURE food is free (Awake set COST to 0), so these lines name no
                            // price.
                            case Item.PANCAKE:
                                {
                                    print("TESTING:");
                                    CHAT.Add(UI.CreateSpeech(9, 0, "I'VE MADE SOME skycakes*FOR YOU.", "CLAIRE", 7));
                                    CHAT.Add(UI.CreateSpeech(9, 0, "TAKE AS MANY AS YOU WANT!*SINCE THEY'RE LIGHTER THAN*AIR, YOU'LL LOSE WEIGHT*THE MORE YOU EAT!", "CLAIRE", 7));
                                    GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                                    GameMaster.GM.UI.HELD_QUESTION = "TAKE SKYCAKES?";
                                    break;
                                }
                            case Item.CUPCAKE:
                                {
                                    CHAT.Add(UI.CreateSpeech(9, 0, "I'VE MADE SOME blaze cupcakes*FOR YOU.", "CLAIRE", 7));
                                    CHAT.Add(UI.CreateSpeech(9, 0, "SPICY AND SWEET - MY FAVORITE!*PLEASE AVOID EATING NEAR*FLAMABLE OBJECTS OR INDOORS.", "CLAIRE", 7));
                                    GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                                    GameMaster.GM.UI.HELD_QUESTION = "TAKE A BLAZE*CUPCAKE?";
                                    break;
                                }
                            case Item.COOKIE:
                                {
                                    CHAT.Add(UI.CreateSpeech(9, 0, "I'VE MADE SOME angel donuts*FOR YOU.", "CLAIRE", 7));
                                    CHAT.Add(UI.CreateSpeech(9, 0, "WHEN I EAT THESE, I FEEL LIKE*I COULD SPROUT WINGS AND*LEAVE MY WORRIES BEHIND . . .", "CLAIRE", 7));
                                    GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                                    GameMaster.GM.UI.HELD_QUESTION = "TAKE AN ANGEL*DONUT?";
                                    break;
                                }
                            case Item.FLAN:
                                {
                                    CHAT.Add(UI.CreateSpeech(9, 0, "I'VE MADE SOME phantom flan*FOR YOU.", "CLAIRE", 7));
                                    CHAT.Add(UI.CreateSpeech(9, 0, "WATCH YOUR STEP AFTER*EATING THIS! THE TASTE IS SO*OTHERWORLDY, YOU MIGHT JUST*PASS THROUGH THINGS . . .", "CLAIRE", 7));
                                    GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                                    GameMaster.GM.UI.HELD_QUESTION = "TAKE A SPIRIT*FLAN?";
                                    break;
                                }

                            case Item.STAR_ESPRESSO:
                                {
                                    CHAT.Add(UI.CreateSpeech(9, 0, "I'VE MADE SOME star espresso*FOR YOU.", "CLAIRE", 7));
                                    CHAT.Add(UI.CreateSpeech(9, 0, "ONLY ONE AT A TIME THOUGH!*I THINK TWO MAY ACTUALLY*BE FATAL.", "CLAIRE", 7));
                                    GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                                    GameMaster.GM.UI.HELD_QUESTION = "TAKE AN ESPRESSO?";
                                    break;
                                }
                            // Reached when Awake found this food's COLLECTION entry not COLLECTED
                            // and switched Slot to SOLD_OUT_FOOD.
                            case Item.SOLD_OUT_FOOD:
                                {
                                    CHAT.Add(UI.CreateSpeech(9, 0, "DIDN'T YOU ALREADY TAKE A*SERVING OF THAT?*COME BACK LATER OK?", "CLAIRE", 7));
                                    break;
                                }
                        }
                        break;
                    // The amounts in these ARCADE lines (30, 60, 125, 150) are literals that match
                    // the COST values Awake assigns to CLAIRE's food in ARCADE. Change both
                    // together.
                    case GameMaster.GAME_MODE.ARCADE:
                        switch (Slot)
                        {

                            case Item.PANCAKE:
                                {
                                    print("TESTING:");
                                    CHAT.Add(UI.CreateSpeech(9, 0, "I'VE MADE SOME skycakes*FOR YOU.", "CLAIRE", 7));
                                    CHAT.Add(UI.CreateSpeech(9, 0, "ONLY 30 COINS!*SINCE THEY'RE LIGHTER THAN*AIR, YOU'LL LOSE WEIGHT*THE MORE YOU EAT!", "CLAIRE", 7));
                                    GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                                    GameMaster.GM.UI.HELD_QUESTION = "TAKE SKYCAKES?";
                                    break;
                                }
                            case Item.CUPCAKE:
                                {
                                    CHAT.Add(UI.CreateSpeech(9, 0, "I'VE MADE SOME blaze cupcakes*FOR YOU.", "CLAIRE", 7));
                                    CHAT.Add(UI.CreateSpeech(9, 0, "SPICY AND SWEET - MY FAVORITE!*PLEASE AVOID EATING NEAR*FLAMABLE OBJECTS OR INDOORS.*THEY ARE 60 COINS EACH.", "CLAIRE", 7));
                                    GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                                    GameMaster.GM.UI.HELD_QUESTION = "TAKE A BLAZE CUPCAKE?";
                                    break;
                                }
                            case Item.COOKIE:
                                {
                                    CHAT.Add(UI.CreateSpeech(9, 0, "I'VE MADE SOME angel donuts*FOR YOU.", "CLAIRE", 7));
                                    CHAT.Add(UI.CreateSpeech(9, 0, "WHEN I EAT THESE, I FEEL LIKE*I COULD SPROUT WINGS AND*LEAVE MY WORRIES BEHIND . . .*125 COINS EACH PLEASE.", "CLAIRE", 7));
                                    GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                                    GameMaster.GM.UI.HELD_QUESTION = "TAKE AN ANGEL*COOKIE?";
                                    break;
                                }
                            case Item.FLAN:
                                {
                                    CHAT.Add(UI.CreateSpeech(9, 0, "I'VE MADE SOME phantom flan*FOR YOU.", "CLAIRE", 7));
                                    CHAT.Add(UI.CreateSpeech(9, 0, "WATCH YOUR STEP AFTER*EATING THIS! THE TASTE IS SO*OTHERWORLDY, YOU MIGHT JUST*PASS THROUGH THINGS . . .*150 COINS PER SERVING.", "CLAIRE", 7));
                                    GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                                    GameMaster.GM.UI.HELD_QUESTION = "TAKE A SPIRIT FLAN?";
                                    break;
                                }

                            case Item.STAR_ESPRESSO:
                                {
                                    CHAT.Add(UI.CreateSpeech(9, 0, "I'VE MADE SOME star espresso*FOR YOU.", "CLAIRE", 7));
                                    CHAT.Add(UI.CreateSpeech(9, 0, "ONLY ONE AT A TIME THOUGH!*I THINK TWO MAY ACTUALLY*BE FATAL.", "CLAIRE", 7));
                                    GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                                    GameMaster.GM.UI.HELD_QUESTION = "TAKE AN ESPRESSO?";
                                    break;
                                }
                            case Item.SOLD_OUT_FOOD:
                                CHAT.Add(UI.CreateSpeech(9, 0, "HAVE YOU MET CLAIRE?*SHE'S PROMISED ME A NEW*RECIPE TO SELL AS SOON AS SHE*COMES UP WITH IT.*CHECK BACK LATER,*SHE NEVER DISAPPOINTS.", "CLAIRE", 7));
                                break;
                        }
                        break;
                }
                break;
        }

        // Only SOLD_OUT_FOOD opens without a question; every other Slot opens as a PURCHASE
        // question.
        if (Slot == Item.SOLD_OUT_FOOD)
        GameMaster.GM.UI.InitiateChat(CHAT, UI.QuestionType.NULL);
        else GameMaster.GM.UI.InitiateChat(CHAT, UI.QuestionType.PURCHASE);
    }

    /// <summary>
    /// Routes the player's answer. A yes is checked first for coins and then, for BARRIER only, for
    /// an active barrier. A no goes to SAID_NO and leaves coins untouched.
    /// </summary>
    public void Reply(bool YES)
    {
        if (YES)
        {
            // Coins are tested before the barrier state. Example: with COST 50 and COINS 30, a
            // player who already has a barrier hears TOO_POOR rather than the barrier refusal.
            if (CanAfford())
            {
                if (Slot == Item.BARRIER)
                {
                    // Refuses a second BARRIER while PC.SPECIALSTATE is BARRIER. No coins are
                    // taken, and because PURCHASE is not called the object stays available.
                    if (GameMaster.GM.PC.SPECIALSTATE == PlayerCharacter.SPECIAL.BARRIER)
                    {
                        CHAT.Clear();
                        CHAT.Add(UI.CreateSpeech(5, 0, "YOU ALREADY HAVE A BARRIER.*NOT THAT I WANT TO TURN AWAY*YOUR MONEY I'D JUST HATE TO*TAKE ADVANTAGE OF SUCH A*VALUED CUSTOMER.", "ELINORE", 6));
                        GameMaster.GM.UI.InitiateChat(CHAT, UI.QuestionType.NULL);
                    }
                    else
                    {
                        PURCHASE();
                    }
                }
                else
                {
                    PURCHASE();
                }
            }
            else
            {
                TOO_POOR();
            }
        }
        else
        {
            SAID_NO();
        }
    }

    /// <summary>
    /// Answers a failed CanAfford with the seller's line. MAGGIE has no case and reaches the
    /// default, which uses ELINORE's speech. Coins and the object are left unchanged.
    /// </summary>
    void TOO_POOR()
    {
        CHAT.Clear();
        switch(SELLER)
        {
            case MERCHANT.ELINORE:
                CHAT.Add(    UI.CreateSpeech(5, 0, "WELL THIS IS TRAGIC.*YOU DON'T HAVE QUITE ENOUGH*GLITTERING GOLD.*DO HURRY BACK ONCE YOU HAVE*ENOUGH.", "ELINORE", 6));
                break;
            case MERCHANT.CLAIRE:
                CHAT.Add(UI.CreateSpeech(9, 0, "YOU DON'T SEEM TO HAVE THE*RIGHT AMOUNT.*SORRY!", "CLAIRE", 7));
                break;
            case MERCHANT.PRIZEMASTER:
                CHAT.Add(UI.CreateSpeech(35, 0, "WHOOPS!*IT LOOKS LIKE YOU NEED*MORE COINS.*ANOTHER TIME PERHAPS.", "PRIZEMASTER", 5));
                break;
            default:
                CHAT.Add(UI.CreateSpeech(5, 0, "WELL THIS IS TRAGIC.*YOU DON'T HAVE QUITE ENOUGH*GLITTERING GOLD.*DO HURRY BACK ONCE YOU HAVE*ENOUGH.", "ELINORE", 6));
                break;
        }
        GameMaster.GM.UI.InitiateChat(CHAT, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Answers a no with the seller's line. Only MAGGIE and PRIZEMASTER vary the line by Slot, and
    /// no game state changes.
    /// </summary>
    void SAID_NO()
    {
        CHAT.Clear();
        switch (SELLER)
        {
            case MERCHANT.ELINORE:
                CHAT.Add(UI.CreateSpeech(5, 0, "PERHAPS ANOTHER WAY I CAN*CONVINCE YOU TO PART WITH*YOUR GOLD?", "ELINORE", 6));
                break;
            case MERCHANT.CLAIRE:
                CHAT.Add(UI.CreateSpeech(9, 0, "SOMETHING ELSE THEN?", "CLAIRE", 7));
                break;
            // Any Slot under MAGGIE other than FREE_SAMPLE or STOPWATCH gets her default line.
            case MERCHANT.MAGGIE:
                switch (Slot)
                {
                    case Item.FREE_SAMPLE:
                        CHAT.Add(UI.CreateSpeech(49, 0, "HOW ELSE ARE YOU GOING TO*REACH THE EXIT?", "MAGGIE", 5));
                        break;
                    case Item.STOPWATCH:
                        CHAT.Add(UI.CreateSpeech(49, 0, "LET ME KNOW IF YOU CHANGE*YOUR MIND.", "MAGGIE", 5));
                        break;
                    default:
                        CHAT.Add(UI.CreateSpeech(49, 0, "WHAT ARE YOU BUGGING?", "MAGGIE", 5));
                        break;
                }
                break;
            case MERCHANT.PRIZEMASTER:
                if (Slot == Item.WELL)
                {
                    CHAT.Add(UI.CreateSpeech(35, 0, "SCARED ARE WE?*MOST PEOPLE ONLY HAVE ONE*LIFE ANYWAY.", "PRIZEMASTER", 5));
                }
                else
                {
                    CHAT.Add(UI.CreateSpeech(35, 0, "THESE ARE RARE AND HIGH VALUE*ITEMS.*ARE YOU SURE YOU WANT TO*MISS OUT?", "PRIZEMASTER", 5));
                }
                break;
            // All four named MERCHANT members have cases above, so this default is reached only
            // for a SELLER value outside the named members.
            default:
                CHAT.Add(UI.CreateSpeech(5, 0, "PERHAPS ANOTHER WAY I CAN*CONVINCE YOU TO PART WITH*YOUR GOLD?", "ELINORE", 6));
                break;
        }
        GameMaster.GM.UI.InitiateChat(CHAT, UI.QuestionType.NULL);
    }

    /// <summary>
    /// The single list reused by every dialogue method. Each method clears it, adds its speech and
    /// passes it to InitiateChat, so it holds only the latest dialogue. Reply's barrier refusal
    /// clears it the same way.
    /// </summary>
    List<UI.Speech> CHAT = new List<UI.Speech>();

    /// <summary>
    /// Compares saved coins to COST with &gt;=, so the exact amount is enough. Example: COINS 50
    /// against COST 50 returns true, and COINS 49 returns false. A COST of 0 passes whenever COINS
    /// is not negative.
    /// </summary>
    bool CanAfford()
    {
        if (GameMaster.GM.Save.Data.COINS >= COST)
            return true;
        return false;
    }

}
